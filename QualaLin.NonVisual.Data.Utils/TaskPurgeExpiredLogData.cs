/*
 * Deletes the LogData rows in the support database whose expiration has passed, then records how
 * many were removed. TaskRunning opens a database access object for ServerName and the support
 * database, runs one text DELETE with the estimated completion time as its command timeout, and
 * records the count with the server and database names as an execution step.
 */
using System;
using QualaLin.NonVisual.Support;
using System.Data;
using System.Globalization;

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// Deletes all records in the LogData table that are expired. 
    /// </summary>
    public class TaskPurgeExpiredLogData : TaskAutoDiscoverableApplicationMaintenanceBase
    {
        #region Public Properties --------------------------------------------------------
        /// <summary>
        /// Constant task identity, built anew on each call.
        /// </summary>
        public override Guid Guid                       { get { return new Guid("{B90ACEB2-6D83-40c6-8197-0AB981901737}"); } }
        public override string Name                     { get { return "Purge Expired Log Data"; } }
        /// <summary>
        /// Also used as the DELETE command timeout.
        /// </summary>
        public override int EstimatedCompletionTimeSeconds { get { return 600; } }

        #endregion

        #region Protected Methods --------------------------------------------------------
        protected override void TaskRunning()
        {
            using (DbAccessBase lDbAccess               = AppController.CreateDbAccessObject(ServerName, AppController.AppSettings.AppSupportDatabase))
            {
                // Rows with an ExpirationDateTime at or before midnight at the start of today
                // match; the invariant culture keeps the yyyyMMdd literal the same under any
                // locale.
                string lSql                             = 
                    String.Format(CultureInfo.InvariantCulture, "DELETE FROM [QualaLin.LogData] WHERE ISNULL(ExpirationDateTime,GetDate()) <= '{0:yyyyMMdd}'", DateTime.Today);

                int lRecordsAffected                    = 
                    lDbAccess.ExecuteNonQuery(CommandType.Text, lSql, EstimatedCompletionTimeSeconds);
                // The #,0 format adds group separators, so 12345 records prints as 12,345 where
                // commas separate groups.
                RecordExecutionStep(String.Format("Purged {0:#,0} expired log records. [Table = {1}.{2}.QualaLin.LogData]", 
                    lRecordsAffected, ServerName, AppController.AppSettings.AppSupportDatabase));
            }
        }             
        #endregion 
    }
}
