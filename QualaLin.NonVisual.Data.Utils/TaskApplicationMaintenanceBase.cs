/*
 * Base for tasks that run maintenance over every database on one server. TaskRunning checks the
 * server name, runs the StartingMaintenance hook, calls PerformDatabaseMaintenanceOnServer for
 * each database listed by SchemaServer, and then runs FinishingMaintenance. A failure in a hook or
 * for one database is logged and flagged instead of stopping the run. Once all steps are done, the
 * flag turns into a single exception. Every subclass shares the same lock GUID, with the task name
 * as the lock resource.
 */
using System;

using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
    public abstract class TaskApplicationMaintenanceBase : TaskBase
    {
        /// <summary>
        /// Starts false for each instance, and the code here only ever sets it to true.
        /// </summary>
        private bool _hasAnyIndividualTaskFailed = false;

        protected bool HasAnyIndividualTaskFailed
        {
            get { return _hasAnyIndividualTaskFailed; }
            set { _hasAnyIndividualTaskFailed = value; }
        }

        protected virtual string ServerName
        {
            // Defaults to the active application's database server; subclasses may point
            // elsewhere.
            get { return AppController.ActiveApplication.DatabaseServer; }
        }

        public string BackupFolder
        {
            get { return AppController.AppSettings["System.Backup.SqlServer.UncPath"]; }
        }

        protected override Guid LockGuid
        {
            get { return new Guid("{47624D7C-6F1A-4708-A910-63E9A32C0A42}"); }
        }

        protected override TaskLockScope LockScope
        {
            get { return TaskLockScope.BinaryExecutable; }
        }

        protected override string LockResourceName
        {
            get { return this.Name; }
        }

        /// <summary>
        /// Override this and return false to disable this task from application schedule run.
        /// </summary>
        /// <value><c>true</c> if this instance can be scheduled by application; otherwise, <c>false</c>.</value>
        public override bool IsSchedulable
        {
            get { return true; }
        }

        protected void CheckParameterValidity()
        {
            // Runs before any hook, so a missing server name stops the task before any work is
            // done.
            if (string.IsNullOrEmpty(ServerName))
            {
                throw new ArgumentNullException("You must call this backup task with a server name. It cannot be null or empty.");
            }
        }

        protected virtual void StartingMaintenance()
        {
            // Overrides can do stuff here.
        }

        protected virtual void FinishingMaintenance()
        {
            // Overrides can do stuff here.
        }

        protected override void TaskRunning()
        {
            CheckParameterValidity();

            // A failure here is logged, but the databases are still processed.
            try
            {
                StartingMaintenance();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            using (SchemaServer server = new SchemaServer(ServerName))
            {
                foreach (SchemaDatabase database in server.Databases)
                {
                    try
                    {
                        PerformDatabaseMaintenanceOnServer(ServerName, database.Name, database.DatabaseType);
                    }
                    catch (Exception ex)
                    {
                        HasAnyIndividualTaskFailed = true;
                        // The message names the server and database, and the loop moves on to the
                        // next database.
                        RecordExecutionStep(LogEntryType.Error, this.Name, string.Format("Task {0} failed on {1}.{2}.{3}Error Details: {4}", this.Name, ServerName, database.Name, Environment.NewLine, ex.Message));
                    }
                }
            }

            try
            {
                // Runs even when earlier steps failed.
                FinishingMaintenance();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            // Raised only after all databases and both hooks have had their turn, so the run
            // reports failure without skipping work.
            if (HasAnyIndividualTaskFailed)
            {
                throw new ApplicationException("At least one of the maintenance tasks has failed.");
            }
        }

        private void HandleException(Exception aException)
        {
            HasAnyIndividualTaskFailed = true;
            RecordExecutionStep(LogEntryType.Error, this.Name, string.Format("Task {0} failed on {1}.{2}Error Details: {3}", this.Name, ServerName, Environment.NewLine, aException.Message));
        }

        protected abstract void PerformDatabaseMaintenanceOnServer(string aServerName, string aDatabaseName, DatabaseType aDatabaseType);
    }
}
