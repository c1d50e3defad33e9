namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Security of the application user: who the user is and what the user may do. Derived classes
	/// look the user up; the user is read once and kept.
	/// </summary>
	public abstract class SecurityBase
	{
		private string _userIdentity;
		private UserInfo _user;

		/// <summary>Creates the security for a user.</summary>
		/// <param name="aUserIdentity">Login name of the user.</param>
		protected SecurityBase(string aUserIdentity)
		{
			_userIdentity = aUserIdentity;
		}

		#region Properties

		/// <summary>Login name of the user.</summary>
		public string UserIdentity
		{
			get { return _userIdentity; }
		}

		/// <summary>Permission level of the user.</summary>
		public SecurityAttributeEnum UserSecurityAttribute
		{
			get { return User.SecurityAttribute; }
		}

		/// <summary>Bit set of the special permissions of the user.</summary>
		public int UserSecurityToken
		{
			get { return User.SecurityTokenId; }
		}

		private UserInfo User
		{
			get { return _user ?? (_user = RetrieveUser(_userIdentity)); }
		}

		#endregion

		#region Methods

		/// <summary>Looks a user up; returns UserInfo.DefaultUser when the user is unknown.</summary>
		protected abstract UserInfo RetrieveUser(string aUserIdentity);

		/// <summary>Adds a user to the user store. Security without a store keeps nothing.</summary>
		public virtual void CreateUser(UserInfo aUserInfo)
		{
		}

		/// <summary>Updates a user in the user store. Security without a store keeps nothing.</summary>
		public virtual void UpdateUser(UserInfo aUserInfo)
		{
		}

		/// <summary>Adds the user to the user store unless the store knows the login name already.</summary>
		public void CreateUserIfNotExist(UserInfo aUserInfo)
		{
			if (RetrieveUser(aUserInfo.LoginName).IsDefaultUser)
				CreateUser(aUserInfo);
		}

		#endregion
	}
}
