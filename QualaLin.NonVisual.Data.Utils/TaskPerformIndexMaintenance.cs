/*
 * Runs SQL Server index maintenance as an application-locked task. Execute stores the server,
 * database, database kind and option in fields before handing over to the base Execute, and the
 * overrides read those fields. TaskStarting cancels the run for every database kind except
 * ApplicationDatabase. TaskRunning issues one ALTER INDEX statement per index of every table,
 * either REORGANIZE or an online REBUILD. It retries a rebuild offline when the server rejects the
 * online form.
 */
using System;
using System.Data;
using QualaLin.NonVisual.Data.Utils;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
   public class TaskPerformIndexMaintenance : TaskBase
   {
      public static readonly Guid TaskGuid = new Guid("{0EB189D1-F872-4dce-8F64-7A6EF1A7BD15}");

      private string _serverName;
      private string _databaseName;
      private DatabaseType _databaseType;
      private IndexMaintenanceOption _indexMaintenanceOptions;

      public override Guid Guid
      {
         get { return TaskGuid; }
      }

      public override string Name
      {
         get { return "Perform Sql Server Index Maintenance"; }
      }

      public override int EstimatedCompletionTimeSeconds
      {
         // 1800 seconds; this value is also the command timeout for each ALTER INDEX statement.
         get { return 30 * 60; }
      }

      protected override Guid LockGuid
      {
         get { return this.Guid; }
      }

      /// <summary>
      /// The lock is keyed by this task's Guid and Name at application scope.
      /// </summary>
      protected override TaskLockScope LockScope
      {
         get { return TaskLockScope.Application; }
      }

      protected override string LockResourceName
      {
         get { return this.Name; }
      }


      public TaskResponse Execute(string aServerName, string aDatabaseName, DatabaseType aDatabaseType, IndexMaintenanceOption aIndexMaintenanceOptions)
      {
         this._serverName = aServerName;
         this._databaseName = aDatabaseName;
         this._databaseType = aDatabaseType;
         this._indexMaintenanceOptions = aIndexMaintenanceOptions;

         return base.Execute();
      }

      protected override void TaskStarting(ref bool aIsCancel)
      {
         aIsCancel = !(_databaseType == DatabaseType.ApplicationDatabase);
      }

      private void CheckParameterValidity()
      {
         if(string.IsNullOrEmpty(this._serverName))
           throw new ArgumentNullException("You must call this task with a server name. It cannot be null or empty.");

         if(string.IsNullOrEmpty(this._databaseName))
           throw new ArgumentNullException("You must call this task with a database name. It cannot be null or empty.");
      }

      private static string QuoteName(string aName)
      {
         // Doubles closing brackets so a name stays inside its [ ] quoting: "a]b" becomes "a]]b",
         // giving [a]]b]. Null passes through as null.
         return aName == null ? null : aName.Replace("]", "]]");
      }

      protected override void TaskRunning()
      {
         CheckParameterValidity();

         using(SchemaServer schemaServer = new SchemaServer(_serverName))
         {
            // The database must exist on the server; its schema objects supply the tables and
            // indexes looped over below.
            SchemaDatabase schemaDatabase = schemaServer.Databases[_databaseName];

            if(schemaDatabase == null)
               throw new ApplicationException(string.Format("Database {0} does not exist on database server {1}.", _databaseName, _serverName));

            using(DbAccessBase dbAccess = AppController.CreateDbAccessObject(_serverName, _databaseName))
            {
               string indexMaintenanceSql;

               foreach(SchemaTable schemaTable in schemaDatabase.Tables)
               {
                  foreach(SchemaIndex schemaIndex in schemaTable.Indices)
                  {
                     if(this._indexMaintenanceOptions == IndexMaintenanceOption.Reorganize)
                     {
                        // Tables are always addressed in the dbo schema.
                        indexMaintenanceSql = string.Format("ALTER INDEX [{0}] ON [{1}].[dbo].[{2}] REORGANIZE", QuoteName(schemaIndex.Name), QuoteName(_databaseName), QuoteName(schemaTable.Name));
                     }
                     else
                     {
                        indexMaintenanceSql = string.Format("ALTER INDEX [{0}] ON [{1}].[dbo].[{2}] REBUILD WITH (ONLINE = ON)", QuoteName(schemaIndex.Name), QuoteName(_databaseName), QuoteName(schemaTable.Name));
                     }

                     // Recorded before the statement runs, so the log shows it even when it fails.
                     RecordExecutionStep(string.Format("Index Maintenance on {0}: {1}.", _serverName, indexMaintenanceSql));
                     try
                     {
                        dbAccess.ExecuteNonQueryWithoutErrorLogging(CommandType.Text, indexMaintenanceSql, this.EstimatedCompletionTimeSeconds);
                     }
                     catch(System.Data.SqlClient.SqlException ex)
                     {
                        // Any other SQL error is rethrown and stops the loop, leaving the
                        // remaining indexes untouched. With Reorganize, a 2725 error is caught and
                        // that index is skipped.
                        if(ex.Number == 2725)  // ONLINE is not supported for this type of indices.
                        {
                           // Rebuild them without ONLINE param.
                           if(this._indexMaintenanceOptions == IndexMaintenanceOption.Rebuild)
                           {
                              indexMaintenanceSql = string.Format("ALTER INDEX [{0}] ON [{1}].[dbo].[{2}] REBUILD WITH (ONLINE = OFF)", QuoteName(schemaIndex.Name), QuoteName(_databaseName), QuoteName(schemaTable.Name));
                              // The offline retry has no try around it, so its failure ends the
                              // task.
                              dbAccess.ExecuteNonQueryWithoutErrorLogging(CommandType.Text, indexMaintenanceSql, this.EstimatedCompletionTimeSeconds);
                           }

                        }
                        else
                           throw;
                     }

                  }

               }
            }

         }
      }
   }
}
