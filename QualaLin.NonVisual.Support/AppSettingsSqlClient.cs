/*
 * Reads and writes per-user application settings through stored procedures, using the base class
 * for token replacement and for resolving the procedure names. Each call opens its own database
 * access object and disposes it when the call ends. Both accessors split a combined
 * "section/subsection" string at its first slash. They then pass the section, subsection and key
 * together with the current domain login.
 */
using System;
using System.Data;
using System.Collections.Specialized;

namespace QualaLin.NonVisual.Support {
	public sealed class AppSettingsSqlClient : AppSettingsBase {
		public AppSettingsSqlClient(string aFullUserName, bool aIsSystemAccount) : base(aFullUserName, aIsSystemAccount) {}
		/// <summary>
		/// Always returns null, so this store cannot list all keys of a section.
		/// </summary>
		public override NameValueCollection KeysValueCollection(string aSection) { return null; }
		protected override string GetAppSettingValue(string aSectionAndSubsectionCombined, string aKey) {
			// The split uses the first slash only: "Reports/Monthly" gives "Reports" and
			// "Monthly", and "A/B/C" gives "A" and "B/C"; a string with no slash makes IndexOf
			// return -1 and Substring(0, -1) throw ArgumentOutOfRangeException.
			int index = aSectionAndSubsectionCombined.IndexOf('/');
			string section = aSectionAndSubsectionCombined.Substring(0, index);
			string subsection = aSectionAndSubsectionCombined.Substring(index + 1);
			using(var dbAccessObject = DbAccessFactory.CreateDbAccessObject()) {
				// The login is built from AppController as domain, backslash, then user name, for
				// example "CORP\\jsmith".
				dbAccessObject.SetParameter("@UserLoginName", DbType.String, AppController.UserDomainName + "\\" + AppController.UserName, ParameterDirection.Input);
				dbAccessObject.SetParameter("@SettingSection", DbType.String, section, ParameterDirection.Input);
				dbAccessObject.SetParameter("@SettingSubsection", DbType.String, subsection, ParameterDirection.Input);
				dbAccessObject.SetParameter("@SettingKey", DbType.String, aKey, ParameterDirection.Input);
				// The scalar result is converted to text before ReplaceSystemTokens is applied.
				return ReplaceSystemTokens(dbAccessObject.ExecuteScalar(CommandType.StoredProcedure, AppController.AppSettings.AppSettingDatabaseObjectName("[usp_QualaLin.GetAppSetting]")).ToString());
			}
		}
		/// <summary>
		/// Uses the same split and parameters as the read, plus the value, and returns nothing.
		/// </summary>
		protected override void SetAppSettingValue(string aSectionAndSubsectionCombined, string aKey, string aValue) {
			int index = aSectionAndSubsectionCombined.IndexOf('/');
			string section = aSectionAndSubsectionCombined.Substring(0, index);
			string subsection = aSectionAndSubsectionCombined.Substring(index + 1);
			using(var dbAccessObject = DbAccessFactory.CreateDbAccessObject()) {
				dbAccessObject.SetParameter("@UserLoginName", DbType.String, AppController.UserDomainName + "\\" + AppController.UserName, ParameterDirection.Input);
				dbAccessObject.SetParameter("@SettingSection", DbType.String, section, ParameterDirection.Input);
				dbAccessObject.SetParameter("@SettingSubsection", DbType.String, subsection, ParameterDirection.Input);
				dbAccessObject.SetParameter("@SettingKey", DbType.String, aKey, ParameterDirection.Input);
				dbAccessObject.SetParameter("@SettingValue", DbType.String, aValue, ParameterDirection.Input);
				dbAccessObject.ExecuteNonQuery(CommandType.StoredProcedure, AppController.AppSettings.AppSettingDatabaseObjectName("[usp_QualaLin.SetAppSetting]"));
			}
		}
	}
}
