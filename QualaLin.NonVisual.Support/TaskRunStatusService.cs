/*
 * Records and reads run history for one task in a status table, using AppController's database
 * access object. Each write appends a new row rather than updating an existing one; the row is
 * built from the task, its request and the current workstation and user. Each read takes the
 * newest row for the task's GUID. The task passed to the constructor is kept for the service's
 * lifetime and read on every call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Security.Cryptography;
using System.Management;
using System.IO.IsolatedStorage;
using System.Security;
using System.Runtime.Serialization.Formatters.Soap;

namespace QualaLin.NonVisual.Support
{
	public class TaskRunStatusService : ITaskRunStatusService
	{
		#region Public Methods
		
		public TaskRunStatusService(TaskBase aTask)
		{
			_task = aTask;
		}
		
		#endregion Public Methods
		
		#region ITaskRunStatusService Members
		
		/// <summary>
		/// Any exception, including a database failure, is logged and swallowed, so a status write
		/// does not throw to the caller. An affected-row count other than one is also logged as an
		/// error.
		/// </summary>
		void ITaskRunStatusService.UpdateTaskRunStatus()
		{
			try 
			{
				using (DbAccessBase db = AppController.CreateDbAccessObject())
				{
					// LastRunOnDateTime comes from the database's GetDate(), not the local clock.
					// The two time values use the invariant culture so that a decimal point, not a
					// locale comma, reaches the SQL. The error text is taken from the innermost
					// exception.
					string sql = string.Format("INSERT INTO {0} (TaskGuid, LastRunOnDateTime, LastRunOnWorkstation, LastRunByUser, RequestedByUser, RequestedFromWorkstation, EstimatedCompletionTimeSeconds, ActualCompletionTimeSeconds, TaskStatus, ErrorDescription) VALUES ('{1}', GetDate(), '{2}', '{3}', '{4}', '{5}', {6}, {7}, {8}, '{9}')", 
						AppController.AppSettings.AppSupportDatabaseObjectName(TASK_RUN_STATUS_TABLE_NAME),
						_task.Guid,
                        Utils.FixSingleQuoteForSql(AppController.WorkstationName ?? string.Empty),
                        Utils.FixSingleQuoteForSql(AppController.UserName ?? string.Empty),
                        Utils.FixSingleQuoteForSql(_task.Request.UserName ?? string.Empty),
                        Utils.FixSingleQuoteForSql(_task.Request.MachineName ?? string.Empty),
                        _task.EstimatedCompletionTimeSeconds.ToString(CultureInfo.InvariantCulture),
                        _task.ElapsedTimeSeconds.ToString(CultureInfo.InvariantCulture),
						(int)_task.State,
						Utils.FixSingleQuoteForSql((_task.Exception != null) ? Utils.GetMostInnerException(_task.Exception).Message : string.Empty));
										
					int rowsAffected = db.ExecuteNonQuery(CommandType.Text, sql);
					if (rowsAffected != 1)
					{
						AppController.Log.WriteError(string.Format("Could not update {0} status for Task {1} in {2}.", _task.State, _task.Name, AppController.AppSettings.AppServerDatabaseObjectName(TASK_RUN_STATUS_TABLE_NAME)), "Task Processing", "UpdateTaskRunStatus");
					}
				}
			}
			catch (Exception ex)
			{
				AppController.Log.WriteException(ex);
			}
		}
		
		/// <summary>
		/// Unlike the update, this has no catch, so database errors reach the caller; it returns
		/// null when the task has no rows.
		/// </summary>
		TaskRunStatus ITaskRunStatusService.GetTaskRunStatus()
		{
            using (DbAccessBase db = AppController.CreateDbAccessObject())
            {
                // TOP 1 with descending LastRunOnDateTime picks the latest run.
                string sql = string.Format("SELECT TOP 1 TaskGuid, LastRunOnDateTime, LastRunOnWorkstation, LastRunByUser, RequestedByUser, RequestedFromWorkstation, EstimatedCompletionTimeSeconds, ActualCompletionTimeSeconds, TaskStatus, ErrorDescription FROM {0} WHERE TaskGuid = '{1}' ORDER BY LastRunOnDateTime DESC", AppController.AppSettings.AppSupportDatabaseObjectName(TASK_RUN_STATUS_TABLE_NAME), _task.Guid);
                
                using (IDataReader reader = db.ExecuteReader(CommandType.Text, sql))
                {
                    TaskRunStatus taskRunStatus = null;
                    if (reader.Read())
                    {
                        // Ordinals follow the SELECT column order. Both time columns are read as
                        // decimal and converted to double, and only ErrorDescription is checked
                        // for null, which maps to an empty string.
                        taskRunStatus = new TaskRunStatus
                        (
                            reader.GetGuid(0),
                            reader.GetDateTime(1),
                            reader.GetString(2),
                            reader.GetString(3),
                            reader.GetString(4),
                            reader.GetString(5),
                            Convert.ToDouble(reader.GetDecimal(6)),
                            Convert.ToDouble(reader.GetDecimal(7)),
                            (TaskStateEnum)reader.GetInt32(8),
                            reader.IsDBNull(9) ? string.Empty : reader.GetString(9)
                        );
                    }
                    
                    return taskRunStatus;
                }
            }
		}
		
		#endregion ITaskRunStatusService Members
		
		#region Private Variables and Const
		
		private const string TASK_RUN_STATUS_TABLE_NAME = "[QualaLin.TaskRunStatus]";
		private TaskBase _task;
		#endregion Private Variables and Const
	}
}
