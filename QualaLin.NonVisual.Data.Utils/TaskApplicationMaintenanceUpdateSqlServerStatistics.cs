using System;
using System.Data.SqlClient;

using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// TaskApplicationMaintenanceUpdateSqlServerStatistics serves as a general place 
    /// to perform application specific semi-regular maintenance tasks. These 
    /// tasks must execution in a specified sequence in order to get the terminated
    /// SQL Server restore chain that must be re-established each time we run it. Also,
    /// we perform all of these as a continuous task in order to keep track of the state
    /// and progress of execution. We don't want to start the next application maintenance
    /// task in the sequence unless we know the current ones have terminated successfully.
    /// </summary>
    public class TaskApplicationMaintenanceUpdateSqlServerStatistics : TaskApplicationMaintenanceBase
    {
        /// <summary>
        /// Identifies this task to the task framework, so the value has to stay unique among tasks.
        /// </summary>
        public static readonly Guid TaskGuid = new Guid("{DFD00042-5541-4e53-9518-215C993ABB7F}");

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
            get { return ("Application Maintenance (Update Statistics)"); }
        }


        /// <summary>
        /// Overridden EstimatedCompletionTimeSeconds property returns the amount of time to sleep
        /// during Dummy task execution.
        /// </summary>
        public override int EstimatedCompletionTimeSeconds
        {
            // This is the whole estimate across every database the base class visits, not a
            // per-database figure.
            get { return 1800; }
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
            RecordExecutionSteps(new TaskUpdateDatabaseStatistics().Execute(aServerName, aDatabaseName).ExecutionSteps);
        }
    }
}
