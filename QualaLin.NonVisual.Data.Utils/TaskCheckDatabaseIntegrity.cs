/*
 * Runs DBCC CHECKDB on one database. Execute stores the server and database names and runs the
 * base execution path. TaskRunning then checks both names and issues the command on a connection
 * opened to that database, which CHECKDB with no database argument checks. NO_INFOMSGS limits the
 * output to error messages.
 */
using System;
using System.Data;

using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
    public class TaskCheckDatabaseIntegrity : TaskBase
    {
        public static readonly Guid TaskGuid = new Guid("{6971585A-86E9-4929-993C-E793EB5BBF8D}");

        private string _serverName;
        private string _databaseName;

        #region TaskBase Members

        public override Guid Guid
        {
            get { return TaskGuid; }
        }

        public override string Name
        {
            get { return "Check Sql Server Database Integrity"; }
        }

        public override int EstimatedCompletionTimeSeconds
        {
            get { return 15 * 60; } // Estimated time = 15 minutes.
        }

        protected override Guid LockGuid
        {
            // The lock is keyed to this task's own GUID.
            get { return this.Guid; }
        }

        protected override TaskLockScope LockScope
        {
            get { return TaskLockScope.BinaryExecutable; }
        }

        protected override string LockResourceName
        {
            get { return this.Name; }
        }

        public TaskResponse Execute(string aServerName, string aDatabaseName)
        {
            _serverName = aServerName;
            _databaseName = aDatabaseName;

            return base.Execute();
        }

        #endregion

        private void CheckParameterValidity()
        {
            // Both names are checked inside TaskRunning rather than in Execute.
            if (string.IsNullOrEmpty(_serverName)) throw new ArgumentNullException("You must call this task with a server name to check the integrity of a database.");

            if (string.IsNullOrEmpty(_databaseName)) throw new ArgumentNullException("You must call this task with a database name to check the integrity of a database.");
        }

        protected override void TaskRunning()
        {
            CheckParameterValidity();

            using (DbAccessBase dbAccess = AppController.CreateDbAccessObject(_serverName, _databaseName))
            {
                string sql = "DBCC CHECKDB WITH NO_INFOMSGS";

                // The 900-second estimate is passed along with the command.
                dbAccess.ExecuteNonQuery(CommandType.Text, sql, EstimatedCompletionTimeSeconds);
            }
        }
    }
}
