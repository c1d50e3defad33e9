using System;

using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// Copies the sysdiagrams rows of one database from a source server to the same-named database
    /// on a destination server, replacing every diagram already at the destination.
    /// </summary>
    public class TaskMigrateDatabaseDiagrams : TaskBase
    {
        public static readonly Guid TaskGuid = new Guid("{35FF2C83-D2A3-47e2-9D64-E21CC129F00E}");
        /// <summary>
        /// This is the table SQL Server uses to store database diagrams. The migration is skipped
        /// when it is missing on either side.
        /// </summary>
        private const string SYSDIAGRAMS_TABLE = "sysdiagrams";

        private string _fromServerName;
        private string _toServerName;
        private string _databaseName;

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
            get { return ("Migrate Sql Server Database Diagrams"); }
        }


        /// <summary>
        /// Overridden EstimatedCompletionTimeSeconds property returns the amount of time to sleep
        /// during Dummy task execution.
        /// </summary>
        public override int EstimatedCompletionTimeSeconds
        {
            get { return 10; }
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
        /// <param name="aFromServerName">SQL Server database server name where the database diagrams are migrated from.</param>
        /// <param name="aToServerName">SQL Server database server name where the database diagrams are migrated to.</param>
        /// <param name="aDatabaseName">SQL Server database name.</param>
        public TaskResponse Execute(string aFromServerName, string aToServerName, string aDatabaseName)
        {
            _fromServerName = aFromServerName;
            _toServerName = aToServerName;
            _databaseName = aDatabaseName;

            return base.Execute();
        }


        /// <summary>
        /// Ensures that the state of the class is always set with valid
        /// parameters before we attempt to run the migration.
        /// </summary>
        private void CheckParameterValidity()
        {
            // Validation happens only on the production branch, so a non-production run with empty
            // parameters still just skips.
            if (string.IsNullOrEmpty(_fromServerName)) throw new ArgumentNullException("You must call this task with a server name to migrate diagrams from.");
            if (string.IsNullOrEmpty(_toServerName)) throw new ArgumentNullException("You must call this task with a server name to migrate diagrams to.");
            if (string.IsNullOrEmpty(_databaseName)) throw new ArgumentNullException("You must call this task with a database name.");
        }


        /// <summary>
        /// TaskRunning overrides the base class and implements an override
        /// method to hook into the task base class execution and provide
        /// custom logic / implementation.
        /// </summary>
        protected override void TaskRunning()
        {
            // Runs only when this application is configured as production. Every other environment
            // records a skip step and exits.
            if (!AppController.IsRunningAsProduction)
            {
                RecordExecutionStep("Skipping because not running on production.");
            }
            else
            {
                CheckParameterValidity();

                // Make sure to and from seem properly converted
                using (SchemaServer toSchema = new SchemaServer(_toServerName))
                {
                    // The destination is checked first. A missing database or missing sysdiagrams
                    // table on either server ends the task quietly, without an error.
                    if (!IsDiagramDataInCatalog(toSchema)) return;
                }

                using (SchemaServer fromSchema = new SchemaServer(_fromServerName))
                {
                    // Each SchemaServer is disposed right after its check, so no schema connection
                    // stays open during the copy.
                    if (!IsDiagramDataInCatalog(fromSchema)) return;
                }

                // Reached only when both servers have the database and its sysdiagrams table.
                MigrateDiagrams();
            }
        }


        /// <summary>
        /// Checks to see if the diagram data is in the catalogs of the schema server provided.
        /// </summary>
        /// <param name="aSchemaServer">SchemaServer object representing the server we want to check.</param>
        /// <returns>True if the data exists, otherwise, false.</returns>
        private bool IsDiagramDataInCatalog(SchemaServer aSchemaServer)
        {
            // Make sure the data exists in the from base
            if (aSchemaServer.Databases[_databaseName] == null)
            {
                RecordExecutionStep(string.Format("Skipping database '{0}' because it does not exist on server '{1}'.", _databaseName, aSchemaServer.Name));
                return false;
            }
            else if (aSchemaServer.Databases[_databaseName].Tables[SYSDIAGRAMS_TABLE] == null)
            {
                RecordExecutionStep(string.Format("Skipping database '{0}' because {1} does not exist in '{2}.{0}'.", _databaseName, SYSDIAGRAMS_TABLE, aSchemaServer.Name));
                return false;
            }

            return true;
        }


        /// <summary>
        /// Migrates the database diagram for the given database from 
        /// one server to another.
        /// </summary>
        private void MigrateDiagrams()
        {
            RecordExecutionStep(string.Format("Migrating diagrams from {0}.{1}.", _fromServerName, _databaseName));

            // The DELETE empties the destination table before inserting. IDENTITY_INSERT is
            // switched on so diagram_id keeps the source values, then switched off afterward.
            // Reading from {2}.{0}.dbo.{1} is a four-part name, so the destination server must
            // have the source server set up as a linked server.
            string sql = string.Format(@"
        DELETE FROM {0}.dbo.{1}

        SET IDENTITY_INSERT {0}.dbo.{1} ON

        INSERT {0}.dbo.{1} ([name], principal_id, diagram_id, version, definition)
        SELECT              [name], principal_id, diagram_id, version, definition 
        FROM   {2}.{0}.dbo.{1}

        SET IDENTITY_INSERT {0}.dbo.{1} OFF", QuoteName(_databaseName), SYSDIAGRAMS_TABLE, QuoteName(_fromServerName));

            // Runs on the destination server. The statements are sent as one batch without an
            // explicit transaction.
            using (DbAccessBase dbAccess = AppController.CreateDbAccessObject(_toServerName, _databaseName))
            {
                dbAccess.ExecuteNonQuery(System.Data.CommandType.Text, sql);
            }
        }


        /// <summary>
        /// Wraps a server or database name in brackets so it can be used safely as a SQL identifier.
        /// </summary>
        /// <param name="aName">The name to quote.</param>
        /// <returns>The bracketed name.</returns>
        private static string QuoteName(string aName)
        {
            // Doubling "]" keeps a name that contains brackets from ending the quoted identifier
            // early. A null name throws.
            return "[" + aName.Replace("]", "]]") + "]";
        }
    }
}
