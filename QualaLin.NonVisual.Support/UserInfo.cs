using System;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// A user known to the security classes: identity, contact details, group membership and
	/// permission level.
	/// </summary>
	[Serializable]
	public class UserInfo
	{
		#region Fields

		private string _domainName;
		private string _loginName;
		private string _password;
		private string _firstName;
		private string _lastName;
		private string _email;
		private string _title;
		private string _department;
		private string _groupMembership;
		private SecurityAttributeEnum _securityAttribute;
		private int _securityTokenId;
		private bool _isDefaultUser;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a user as stored in a user registration store.
		/// </summary>
		/// <param name="aGroupMembership">Groups the user belongs to, separated by "; ".</param>
		public UserInfo(string aDomainName, string aLoginName, string aPassword, string aFirstName, string aLastName, string aEmail,
			string aTitle, string aDepartment, string aGroupMembership, SecurityAttributeEnum aSecurityAttribute, int aSecurityTokenId)
		{
			_domainName = aDomainName;
			_loginName = aLoginName;
			_password = aPassword;
			_firstName = aFirstName;
			_lastName = aLastName;
			_email = aEmail;
			_title = aTitle;
			_department = aDepartment;
			_groupMembership = aGroupMembership;
			_securityAttribute = aSecurityAttribute;
			_securityTokenId = aSecurityTokenId;
		}

		/// <summary>
		/// Creates a user as read from a directory: without permission level or security token.
		/// </summary>
		/// <param name="aGroups">Groups the user belongs to.</param>
		public UserInfo(string aDomainName, string aLoginName, string aPassword, string aFirstName, string aLastName, string aEmail,
			string aTitle, string aDepartment, string[] aGroups)
			: this(aDomainName, aLoginName, aPassword, aFirstName, aLastName, aEmail, aTitle, aDepartment,
				  aGroups == null ? string.Empty : string.Join("; ", aGroups), SecurityAttributeEnum.None, 0)
		{
		}

		#endregion

		#region Properties

		/// <summary>Domain of the user.</summary>
		public string DomainName { get { return _domainName; } }
		/// <summary>Login name.</summary>
		public string LoginName { get { return _loginName; } }
		/// <summary>Password the user logged in with, when known.</summary>
		public string Password { get { return _password; } }
		/// <summary>First name.</summary>
		public string FirstName { get { return _firstName; } }
		/// <summary>Last name.</summary>
		public string LastName { get { return _lastName; } }
		/// <summary>E-mail address.</summary>
		public string Email { get { return _email; } }
		/// <summary>Job title.</summary>
		public string Title { get { return _title; } }
		/// <summary>Department.</summary>
		public string Department { get { return _department; } }
		/// <summary>Groups the user belongs to, separated by "; ".</summary>
		public string GroupMembership { get { return _groupMembership; } }
		/// <summary>Permission level.</summary>
		public SecurityAttributeEnum SecurityAttribute { get { return _securityAttribute; } }
		/// <summary>Bit set of the special permissions the user holds.</summary>
		public int SecurityTokenId { get { return _securityTokenId; } }

		/// <summary>True for a user no store knows (see DefaultUser).</summary>
		internal bool IsDefaultUser { get { return _isDefaultUser; } }

		#endregion

		#region Factory Methods

		/// <summary>
		/// A user known only by login name, e.g. one not found in a user registration store: no
		/// details and no rights.
		/// </summary>
		public static UserInfo DefaultUser(string aLoginName)
		{
			UserInfo userInfo = new UserInfo(AppController.UserDomainName, aLoginName, string.Empty, string.Empty, string.Empty, string.Empty,
				string.Empty, string.Empty, string.Empty, SecurityAttributeEnum.None, 0);
			userInfo._isDefaultUser = true;
			return userInfo;
		}

		/// <summary>
		/// A user accepted by login name alone, without password or store, as a power user with
		/// every secured right (SecurityAttributeEnum.SecuredAll).
		/// </summary>
		public static UserInfo AuthenticateUserByName(string aLoginName)
		{
			return new UserInfo(AppController.UserDomainName, aLoginName == null ? null : aLoginName.ToLowerInvariant(), string.Empty,
				string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, SecurityAttributeEnum.SecuredAll, 0);
		}

		#endregion
	}
}
