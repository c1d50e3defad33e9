/*
 * Enumerations for table comparison, index maintenance and database kinds. RowComparisonStatus
 * uses the same power-of-two values as the RowComparisonStatusFilter flags, so a status can be
 * tested against a filter with a bitwise AND: AnyTypeOfDifference is 7 and All is 15.
 */
using System;

namespace QualaLin.NonVisual.Data.Utils
{
	public enum TableCompareVersion
	{
		Version1,
		Version2
	}

	public enum RowComparisonStatus
	{
		InVersion1Only = 1,
		InVersion2Only = 2,
		InBothVersionsButDifferent = 4,
		InBothVersionsAndIdentical = 8,
	}

	[Flags]
	public enum RowComparisonStatusFilter
	{
		InVersion1Only = 1,
		InVersion2Only = 2,
		InBothVersionsButDifferent = 4,
		InBothVersionsAndIdentical = 8,
		AnyTypeOfDifference = InVersion1Only | InVersion2Only | InBothVersionsButDifferent,
		All = InVersion1Only | InVersion2Only | InBothVersionsButDifferent | InBothVersionsAndIdentical
	}


	public enum IndexMaintenanceOption
	{
		Reorganize,
		Rebuild,
	}

   public enum DatabaseType
   {
      SystemMaster,
      SystemModel,
      SystemMsdb,
      SystemTempDb,
      ApplicationRegistration,
      ApplicationDatabase,
   }
}
