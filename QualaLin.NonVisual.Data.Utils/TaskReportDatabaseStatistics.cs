/*
 * Task that logs row and space figures for each table in one SQL Server database. Execute stores
 * the server and database names in fields and then runs the base task. Its TaskRunning checks
 * those names, loads the database schema through SchemaServer and records one step for each table
 * in the database's Tables collection.
 */
using System;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
    public class TaskReportDatabaseStatistics : TaskBase
    {  
        public static readonly Guid TaskGuid = new Guid("{CFD9FF07-85CD-4a71-8E02-F9E927451E00}");

        #region Public Properties --------------------------------------------
        public override Guid Guid { get { return TaskGuid; } }

        public override string Name { get { return "Report Sql Server Database Statistics"; } }

        public override int EstimatedCompletionTimeSeconds { get { return 60; } }

        #endregion

        #region Public Methods -----------------------------------------------

        /// <summary>
        /// The names must be stored before base.Execute, because TaskRunning reads them from the
        /// fields; they stay set for later runs.
        /// </summary>
        public TaskResponse Execute(string aServerName, string aDatabaseName)
        {
            _serverName                 = aServerName;
            _databaseName               = aDatabaseName;
            return base.Execute();
        }

        private void CheckParameterValidity()
        {
            if (String.IsNullOrEmpty(_serverName))
                throw new ArgumentNullException(
                    "You must call this task with a server name. It cannot be null or empty.");
            if (String.IsNullOrEmpty(_databaseName))
                throw new ArgumentNullException(
                    "You must call this task with a database name. It cannot be null or empty.");
        }

        protected override void TaskRunning()
        {
            CheckParameterValidity();
            SchemaServer lServer                        = new SchemaServer(_serverName);
            SchemaDatabase lDatabase                    = lServer.Databases[_databaseName];
            // Format slot {7} is a tab, so each figure is preceded by a tab on the same line, for
            // example "Db.Orders statistics: [tab]Rows=10[tab]Reserved Space=...".
            foreach (SchemaTable lTable                 in lDatabase.Tables)
                RecordExecutionStep(String.Format("{0}.{1} statistics: {7}Rows={2}{7}Reserved Space={3}{7}Data Space={4}{7}Index Space={5}{7}Unused Space={6}",
                    lDatabase.Name, lTable.Name, lTable.RowCount, lTable.SpaceReserved, lTable.SpaceData, lTable.SpaceIndices, 
                        lTable.SpaceUnused, "\t")); 
        }

        #endregion            
   
        /// <summary>
        /// If the task runs without the two-argument Execute, these starting values are used, and
        /// they pass the validity check.
        /// </summary>
        private string _serverName                      = "DEVSERVER";
        private string _databaseName                    = "AppServer_1";
    }
}
