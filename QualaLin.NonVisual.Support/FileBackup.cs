using System;
using System.IO;
using System.Collections;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Provides a generic, static way to backup a file to a remote directory.
	/// Backup files should appear with the following fields:
	/// 
	///			yyyy-mm-dd.hh-mm-ss-nn.filename.extension
	///			2003-08-28.15-47-31-09.CstCryActuaryRpt.xls 
	/// </summary>
	public class FileBackup
	{
		public const int BACKUP_DAYS_TO_KEEP_DEFAULT = 90;		// Default for back up storage, 90 days
		/// <summary>
		/// Only "yyyy-MM-dd", 10 characters, is used for validation and age checks.
		/// </summary>
		private const int BACKUP_DATETIME_LENGTH = 10;			// Length of the prepended date on backup filename

		private FileBackup()
		{
		}

		/// <summary>
		/// Backup the source file to a remote directory path.
		/// </summary>
		/// <param name="aSourceFile">
		/// The path, including the filename, of the file to backup.
		/// </param>
		/// <param name="aDestinationDirectory">
		/// The directory (no filename) to receive the backup file.
		/// </param>
		/// <param name="aDaysToKeepBackupFiles">
		/// The minimum number of days to store this file before purging.
		/// </param>
		/// <returns>
		/// A flat-file path/filename for the backed-up file.
		/// </returns>
		public static string PerformBackup( string aSourceFile, string aDestinationDirectory, DateTime aBackupFileDate, int aDaysToKeepBackupFiles )
		{
			return DoPerformBackup( aSourceFile, aDestinationDirectory, aBackupFileDate, aDaysToKeepBackupFiles );
		}

		/// <summary>
		/// Backup the source file to a remote directory path with the default back up duration of 90 (<see cref="BACKUP_DAYS_TO_KEEP_DEFAULT">BACKUP_DAYS_TO_KEEP_DEFAULT</see>) days.
		/// </summary>
		/// <param name="aSourceFile">
		/// The path, including the filename, of the file to backup.
		/// </param>
		/// <param name="aDestinationDirectory">
		/// The directory (no filename) to receive the backup file.
		/// </param>
		/// <returns>
		/// A flat-file path/filename for the backed-up file.
		/// </returns>
		public static string PerformBackup( string aSourceFile, string aDestinationDirectory, DateTime aBackupFileDate )
		{
			return DoPerformBackup( aSourceFile, aDestinationDirectory, aBackupFileDate, BACKUP_DAYS_TO_KEEP_DEFAULT );
		}

		/// <summary>
		/// Replaces the current file name with the backup file.
		/// </summary>
		public static void RestoreBackup( string aBackupFileName, string aCurrentFileName )
		{
			// Opening with no sharing fails early if another process holds the current file,
			// before the copy overwrites it.
			FileStream aFileStream = File.Open( aCurrentFileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None );
			aFileStream.Close();
			File.Copy( aBackupFileName, aCurrentFileName, true );
		}

		/// <summary>
		/// Back up the source file to a destination directory with a back up duration of aDaysToKeepBackupFiles.
		/// </summary>
		private static string DoPerformBackup( string aSourceFile, string aDestinationDirectory, DateTime aBackupFileDate, int aDaysToKeepBackupFiles )
		{
			string aFileName		= Path.GetFileName( aSourceFile );
			// Example: 28 Aug 2003 15:47:31.09 gives "2003-08-28.15-47-31-09.".
			string aFilePrefix		= aBackupFileDate.ToString( "yyyy-MM-dd.HH-mm-ss-ff" ) + '.';
			string aBackupFileName	= aFilePrefix + aFileName;
			string aDestinationFile = Path.Combine( aDestinationDirectory, aBackupFileName );

			File.Copy( aSourceFile, aDestinationFile, true );
			// Purging runs on every backup and is scoped by matching the source file name.
			PurgeOldBackups( aDestinationDirectory, aFileName, aDaysToKeepBackupFiles );
			return aDestinationFile;
		}

		/// <summary>
		/// See if there are any old files to delete in the destination directory.
		/// </summary>
		private static void PurgeOldBackups( string aDestinationDirectory, string aFileNameExtension, int aDaysToKeepBackupFiles )
		{
			DirectoryInfo destDir = new DirectoryInfo( aDestinationDirectory );
			// The pattern matches any file ending in the source name, so "xReport.xls" is matched
			// by "Report.xls".
			FileInfo[] files = destDir.GetFiles( "*" + aFileNameExtension );
			ArrayList purgePath = new ArrayList( files.Length );
			foreach( FileInfo fileInfo in files )
			{
				if( IsFileNameValidBackupFile( fileInfo.Name ) )
				{
					purgePath.Add( fileInfo.Name );
				}
			}

			// If there are any passing files, validate the date in the file name
			if( 0 < purgePath.Count )
			{
				DoPurgeOldBackupFiles( purgePath, aDestinationDirectory, aDaysToKeepBackupFiles );
			}
		}

		private static bool IsFileNameValidBackupFile( string aShortFileName )
		{
			string aFileNamePrefix = Path.GetFileNameWithoutExtension( aShortFileName );
			if( aFileNamePrefix.Length >= BACKUP_DATETIME_LENGTH )
			{
				// Validate the date is all numbers (cheat and dont try to parse the Str->DateTime, just compare)
				string aFileTimestamp = aFileNamePrefix.Substring( 0, BACKUP_DATETIME_LENGTH );
				foreach( char digit in aFileTimestamp )
				{
					if( !Char.IsDigit( digit ) && digit != '-' )
					{
						return false;
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Go through the file list and see if each file needs to be deleted.
		/// </summary>
		private static void DoPurgeOldBackupFiles( ArrayList aFileList, string aDestinationDirectory, int aDaysToKeepBackupFiles )
		{
			foreach( string aFileName in aFileList )
			{
				DateTime aFileDate = ConvertFileNameToDate( aFileName );
				// With 90 days, a backup dated 1 Jan is deleted from 1 Apr onward, once its date
				// plus 90 days falls before today.
				if( aFileDate.Add( TimeSpan.FromDays( aDaysToKeepBackupFiles ) ) < DateTime.Today )
				{
					File.Delete( aDestinationDirectory + @"\" + aFileName );
				}
			}
		}

		/// <summary>
		/// Cut off the yyyy-mm-dd string to grab the date.
		/// </summary>
		private static DateTime ConvertFileNameToDate( string aShortFileName )
		{
			string aFileDate = aShortFileName.Substring( 0, BACKUP_DATETIME_LENGTH );
			return DateTime.Parse( aFileDate );
		}
	}
}
