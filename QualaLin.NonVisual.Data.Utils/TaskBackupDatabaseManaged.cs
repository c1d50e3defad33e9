using System;
using System.IO;

using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// TaskBackupDatabaseManaged performs a database backup in a way that it is
    /// easy to follow from an administration perspective. It passes the work off to 
    /// TaskBackupDatabase in order to do the work of actually performing the file backup.
    /// TaskBackupDatabaseManaged knows about file naming and purges previous backup files
    /// for the database that was backed up.
    /// </summary>
    public class TaskBackupDatabaseManaged : TaskBase
    {
        /// <summary>
        /// Owns the file naming and cleanup, and hands the actual backup to TaskBackupDatabase.
        /// </summary>
        public static readonly Guid TaskGuid = new Guid("{F3398E6C-6FF0-4f17-A9C2-6049733157E2}");
        /// <summary>
        /// Appended to both the new file name and the cleanup mask, so the two stay in step.
        /// </summary>
        private const string BACKUP_FILE_EXTENSION = "bak";
        
        private string _serverName;
        private string _databaseName;
        private DatabaseType _databaseType;
        private string _backupFolder;
        private SqlServerBackupPeriodicity _backupPeriodicity;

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
            get { return ("Backup Sql Server Database to Disk (Managed)"); }
        }


        /// <summary>
        /// Overridden EstimatedCompletionTimeSeconds property returns the amount of time to sleep
        /// during Dummy task execution.
        /// </summary>
        public override int EstimatedCompletionTimeSeconds
        {
            // The actual backup timing belongs to the inner TaskBackupDatabase. This figure is
            // only this task's estimate.
            get { return 30; }
        }



        /// <summary>
        /// Public method Execute provides a top-level entry point to call this task.
        /// </summary>
        /// <param name="aServerName">SQL Server database server name where the database that should be
        /// backed up, lives.</param>
        /// <param name="aDatabaseName">SQL Server database name that should be backed up..</param>
        /// <param name="aDatabaseType">Database type that should be backed up.</param>
        /// <param name="aBackupFolder">Full path to the backup files. This directory must already exist.</param>
        /// <param name="aBackupPeriodicity">Periodicity at which the backup file will be labeled.</param>
        public TaskResponse Execute(string aServerName, string aDatabaseName, DatabaseType aDatabaseType, string aBackupFolder, SqlServerBackupPeriodicity aBackupPeriodicity)
        {
            _serverName = aServerName;
            _databaseName = aDatabaseName;
            _databaseType = aDatabaseType;
            _backupFolder = aBackupFolder;
            _backupPeriodicity = aBackupPeriodicity;

            return base.Execute();
        }

        
        private void CheckParameterValidity()
        {
            if (string.IsNullOrEmpty(_backupFolder)) throw new ArgumentNullException("You must call this backup task with a folder name of where backup files get created. It cannot be null or empty.");
            // The folder is checked on the machine running this task. The backup itself is written
            // by SQL Server to the same path, which therefore has to resolve on the server too.
            if (!Directory.Exists(_backupFolder)) throw new ApplicationException(string.Format("{0} does not exist. You must call this backup task with a folder that exists.", _backupFolder));
        }

        
        /// <summary>
        /// TaskRunning overrides the base class and implements an override
        /// method to hook into the task base class execution and provide
        /// custom logic / implementation.
        /// </summary>
        protected override void TaskRunning()
        {
            CheckParameterValidity();

            // Example: DuringBusinessHours_Sales_20240105143000.bak. The enum name comes first so
            // the cleanup mask can select files by periodicity.
            string backupFile = string.Format("{0}_{1}_{2:yyyyMMddHHmmss}.{3}", _backupPeriodicity, _databaseName, DateTime.Now, BACKUP_FILE_EXTENSION);

            // Runs before the cleanup. If the backup throws, the older files of the other
            // periodicity are kept.
            RecordExecutionSteps(new TaskBackupDatabase().Execute(_serverName, _databaseName, _databaseType, Path.Combine(_backupFolder, backupFile)).ExecutionSteps);
            
            // remove any old backup files
            string filenameMask = string.Format("{0}_{1}_??????????????.{2}", (_backupPeriodicity == SqlServerBackupPeriodicity.AfterBusinessHours ? SqlServerBackupPeriodicity.DuringBusinessHours : SqlServerBackupPeriodicity.AfterBusinessHours), _databaseName, BACKUP_FILE_EXTENSION);

            RecordExecutionStep(string.Format("Removing backup files from {0} matching {1}", _backupFolder, filenameMask));

            QualaLin.NonVisual.Support.Utils.DeleteFiles(_backupFolder, filenameMask);
        }
    }
}
