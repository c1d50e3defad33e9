/*
 * Checks a user's credentials against a directory and reads that user's name, mail, title,
 * department and group names, binding to the path given at construction with the caller's own
 * domain, user name and password. Both public methods build the same bound entry and search for
 * the account by its SAM account name. They escape that name before it goes into the LDAP filter.
 */
using System;
using System.Collections;
using System.DirectoryServices;
using System.Text;

namespace QualaLin.NonVisual.Support
{
	public class ActiveDirectory
	{
		private string _directoryPath;

		public ActiveDirectory(string aDirectoryPath)
		{
			_directoryPath = aDirectoryPath;
		}

		#region EscapeLdapFilterValue
		/// <summary>
		/// Each filter-special character becomes a backslash and two hex digits, so a*b becomes
		/// a\2ab and matches a literal asterisk rather than any text; other characters pass
		/// unchanged and null returns null.
		/// </summary>
		private static string EscapeLdapFilterValue(string aValue)
		{
			if (aValue == null) return null;
			StringBuilder sb = new StringBuilder(aValue.Length);
			foreach (char c in aValue)
			{
				switch (c)
				{
					case '\\': sb.Append("\\5c"); break;
					case '*': sb.Append("\\2a"); break;
					case '(': sb.Append("\\28"); break;
					case ')': sb.Append("\\29"); break;
					case '\0': sb.Append("\\00"); break;
					default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}
		#endregion

		#region IsUserAuthenticated
		/// <summary>
		/// Returns false only when the bind succeeds but no account matches the name.
		/// </summary>
		public bool IsUserAuthenticated(string aDomainName, string aUserName, string aPassword)
		{
			using (DirectoryEntry entry = new DirectoryEntry(_directoryPath, aDomainName + "\\" + aUserName,
				aPassword, AuthenticationTypes.Secure | AuthenticationTypes.ReadonlyServer))
			{
				DirectorySearcher searcher = new DirectorySearcher(entry, "(SAMAccountName=" + EscapeLdapFilterValue(aUserName) + ")");

				// Hack, throws an exception on an invalid password
				return (searcher.FindOne() != null);
			}
		}
		#endregion

		#region GetUserInfo
		public UserInfo GetUserInfo(string aDomainName, string aUserName, string aPassword)
		{
			using (DirectoryEntry entry = new DirectoryEntry(_directoryPath, aDomainName + "\\" + aUserName,
				aPassword, AuthenticationTypes.Secure | AuthenticationTypes.ReadonlyServer))
			{
				// Only the listed attributes are loaded, which are the ones read below.
				DirectorySearcher searcher = new DirectorySearcher(entry);
				searcher.Filter = "(SAMAccountName=" + EscapeLdapFilterValue(aUserName) + ")";
				searcher.PropertiesToLoad.Add("givenName");
				searcher.PropertiesToLoad.Add("sn");
				searcher.PropertiesToLoad.Add("mail");
				searcher.PropertiesToLoad.Add("title");
				searcher.PropertiesToLoad.Add("department");
				searcher.PropertiesToLoad.Add("memberOf");

				SearchResult result = searcher.FindOne();

				if (result == null)
					throw new ApplicationException("Error retrieving information from Active Directory about user " + aDomainName + @"\" + aUserName);

				ArrayList groups = new ArrayList();
				StringToDictionaryParser dictionary = new StringToDictionaryParser();
				if (result.Properties["memberOf"] != null)
				{
					foreach (string encodedGroupName in result.Properties["memberOf"])
					{
						// Each memberOf value is split on commas and then looked up by its ou and
						// cn keys; the cn part becomes the group name.
						dictionary.Parse(encodedGroupName, ',');

						// exclude manager distribution groups since they are managed by a non Active Directory technology
						if (dictionary["ou"] != "ExchangeGroups-Contacts")
							groups.Add(dictionary["cn"]);
					}
				}
                // The returned group names are in ascending order, whatever order the directory
                // gives them in.
                groups.Sort();


				// Domain is upper-cased and user name lower-cased, so corp and JDoe become CORP
				// and jdoe; an attribute the account lacks becomes an empty string instead of
				// failing on index 0.
				return new UserInfo(
					aDomainName == null ? null : aDomainName.ToUpperInvariant(),
					aUserName == null ? null : aUserName.ToLowerInvariant(),
					aPassword,
					result.Properties["givenName"].Count > 0 ? (string)result.Properties["givenName"][0] : string.Empty,
					result.Properties["sn"].Count > 0 ? (string)result.Properties["sn"][0] : string.Empty,
					result.Properties["mail"].Count > 0 ? (string)result.Properties["mail"][0] : string.Empty,
					result.Properties["title"].Count > 0 ? (string)result.Properties["title"][0] : string.Empty,
					result.Properties["department"].Count > 0 ? (string)result.Properties["department"][0] : string.Empty,
					(string[])groups.ToArray(typeof(string))
					);
			}
		}
		#endregion
	}
}
