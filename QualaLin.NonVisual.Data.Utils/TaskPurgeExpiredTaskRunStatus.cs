/*
 * Maintenance task that removes expired task-run status records from the application support
 * database on the task's server and records how many were removed. TaskRunning builds the
 * connection string, opens a session, and lets TaskRunStatusManager purge, passing the estimated
 * completion time as the second argument. It logs the count only after the session has been
 * disposed.
 */
using System;
using QualaLin.NonVisual.Support;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.BusinessObjects.General; 

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// Purges all TaskRunStatus objects that are past their expiration date
    /// </summary>
    public class TaskPurgeExpiredTaskRunStatus : TaskAutoDiscoverableApplicationMaintenanceBase
    {
        #region Public Properties --------------------------------------------------------

        /// <summary>
        /// A new Guid is built on every read, but from the same fixed text, so the value never
        /// changes.
        /// </summary>
        public override Guid   Guid                     { get { return new Guid("{0B2298E6-7BF8-428d-9DDD-55E5CA085499}"); } }

        public override string Name                     { get { return "Purge Expired Task Run History"; } }

        public override int EstimatedCompletionTimeSeconds  { get { return 120; } }
        #endregion

        #region Protected Methods --------------------------------------------------------

        protected override void TaskRunning()
        {
            string lConnectionString                    = AppController.ConnectionString(
                ServerName, AppController.AppSettings.AppSupportDatabase);
            int lRecordsAffected; 
            using (DatabaseSession lSession             = new DatabaseSession(lConnectionString))
            {
                TaskRunStatusManager.PurgeExpired(lSession, EstimatedCompletionTimeSeconds, out lRecordsAffected);
            }

            // The count is formatted with group separators, so 12345 appears as 12,345.
            RecordExecutionStep(
                String.Format("{0:#,0} task run status history records purged. [Table = {1}.QualaLin.TaskRunStatus]", 
                                              lRecordsAffected, ServerName));
        } 
        #endregion 
    }
}
