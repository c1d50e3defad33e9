/*
 * SecurityBase variant whose user lookup passes the identity to UserInfo.AuthenticateUserByName
 * and returns its result.
 */
using System.DirectoryServices;

namespace QualaLin.NonVisual.Support
{
	public class SecurityPowerUserAll : SecurityBase
	{
		public SecurityPowerUserAll(string aUserIdentity) : base(aUserIdentity)
		{
		}
		
		protected override UserInfo RetrieveUser(string aUserIdentity)
		{
			return UserInfo.AuthenticateUserByName(aUserIdentity);
		}
	}
}
