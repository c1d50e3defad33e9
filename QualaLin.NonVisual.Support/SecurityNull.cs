namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Security without a user store, for tests: every user is the default user, without rights.
	/// </summary>
	public class SecurityNull : SecurityBase
	{
		/// <summary>Creates the security for a user.</summary>
		public SecurityNull(string aUserIdentity) : base(aUserIdentity)
		{
		}

		/// <summary>Returns the default user for the login name.</summary>
		protected override UserInfo RetrieveUser(string aUserIdentity)
		{
			return UserInfo.DefaultUser(aUserIdentity);
		}
	}
}
