/*
 * Writes and reads user records in one database table for a SecurityBase subclass created for a
 * user identity. CreateUser and UpdateUser each open a data-access object from DbAccessFactory
 * inside a using block. They bind eleven input parameters, nine taken from a UserInfo plus the
 * current time and AppController.UserName as audit values, then run a parameterized INSERT or
 * UPDATE. RetrieveUser looks up one row by login name and builds a UserInfo from it, or returns
 * UserInfo.DefaultUser when no row matches. In all three methods the only text formatted into the
 * SQL is the table name constant.
 */
using System;
using System.Data;


namespace QualaLin.NonVisual.Support
{
	/// <summary>
	///	Derives from SecurityBase to implment the security related user
	/// information using the information available in the database.
	/// </summary>
	public sealed class SecuritySqlClient : SecurityBase 
	{
		// The name of the database table to which users are registered
		const string USER_REGISTRATION_TABLE_NAME = "UserData";

		/// <summary>
		///	Constructs this security support class for a particular user identiy
		/// </summary>
		public SecuritySqlClient(string aUserIdentity)
			: base(aUserIdentity)
		{
		}

		/// <summary>
		///	Creates a new user in the user registration store (database)
		/// </summary>
		/// <param name="aUserInfo"></param>
		public override void CreateUser(UserInfo aUserInfo)
		{
			// The using block disposes the data-access object when the insert finishes or throws.
			// Parameters are set on this db object and are used by its ExecuteNonQuery call below.
			using(DbAccessBase db = DbAccessFactory.CreateDbAccessObject())
			{     
				// LastUpdated is local time from DateTime.Now. LastUpdatedBy is the name
				// AppController reports, not the login being written, so the row records who saved
				// it.
				db.SetParameter("@LastUpdated", System.Data.DbType.DateTime, System.DateTime.Now, System.Data.ParameterDirection.Input);
				db.SetParameter("@LastUpdatedBy", System.Data.DbType.String, AppController.UserName, System.Data.ParameterDirection.Input);
				db.SetParameter("@LoginName", System.Data.DbType.String, aUserInfo.LoginName, System.Data.ParameterDirection.Input);
				db.SetParameter("@FirstName", System.Data.DbType.String, aUserInfo.FirstName, System.Data.ParameterDirection.Input);
				db.SetParameter("@LastName", System.Data.DbType.String, aUserInfo.LastName, System.Data.ParameterDirection.Input);
				// The enum is cast to int so it binds as Int32. RetrieveUser casts the stored
				// integer back to SecurityAttributeEnum, so the enum's numeric values must stay
				// stable for saved rows to read back correctly.
				db.SetParameter("@SecurityAttributeId", System.Data.DbType.Int32, (int)aUserInfo.SecurityAttribute, System.Data.ParameterDirection.Input);
				db.SetParameter("@Email", System.Data.DbType.String, aUserInfo.Email, System.Data.ParameterDirection.Input);
				db.SetParameter("@Title", System.Data.DbType.String, aUserInfo.Title, System.Data.ParameterDirection.Input);
				db.SetParameter("@Department", System.Data.DbType.String, aUserInfo.Department, System.Data.ParameterDirection.Input);
				db.SetParameter("@GroupMembership", System.Data.DbType.String, aUserInfo.GroupMembership, System.Data.ParameterDirection.Input);
				db.SetParameter("@SecurityTokenId", System.Data.DbType.Int32, aUserInfo.SecurityTokenId, System.Data.ParameterDirection.Input);

				// Every value goes through an @ placeholder, so each name here must match a
				// SetParameter name above. The column list and the VALUES list must also stay in
				// the same order, since they pair up by position.
				string vSql = string.Format("INSERT INTO {0}" +
					" ( " +
				"     LastUpdated, " +
				"     LastUpdatedBy, " +
				"     LoginName, " +
				"     FirstName, " +
				"     LastName, " +
				"     SecurityAttributeId, " +
				"     Email, " +
				"     Title, " +
				"     Department, " +
				"     GroupMembership, " +
				"     SecurityTokenId " +
				" ) VALUES " +
				"         (" +
				"     @LastUpdated, "+
				"     @LastUpdatedBy, "+
				"     @LoginName, "+
				"     @FirstName, "+
				"     @LastName, "+
				"     @SecurityAttributeId, " + 
				"     @Email, "+
				"     @Title, "+
				"     @Department, "+
				"     @GroupMembership, "+
				"     @SecurityTokenId )", USER_REGISTRATION_TABLE_NAME);

				// The result of ExecuteNonQuery is not used.
				db.ExecuteNonQuery(CommandType.Text, vSql);
			}
		}

		/// <summary>
		///	Updates information about a user that already exists in the user
		/// registration store (database)
		/// </summary>
		/// <param name="aUserInfo"></param>
		public override void UpdateUser(UserInfo aUserInfo)
		{
			using(DbAccessBase db = DbAccessFactory.CreateDbAccessObject())
			{     
                // These are the same eleven parameters as CreateUser, with fresh audit values for
                // this save.
                db.SetParameter("@LastUpdated", System.Data.DbType.DateTime, System.DateTime.Now, System.Data.ParameterDirection.Input);
                db.SetParameter("@LastUpdatedBy", System.Data.DbType.String, AppController.UserName, System.Data.ParameterDirection.Input);
                db.SetParameter("@LoginName", System.Data.DbType.String, aUserInfo.LoginName, System.Data.ParameterDirection.Input);
                db.SetParameter("@FirstName", System.Data.DbType.String, aUserInfo.FirstName, System.Data.ParameterDirection.Input);
                db.SetParameter("@LastName", System.Data.DbType.String, aUserInfo.LastName, System.Data.ParameterDirection.Input);
                db.SetParameter("@SecurityAttributeId", System.Data.DbType.Int32, (int)aUserInfo.SecurityAttribute, System.Data.ParameterDirection.Input);
                db.SetParameter("@Email", System.Data.DbType.String, aUserInfo.Email, System.Data.ParameterDirection.Input);
                db.SetParameter("@Title", System.Data.DbType.String, aUserInfo.Title, System.Data.ParameterDirection.Input);
                db.SetParameter("@Department", System.Data.DbType.String, aUserInfo.Department, System.Data.ParameterDirection.Input);
                db.SetParameter("@GroupMembership", System.Data.DbType.String, aUserInfo.GroupMembership, System.Data.ParameterDirection.Input);
                db.SetParameter("@SecurityTokenId", System.Data.DbType.Int32, aUserInfo.SecurityTokenId, System.Data.ParameterDirection.Input);

                // WHERE matches on @LoginName, the same parameter that SET writes, so this method
                // cannot rename a user. For example, passing LoginName 'b' for a user stored as
                // 'a' updates whichever row already has 'b', or none.
                string vSql = string.Format("UPDATE {0} " +
                    "SET LastUpdated        = @LastUpdated, " +
                    "    LastUpdatedBy      = @LastUpdatedBy, " +
                    "    LoginName          = @LoginName, " +
                    "    FirstName          = @FirstName, " +
                    "    LastName           = @LastName, " +
                    "    SecurityAttributeId= @SecurityAttributeId, " +
                    "    Email              = @Email, " +
                    "    Title              = @Title, " +
                    "    Department         = @Department, " +
                    "    GroupMembership    = @GroupMembership, " +
                    "    SecurityTokenId    = @SecurityTokenId " +
                    "WHERE LoginName = @LoginName", USER_REGISTRATION_TABLE_NAME);

                // No affected-row count is checked, so a login name with no row leaves the table
                // unchanged and the call still returns normally.
                db.ExecuteNonQuery(CommandType.Text, vSql);
            }
		}

		/// <summary>
		/// Retrieves information about the a user from the user registration
		/// store (database)
		/// </summary>
		/// <param name="aUserIdentity"></param>
		/// <returns></returns>
		protected override UserInfo RetrieveUser(string aUserIdentity)
		{
			using(DbAccessBase db = DbAccessFactory.CreateDbAccessObject())
			{
				// aUserIdentity is bound unchanged and compared directly with LoginName.
				db.SetParameter("@LoginName", System.Data.DbType.String, aUserIdentity, System.Data.ParameterDirection.Input);
				// TOP 1 returns at most one row even if several share a login name; with no ORDER
				// BY, which row is returned is not fixed. Columns are read back by position, so
				// this select order must match the ordinals used below.
				string vSql = string.Format(@"SELECT TOP 1 
                                                     LoginName,
                                                     FirstName,
                                                     LastName,
                                                     Email,
                                                     Title,
                                                     Department,
                                                     GroupMembership,
                                                     SecurityAttributeId,
                                                     SecurityTokenId
                                              FROM {0} 
                                              WHERE LoginName = @LoginName", USER_REGISTRATION_TABLE_NAME);

				// Ordinal 0 is LoginName, 1 to 6 are text columns that become empty strings when
				// NULL, and 7 and 8 are integers. LoginName and both integer columns are read
				// without a null check, so they are expected to hold values. The domain comes from
				// AppController.UserDomainName rather than the table, and the third argument is
				// always empty. Returning inside the using blocks still disposes both the reader
				// and db.
				using (System.Data.IDataReader dr = db.ExecuteReader(System.Data.CommandType.Text, vSql))
					if (dr.Read())
						return new UserInfo(AppController.UserDomainName, 
							dr.GetString(0),
							string.Empty,
							dr.IsDBNull(1) ? string.Empty : dr.GetString(1),
							dr.IsDBNull(2) ? string.Empty : dr.GetString(2),
							dr.IsDBNull(3) ? string.Empty : dr.GetString(3),
							dr.IsDBNull(4) ? string.Empty : dr.GetString(4),
							dr.IsDBNull(5) ? string.Empty : dr.GetString(5),
							dr.IsDBNull(6) ? string.Empty : dr.GetString(6),
							(SecurityAttributeEnum)dr.GetInt32(7), dr.GetInt32(8));
					else
						return UserInfo.DefaultUser(aUserIdentity);
			}
		}
	}
}
