using System;
using System.Data;

using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// Shrinks one SQL Server database. Depending on the options, it either compacts pages inside
    /// the file, hands space back to the OS, or does both in that order.
    /// </summary>
    public class TaskShrinkDatabase : TaskBase
    {
        public static readonly Guid TaskGuid = new Guid("{CA34EC66-55B2-4926-A383-765D3E11AA52}");

        private string _serverName;
        private string _databaseName;
        private DatabaseType _databaseType;
        private ShrinkDatabaseOptions _shrinkOptions;

        /// <summary>
        /// Overridden Guid property returns the guid of this task.
        /// </summary>
        public override Guid Guid
        {
            get { return TaskGuid; }
        }
        

        /// <summary>
        /// Overridden FriendlyName property returns the friendly name for the UI 
        /// based on the task.
        /// </summary>
        public override string Name
        {
            get { return ("Shrink Sql Server Database"); }
        }


        /// <summary>
        /// Overridden EstimatedCompletionTimeSeconds property returns the amount of time to sleep
        /// during Dummy task execution.
        /// </summary>
        public override int EstimatedCompletionTimeSeconds
        {
            // Also passed to both DBCC commands as their command timeout, so each shrink gets up
            // to 30 minutes.
            get { return 1800; }
        }


        /// <summary>
        /// GetLockTaskGuid overrides base class and identifies the type of lock
        /// that should be obtained while this task is executing when it executed 
        /// with a LockScope of LockScope.Type
        /// </summary>
        protected override Guid LockGuid
        {
            get { return Guid; }
        }
        

        /// <summary>
        /// LockScope property returns the type of resource to use when performing
        /// lock against task execution.
        /// </summary>
        protected override TaskLockScope LockScope
        {
            // Locking is per instance, keyed by the task name, so two shrinks run through this
            // task class cannot overlap.
            get { return TaskLockScope.Instance; }
        }


        /// <summary>
        /// LockResourceName property returns the name of the resource to obtain a lock against during
        /// task execution.
        /// </summary>
        protected override string LockResourceName
        {
            get { return Name; }
        }


        /// <summary>
        /// Public method Execute provides a top-level entry point to call this task.
        /// </summary>
        /// <param name="aServerName">SQL Server database server name where the database that should be
        /// detached lives.</param>
        /// <param name="aDatabaseName">SQL Server database name that should be detached.</param>
        /// <param name="aDatabaseType">Database type that should be shrunk.</param>
        /// <param name="aShrinkOptions">Controls the type of shrinking task.Execute is supposed to 
        /// perform.</param>
        public TaskResponse Execute(string aServerName, string aDatabaseName, DatabaseType aDatabaseType, ShrinkDatabaseOptions aShrinkOptions)
        {
            _serverName = aServerName;
            _databaseName = aDatabaseName;
            _databaseType = aDatabaseType;
            _shrinkOptions = aShrinkOptions;

            // Parameters are stored in fields first, because the base Execute calls back into
            // TaskStarting and TaskRunning, which read them.
            return base.Execute();
        }


        /// <summary>
        /// Runs inside TaskRunning rather than Execute, so an invalid argument surfaces through the
        /// base class's task execution path.
        /// </summary>
        private void CheckParameterValidity()
        {
            // The message string is passed as the parameter name, which is how
            // ArgumentNullException's single-string constructor uses it.
            if (string.IsNullOrEmpty(_serverName)) throw new ArgumentNullException("You must call this task with a server name. It cannot be null or empty.");
            if (string.IsNullOrEmpty(_databaseName)) throw new ArgumentNullException("You must call this task with a database name. It cannot be null or empty.");
        }

        
        /// <summary>
        /// TaskStarting provides a hook to do additional work in the base class prior to
        /// executing the task. We don't want to shrink the ApplicationRegistration database. 
        /// </summary>
        /// <param name="aIsCancel">Indicates whether the task should be cancelled by the caller prior to 
        /// performing this task execution.</param>
        protected override void TaskStarting(ref bool aIsCancel)
        {
            // Setting the flag cancels the run for ApplicationRegistration databases before
            // TaskRunning is ever called, so nothing is shrunk.
            aIsCancel = (_databaseType == DatabaseType.ApplicationRegistration);
        }


        /// <summary>
        /// TaskRunning overrides the base class and implements an override
        /// method to hook into the task base class execution and provide
        /// custom logic / implementation.
        /// </summary>
        protected override void TaskRunning()
        {
            CheckParameterValidity();

            using (DbAccessBase dbAccess = AppController.CreateDbAccessObject(_serverName, _databaseName))
            {
                string sqlCommand;

                // Retain the free space in the database
                if (_shrinkOptions == ShrinkDatabaseOptions.RetainFreedSpaceInDatabaseFile || _shrinkOptions == ShrinkDatabaseOptions.All)
                {
                    // Single quotes are doubled because the name is embedded in an N'' string
                    // literal. The 50 is the target percentage of free space to leave after
                    // shrinking.
                    sqlCommand = string.Format("DBCC SHRINKDATABASE(N'{0}', 50, NOTRUNCATE)", _databaseName.Replace("'", "''"));
                    RecordExecutionStep(string.Format("Shrinking {0} with option {1}.", _databaseName, ShrinkDatabaseOptions.RetainFreedSpaceInDatabaseFile));
                    dbAccess.ExecuteNonQuery(CommandType.Text, sqlCommand, EstimatedCompletionTimeSeconds);
                }

                // Return the free space to the OS
                if (_shrinkOptions == ShrinkDatabaseOptions.ReturnFreedSpaceToOperatingSystem || _shrinkOptions == ShrinkDatabaseOptions.All)
                {
                    // TRUNCATEONLY releases only the free space at the end of the file and does
                    // not move pages. Running this after NOTRUNCATE, as the All option does, frees
                    // the space that the first pass gathered at the end.
                    sqlCommand = string.Format("DBCC SHRINKDATABASE(N'{0}', 50, TRUNCATEONLY)", _databaseName.Replace("'", "''"));
                    RecordExecutionStep(string.Format("Shrinking {0} with option {1}.", _databaseName, ShrinkDatabaseOptions.ReturnFreedSpaceToOperatingSystem));
                    dbAccess.ExecuteNonQuery(CommandType.Text, sqlCommand, EstimatedCompletionTimeSeconds);
                }
            }
        }
    }
}
