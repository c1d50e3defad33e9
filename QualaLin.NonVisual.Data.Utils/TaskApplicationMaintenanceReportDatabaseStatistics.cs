using System;
using System.Data.SqlClient;

using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// TaskApplicationMaintenanceReportDatabaseStatistics serves as a general place 
    /// to historically track metrics about particular databases. In doing so, it can
    /// help us work towards some capacity planning.
    /// </summary>
    public class TaskApplicationMaintenanceReportDatabaseStatistics : TaskApplicationMaintenanceBase
    {
        /// <summary>
        /// Identifies this task to the task framework, so the value has to stay unique among tasks.
        /// </summary>
        public static readonly Guid TaskGuid = new Guid("{482AA64C-632C-4324-B56B-F1362ABAF804}");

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
            get { return ("Report Sql Server Database Statistics on All Databases"); }
        }


        /// <summary>
        /// Overridden EstimatedCompletionTimeSeconds property returns the amount of time to sleep
        /// during Dummy task execution.
        /// </summary>
        public override int EstimatedCompletionTimeSeconds
        {
            // This is the whole estimate across every database the base class visits, not a
            // per-database figure.
            get { return 600; }
        }


        /// <summary>
        /// LockScope property returns the type of resource to use when performing
        /// lock against task execution. Overriden to support the metric testing framework.
        /// </summary>
        protected override TaskLockScope LockScope
        {
            // No lock is taken, so this task can run alongside other runs of itself, such as those
            // started by the metric test framework.
            get { return TaskLockScope.None; }
        }


        /// <summary>
        /// PerformDatabaseMaintenanceOnServer overrides the base class method. When a database is
        /// encountered, this method is called in order to provide subclass specific implementation.
        /// </summary>
        /// <param name="aServerName">SQL Server database server name.</param>
        /// <param name="aDatabaseName">SQL Server database name.</param>
        /// <param name="aDatabaseType">Type of the database (public, worker, ApplicationRegistration).</param>
        protected override void PerformDatabaseMaintenanceOnServer(string aServerName, string aDatabaseName, DatabaseType aDatabaseType)
        {
            // Perform statistics update
            RecordExecutionSteps(new TaskReportDatabaseStatistics().Execute(aServerName, aDatabaseName).ExecutionSteps);
        }
    }
}
