using System;
using System.Data;
using System.Threading;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Saves application log data using a SQL Server database
	/// </summary>
	public sealed class LogSqlClient : LogBase
	{
		// Create and save a new data access object to be used by this class to 
		// access its database.  This avoids the need to acquire a reference to one 
		// each time we interact with the database which improves performance.
		private DbAccessBase _dbAccessObject = DbAccessFactory.CreateDbAccessObject(string.Empty, AppController.AppSettings.AppSupportDatabase);

		#region PurgeExpiredData
		/// <summary>
		/// Method removes records from the [QualaLin.LogData] table where the ExpirationDateTime field is less 
		/// than the current date.
		/// </summary>
		public override void PurgeExpiredData()
		{
			// trust but verify, and only one thread at a time can update the database
			lock (_dbAccessObject)
			{
				_dbAccessObject.ExecuteNonQueryWithoutErrorLogging(CommandType.Text, @"DELETE FROM [QualaLin.LogData] " +
					" WHERE ExpirationDateTime < GETDATE()",
					10);
			}
		}
		#endregion

		#region StripBadCharactersFromMessage
		private string StripBadCharactersFromMessage(string aMessage)
		{
			if (aMessage == null || aMessage == string.Empty) return string.Empty;
			System.Text.StringBuilder sb = new System.Text.StringBuilder(aMessage.Length);
			for (int i = 0; i < aMessage.Length; i++)
			{
				char currentChar = aMessage[i];
				sb.Append(char.IsControl(currentChar) && !char.IsSeparator(currentChar) && !char.IsWhiteSpace(currentChar) ? ' ' : currentChar);
			}
			return sb.ToString();
		}
		#endregion

		#region DoWrite
		/// <summary>
		/// Write records to the log database.
		/// </summary>
		/// <param name="aMessage">Application message to log</param>
		/// <param name="aWorkstationName">Workstation name</param>
		/// <param name="aUserName">Domain\\User name</param>
		/// <param name="aAppName">Application name</param>
		/// <param name="aAppVersion">Application version</param>
		/// <param name="aIsError">Indicates if record is an error condition</param>
		/// <param name="aCategoryDateTime">Categorize log with DateTime value</param>
		/// <param name="aCategory">Categorize log with string values (1-3 supported)</param>
		protected override void DoWrite(string aMessage, string aWorkstationName, string aUserName, string aAppName,
											string aAppVersion, bool aIsError, DateTime aCategoryDateTime, params string[] aCategory)
		{
			// trust but verify, and only one thread at a time can update the database
			lock (_dbAccessObject)
			{
				_dbAccessObject.ClearParameters();

				_dbAccessObject.SetParameter("@WorkstationName", DbType.String, aWorkstationName, ParameterDirection.Input);
				_dbAccessObject.SetParameter("@UserName", DbType.String, aUserName, ParameterDirection.Input);
				_dbAccessObject.SetParameter("@ApplicationName", DbType.String, aAppName, ParameterDirection.Input);
				_dbAccessObject.SetParameter("@ApplicationVersion", DbType.String, aAppVersion, ParameterDirection.Input);
				_dbAccessObject.SetParameter("@IsError", DbType.Boolean, aIsError, ParameterDirection.Input);
				_dbAccessObject.SetParameter("@CategoryDateTime", DbType.DateTime, aCategoryDateTime, ParameterDirection.Input);
				_dbAccessObject.SetParameter("@ApplicationSessionId", DbType.Guid, AppController.ApplicationSessionId, ParameterDirection.Input);
				_dbAccessObject.SetParameter("@SourceApplicationSessionId", DbType.Guid, AppController.SourceApplicationSessionId, ParameterDirection.Input);
				_dbAccessObject.SetParameter("@ThreadId", DbType.Int32, Thread.CurrentThread.ManagedThreadId, ParameterDirection.Input);
				_dbAccessObject.SetParameter("@Message", DbType.String, StripBadCharactersFromMessage(aMessage), ParameterDirection.Input);

				if (Thread.CurrentThread.Name == null)
					_dbAccessObject.SetParameter("@ThreadName", DbType.String, DBNull.Value, ParameterDirection.Input);
				else
					_dbAccessObject.SetParameter("@ThreadName", DbType.String, Thread.CurrentThread.Name, ParameterDirection.Input);

				for (int i = 0; i < 3; i++)
				{	// categories coded in table as Category1, Category2, and Category3
					if (i < aCategory.Length)
						_dbAccessObject.SetParameter(string.Format("@Category{0}", i + 1), DbType.String, StripBadCharactersFromMessage(aCategory[i]), ParameterDirection.Input);
					else	// null out any other categories without values so they will just fall to the database's default value
						_dbAccessObject.SetParameter(string.Format("@Category{0}", i + 1), DbType.String, DBNull.Value, ParameterDirection.Input);
				}

				DateTime now = DateTime.Now;
				_dbAccessObject.SetParameter("@SystemDateTime", DbType.DateTime, now, ParameterDirection.Input);
				_dbAccessObject.SetParameter("@ExpirationDateTime", DbType.DateTime, now.AddDays(90), ParameterDirection.Input);

				string sql = @"INSERT INTO [QualaLin.LogData] " +
					" (WorkstationName, UserName, ApplicationName, ApplicationVersion, Category1, Category2, Category3, CategoryDateTime, SystemDateTime, " +
					" IsError, Message, ExpirationDateTime, ApplicationSessionId, SourceApplicationSessionId, ThreadName, ThreadId)" +
					" VALUES (@WorkstationName, @UserName, @ApplicationName, @ApplicationVersion, @Category1, @Category2, @Category3, @CategoryDateTime, @SystemDateTime, " +
					" @IsError, @Message, @ExpirationDateTime, @ApplicationSessionId, @SourceApplicationSessionId, @ThreadName, @ThreadId) ";

				_dbAccessObject.ExecuteNonQueryWithoutErrorLogging(CommandType.Text, sql, 0);
			}
		}
		#endregion
	}
}
