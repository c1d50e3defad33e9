/*
 * Copies two database files between a Data folder beside the executing assembly and its Backup and
 * Original subfolders. Backup overwrites the copies in Backup with the current files, and Restore
 * copies them back over the current ones. The third method seeds Data from Original without
 * overwriting anything.
 */
using System;
using System.IO;
using System.Reflection;

namespace A.Components.PortfolioPerformanceCalculator
{
	public static class DatabaseBackup
	{
        private static String DB_APP_SUPPORT = "AppSupport_1.sdf";
        private static String DB_APPLICATION_DATA = "ApplicationData_1.sdf";
        
        public static void Backup()
        {
            String appFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            String dataFolder = Path.Combine(appFolder, "Data");
            String backupFolder = Path.Combine(dataFolder, "Backup");
            // Overwrite is on, so the previous backup is replaced. A missing source file or folder
            // makes File.Copy throw before the second file is copied.
            File.Copy(Path.Combine(dataFolder, DB_APP_SUPPORT), Path.Combine(backupFolder, DB_APP_SUPPORT), true);
            File.Copy(Path.Combine(dataFolder, DB_APPLICATION_DATA), Path.Combine(backupFolder, DB_APPLICATION_DATA), true);
        }

        public static void Restore()
        {
            String appFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            String dataFolder = Path.Combine(appFolder, "Data");
            String backupFolder = Path.Combine(dataFolder, "Backup");
            File.Copy(Path.Combine(backupFolder, DB_APP_SUPPORT), Path.Combine(dataFolder, DB_APP_SUPPORT), true);
            File.Copy(Path.Combine(backupFolder, DB_APPLICATION_DATA), Path.Combine(dataFolder, DB_APPLICATION_DATA), true);
        }
        
        /// <summary>
        /// Only copies from Original and makes no backup itself. With overwrite off, File.Copy
        /// throws when the file is already in Data, and the empty catch ignores that and every
        /// other failure, so existing data is kept.
        /// </summary>
        public static void CopyFromOriginalToDataFolderIfNecessaryAndBackup()
        {
            String appFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            String dataFolder = Path.Combine(appFolder, "Data");
            String originalFolder = Path.Combine(dataFolder, "Original");
            try 
            {
                File.Copy(Path.Combine(originalFolder, DB_APP_SUPPORT), Path.Combine(dataFolder, DB_APP_SUPPORT), false);
            }
            catch {}
            try 
            {
                File.Copy(Path.Combine(originalFolder, DB_APPLICATION_DATA), Path.Combine(dataFolder, DB_APPLICATION_DATA), false);
            }
            catch {}
        }
	}
}
