/*
 * SQL Server store of per-task synchronization state, kept as one row per task Guid in a support
 * table with the last update time, the updating user and a data string.
 * UpdateSynchronizationRecord inserts or updates that row in a single batch, and
 * GetSynchronizationInfo reads it back. GetIsDataSynchronized compares the stored data with a
 * candidate string.
 */
using System;
using System.Data;
using System.Text;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Summary description for TaskSynchronizationSqlClient.
	/// </summary>
	public class TaskSynchronizationSqlClient : TaskSynchronizationBase
	{
		#region Private Data Members

		private const string TASK_SYNCHRONIZATION_TABLE_NAME = "[QualaLin.TaskSynchronizationStatus]";
		/// <summary>
		/// Resolved once, when the type is first used, and shared by every instance.
		/// </summary>
		private static readonly string _fullyQualifiedTableName = AppController.AppSettings.AppSupportDatabaseObjectName(TASK_SYNCHRONIZATION_TABLE_NAME);

		#endregion
		#region Static Methods

		private static string EscapeSqlString(string aValue)
		{
			return aValue == null ? null : aValue.Replace("'", "''");
		}

		#endregion

		#region Construction and Finalization

		public TaskSynchronizationSqlClient(Guid aTaskGuid)
			: base(aTaskGuid)
		{
		}

		#endregion

		#region Public Methods

		public override bool GetIsDataSynchronized(string aSynchronizationData)
		{
			// Compares against the stored data, or against that of TaskSynchronizationInfo.Empty()
			// when no row exists. The comparison is case-sensitive.
			return string.Compare(GetSynchronizationInfo().SynchronizationData, aSynchronizationData) == 0;
		}

		public override void UpdateSynchronizationRecord(string aSynchronizationData)
		{
			using (DbAccessBase dba = AppController.CreateDbAccessObject())
			{
				// The insert or update runs in one SQL batch, and the timestamp comes from the
				// server's GETDATE(), not the client clock.
				string sql = @" IF NOT EXISTS (SELECT * FROM {0} WHERE TaskGuid = '{1}') 
					INSERT INTO {0} (TaskGuid, LastUpdatedOn, LastUpdatedBy, SynchronizationData) 
                     VALUES ('{1}', GETDATE(), '{2}', '{3}') 
					ELSE UPDATE {0} SET LastUpdatedOn = GetDate(), LastUpdatedBy = '{2}', SynchronizationData = '{3}' 
                     WHERE TaskGuid = '{1}'";

				// The user name and data are quote-escaped; the Guid is inserted in its default
				// hyphenated form.
				sql = string.Format(sql, _fullyQualifiedTableName, this._taskGuid, EscapeSqlString(AppController.UserName), EscapeSqlString(aSynchronizationData));
				int rowsAffected = dba.ExecuteNonQuery(CommandType.Text, sql);

				// Either branch should touch exactly one row; any other count throws.
				if (rowsAffected != 1)
					throw new ApplicationException(string.Format("Could not insert/update Synchronization record for TaskGuid {0}", this._taskGuid));
			}
		}


		public override TaskSynchronizationInfo GetSynchronizationInfo(Guid aTaskGuid)
		{
			// Builds a separate instance for the other Guid so that its _taskGuid drives the
			// query.
			return new TaskSynchronizationSqlClient(aTaskGuid).GetSynchronizationInfo();
		}

		public override TaskSynchronizationInfo GetSynchronizationInfo()
		{
			using (DbAccessBase dba = AppController.CreateDbAccessObject())
			{
				string sql = string.Format("SELECT TaskGuid, LastUpdatedOn, LastUpdatedBy, SynchronizationData FROM {0} WHERE TaskGuid = '{1}'", _fullyQualifiedTableName, this._taskGuid);

				using (IDataReader dr = dba.ExecuteReader(CommandType.Text, sql))
				{
					// Only the first matching row is read. A missing row yields
					// TaskSynchronizationInfo.Empty() rather than null.
					if (dr.Read())
						return new TaskSynchronizationInfo(dr.GetGuid(0), dr.GetDateTime(1), dr.GetString(2), dr.GetString(3));
					else
						return TaskSynchronizationInfo.Empty();
				}
			}
		}

		#endregion

	}
}
