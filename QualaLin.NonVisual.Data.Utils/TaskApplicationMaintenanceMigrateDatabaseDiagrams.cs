using System;
using System.Data.SqlClient;

using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// TaskApplicationMaintenanceMigrateDatabaseDiagrams serves as a general place 
    /// to perform migration of the database diagrams from the production environment 
    /// to a development system.
    /// </summary>
    public class TaskApplicationMaintenanceMigrateDatabaseDiagrams : TaskApplicationMaintenanceBase
    {
        /// <summary>
        /// Identifies this task to the task framework, so the value has to stay unique among tasks.
        /// </summary>
        public static readonly Guid TaskGuid = new Guid("{0545AFDE-0802-4ee1-B911-AE8307699CC8}");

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
            get { return ("Migrate Sql Server Database Diagrams on All Databases"); }
        }


        /// <summary>
        /// Overridden EstimatedCompletionTimeSeconds property returns the amount of time to sleep
        /// during Dummy task execution.
        /// </summary>
        public override int EstimatedCompletionTimeSeconds
        {
            get { return 60; }
        }


        /// <summary>
        /// Returns the server name where the database diagrams must be migrated to
        /// when running this. We must migrate from the production environment to the
        /// development environment.
        /// </summary>
        private string DevelopmentDatabaseServer
        {
            // Read from configuration on each access. When the key is missing, the value is null
            // and the inner task throws while validating its parameters.
            get { return AppController.AppSettings["Migrate.DefaultDestinationServer"]; }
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
            // Only migrate diagrams associated with the public application database (not related worker databases)
            if (aDatabaseType == DatabaseType.ApplicationDatabase)
            {
                // Migrate Database Diagrams From Production Server to Development Server
                RecordExecutionSteps(new TaskMigrateDatabaseDiagrams().Execute(aServerName, DevelopmentDatabaseServer, aDatabaseName).ExecutionSteps);
            }
        }
    }
}
