/*
 * Evening maintenance run. Before the per-database pass, it runs every auto-discovered maintenance
 * task against the server. Then, for each database, it reorganizes indexes, shrinks the database,
 * reorganizes again and backs up to BackupFolder. Each subtask's execution steps are copied into
 * this task's log.
 */
using System;

using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
    public class TaskApplicationMaintenanceWeekdayEveningHours : TaskApplicationMaintenanceBase
    {
        public static readonly Guid TaskGuid = new Guid("{2E5722E5-2232-454b-B9CC-12A9276FA5C9}");

        public override Guid Guid
        {
            get { return TaskGuid; }
        }

        public override string Name
        {
            get { return "Application Maintenance (Weekday Evening Hours)"; }
        }

        public override int EstimatedCompletionTimeSeconds
        {
            get { return (1 * 3600); } // Estimated time = 60 minutes.
        }

        protected override void StartingMaintenance()
        {
            base.StartingMaintenance();

            // The discovered list is cached, so the same task instances are reused on every run.
            foreach (TaskAutoDiscoverableApplicationMaintenanceBase appMaintenanceTask in ApplicationMaintenanceAutoDiscoveryAssistant.Tasks)
            {
                try
                {
                    base.RecordExecutionSteps(appMaintenanceTask.Execute(this.ServerName).ExecutionSteps);
                }
                catch (Exception ex)
                {
                    HasAnyIndividualTaskFailed = true;
                    // Logged under the subtask's name with the innermost exception's message, and
                    // the remaining subtasks still run.
                    RecordExecutionStep(LogEntryType.Error, appMaintenanceTask.Name, QualaLin.NonVisual.Support.Utils.GetMostInnerException(ex).Message);
                }
            }
        }

        protected override void PerformDatabaseMaintenanceOnServer(string aServerName, string aDatabaseName, DatabaseType aDatabaseType)
        {
            try
            {
                base.RecordExecutionSteps(new TaskPerformIndexMaintenance().Execute(aServerName, aDatabaseName, aDatabaseType, IndexMaintenanceOption.Reorganize).ExecutionSteps);
                base.RecordExecutionSteps(new TaskShrinkDatabase().Execute(aServerName, aDatabaseName, aDatabaseType, ShrinkDatabaseOptions.All).ExecutionSteps);
                base.RecordExecutionSteps(new TaskPerformIndexMaintenance().Execute(aServerName, aDatabaseName, aDatabaseType, IndexMaintenanceOption.Reorganize).ExecutionSteps);
            }
            finally
            {
                // Runs even if an index or shrink step throws, after which that exception carries
                // on to the caller. If the backup throws too, its exception replaces the earlier
                // one.
                base.RecordExecutionSteps(new TaskBackupDatabaseManaged().Execute(aServerName, aDatabaseName, aDatabaseType, BackupFolder, SqlServerBackupPeriodicity.AfterBusinessHours).ExecutionSteps);
            }
        }
    }
}
