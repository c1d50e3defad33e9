/*
 * Task that runs sp_updatestats against one SQL Server database. Execute stores the server and
 * database names and then runs the base task. TaskRunning checks that both names are non-empty,
 * then calls the stored procedure through a data access object for that server and database,
 * passing the estimated completion time as the third argument.
 */
using System;
using QualaLin.NonVisual.Support;
using System.Data;

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// Updates the database statistics for the given database.
    /// </summary>
    public class TaskUpdateDatabaseStatistics : TaskBase
    {
        public static readonly Guid TaskGuid = new Guid("{99F42017-B405-403c-B26B-6019AABD55CB}");   

        #region Public Fields ------------------------------------------------------------
        private string _serverName; 
        private string _databaseName; 
        #endregion 

        public override Guid Guid { get { return TaskGuid; } }
        public override int EstimatedCompletionTimeSeconds { get { return 60; } }

        /// <summary>
        /// The name reflects the last database set: "Update Statistics on Sales" once Execute has
        /// run with Sales, and the generic name before any database is set.
        /// </summary>
        public override string Name
        {
            get
            {
                if (String.IsNullOrEmpty(_databaseName)) 
                    return "Update Sql Server Database Statistics";
                else 
                    return String.Format("Update Statistics on {0}", _databaseName);
            }
        }

        public TaskResponse Execute(string aServerName, string aDatabaseName)
        {
            _serverName                            = aServerName;
            _databaseName                          = aDatabaseName;
            return base.Execute();
        }
        
        
        private void CheckParameterValidity()
        {
            if (String.IsNullOrEmpty(_serverName))
                throw new ArgumentNullException("You must call this task with a server name to update statistics on.");
            if (String.IsNullOrEmpty(_databaseName))
                throw new ArgumentNullException("You must call this task with a database name to update statistics on.");
        }

        protected override void TaskRunning()
        {
            CheckParameterValidity();
            // The access object is disposed when the call returns or throws.
            using (DbAccessBase lDbAccess                   =  AppController.CreateDbAccessObject(_serverName, _databaseName))
            {
                lDbAccess.ExecuteNonQuery(CommandType.StoredProcedure, "sp_updatestats", this.EstimatedCompletionTimeSeconds);
            }
        }    
    }
}
