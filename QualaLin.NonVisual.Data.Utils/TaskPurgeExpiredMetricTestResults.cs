/*
 * An auto-discoverable maintenance task that deletes expired metric test results from the
 * test-data database on the task's server and logs how many rows were removed.
 */
using System;
using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
	public class TaskPurgeExpiredMetricTestResults : TaskAutoDiscoverableApplicationMaintenanceBase
	{
		public override Guid Guid
		{
			get { return new Guid("{FE7B817E-C2E1-4865-B5EE-B2340F22A989}"); }
		}

		public override string Name
		{
			get { return "Purge Expired Test Data"; }
		}

		public override int EstimatedCompletionTimeSeconds
		{
			get { return 120; }
		}


		protected override void TaskRunning()
		{
		   int recordsDeletedCount;

		   string connectionString = AppController.ConnectionString(this.ServerName, AppController.AppSettings.MetricTestDataDatabase);

		   // The purge and its log entry happen only when the application is not running as
		   // production; otherwise the task does nothing.
		   if (! AppController.IsRunningAsProduction)
		   {
            using (DatabaseSession databaseSession = new DatabaseSession(connectionString))
            {
               MetricResultAggregationManager.PurgeExpired(databaseSession, this.EstimatedCompletionTimeSeconds, out recordsDeletedCount);
            }

            // The count is formatted with thousands separators, e.g. 12345 is shown as 12,345.
            RecordExecutionStep(string.Format("Purge {0:#,0} test results. [Table = {1}.MetricTest.Result]", recordsDeletedCount, this.ServerName));
		   }
		}

	}
}
