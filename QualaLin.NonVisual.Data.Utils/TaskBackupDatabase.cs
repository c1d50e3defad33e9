/*
 * Backs up one SQL Server database to a disk file and then verifies the backup. Execute stores its
 * four arguments in fields that TaskStarting and TaskRunning read, then runs the base execution
 * path. TaskStarting cancels the run for the system tempdb. TaskRunning validates the fields,
 * builds the BACKUP and verify statements with escaped names, and runs both on one connection to
 * the database.
 */
using System;
using System.IO;
using System.Data;

using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
    public class TaskBackupDatabase : TaskBase
    {
        public static readonly Guid TaskGuid = new Guid("{E4B711E9-A710-4819-B650-E3873C7DFFFA}");

        private string _serverName;
        private string _databaseName;
        private DatabaseType _databaseType;
        private string _backupfileName;

        #region TaskBase Members

        public override Guid Guid
        {
            get { return TaskGuid; }
        }

        public override string Name
        {
            get { return "Backup Sql Server Database to Disk"; }
        }

        /// <summary>
        /// Gets the estimated completion time seconds.
        /// </summary>
        /// <value>The estimated completion time seconds.</value>
        public override int EstimatedCompletionTimeSeconds
        {
            get { return (30 * 60); } // Estimated time = 30 minutes.
        }

        protected override Guid LockGuid
        {
            // The lock is keyed to this task's own GUID, not the maintenance base's shared one.
            get { return this.Guid; }
        }

        protected override TaskLockScope LockScope
        {
            get { return TaskLockScope.BinaryExecutable; }
        }

        protected override string LockResourceName
        {
            get { return this.Name; }
        }

        public TaskResponse Execute(string aServerName, string aDatabaseName, DatabaseType aDatabaseType, string aBackupFileName)
        {
            _serverName = aServerName;
            _databaseName = aDatabaseName;
            _databaseType = aDatabaseType;
            _backupfileName = aBackupFileName;

            return base.Execute();
        }

        #endregion

        private void CheckParameterValidity()
        {
            if (string.IsNullOrEmpty(_serverName)) throw new ArgumentNullException("You must call this backup task with a server name. It cannot be null or empty.");

            if (string.IsNullOrEmpty(_databaseName)) throw new ArgumentNullException("You must call this backup task with a database name. It cannot be null or empty.");

            if (string.IsNullOrEmpty(_backupfileName)) throw new ArgumentNullException("You must call this backup task with a backup file name. It cannot be null or empty.");

            // An existing file is refused; with NOINIT, the BACKUP would otherwise add another
            // backup set to it.
            if (File.Exists(_backupfileName))
                throw new ApplicationException(string.Format("Could not backup {0} to {1} as the file already exists.", _databaseName, _backupfileName));
        }

        protected override void TaskStarting(ref bool aIsCancel)
        {
            aIsCancel = (_databaseType == DatabaseType.SystemTempDb); // We don't backup the system tempdb.
        }

        protected override void TaskRunning()
        {
            CheckParameterValidity();

            // Names are escaped for their context: ] is doubled inside brackets and ' inside
            // N'...' literals, so a database named A]B is written [A]]B].
            string databaseNameInBrackets = _databaseName.Replace("]", "]]");
            string databaseNameInQuotes = _databaseName.Replace("'", "''");
            string backupFileNameInQuotes = _backupfileName.Replace("'", "''");

            // NOFORMAT and NOINIT keep the media header and append to the file. NAME labels the
            // set with the file name only, and STATS = 10 reports progress every ten percent.
            string backupSql = string.Format("BACKUP DATABASE [{0}] TO DISK = N'{1}' WITH NOFORMAT, NOINIT, NAME = N'{2}', SKIP, REWIND, NOUNLOAD, STATS = 10 ", databaseNameInBrackets, backupFileNameInQuotes, Path.GetFileName(_backupfileName).Replace("'", "''"));

            // Finds the position of the newest backup set recorded in msdb for this database and
            // raises a severity 16 error when none exists. It then checks that set in the file
            // with RESTORE VERIFYONLY.
            string verifySql =
                string.Format("DECLARE @backupSetId as int " +
                              "SELECT @backupSetId = position FROM msdb..backupset WHERE database_name=N'{0}' AND backup_set_id=(SELECT MAX(backup_set_id) FROM msdb..backupset WHERE database_name=N'{0}' ) " +
                              "IF @backupSetId IS NULL BEGIN RAISERROR(N'Verify failed. Backup information for database ''{0}'' not found.', 16, 1) END " +
                              "RESTORE VERIFYONLY " +
                              "FROM DISK = N'{1}' WITH FILE = @backupSetId, NOUNLOAD, NOREWIND ", databaseNameInQuotes, backupFileNameInQuotes);

            using (DbAccessBase dbAccess = AppController.CreateDbAccessObject(_serverName, _databaseName))
            {
                RecordExecutionStep(string.Format("Backing up {0} to {1}.", _databaseName, _backupfileName));
                // The 1800-second estimate is passed along with each statement.
                dbAccess.ExecuteNonQuery(CommandType.Text, backupSql, EstimatedCompletionTimeSeconds);

                RecordExecutionStep(string.Format("Verifying database backup for {0}.", _databaseName));
                // Runs only if the backup statement returned without throwing.
                dbAccess.ExecuteNonQuery(CommandType.Text, verifySql, EstimatedCompletionTimeSeconds);
            }
        }
    }
}
