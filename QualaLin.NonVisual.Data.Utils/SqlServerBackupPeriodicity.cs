/*
 * Enumerations that choose when a backup runs relative to business hours and how a database shrink
 * treats the space it frees.
 */
using System.Data.SqlClient;
using QualaLin.NonVisual.Data.Utils;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
   public enum SqlServerBackupPeriodicity
   {
      DuringBusinessHours,
      AfterBusinessHours,
   }

	public enum ShrinkDatabaseOptions
	{
		RetainFreedSpaceInDatabaseFile,
		ReturnFreedSpaceToOperatingSystem,
		All
	}
}
