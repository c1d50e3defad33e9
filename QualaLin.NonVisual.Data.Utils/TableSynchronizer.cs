/*
 * Applies the differences from a row comparison to one of the two compared tables so that it
 * matches the other, or hands each difference to a caller's delegate instead. Both public
 * overloads lead into one private method. The first overload edits the target table directly; the
 * second only fires the delegate for each differing row. The target table is the side that
 * aTargetVersion names, and each row status is read relative to that side.
 */
using System;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// Provides a convenient utility class for applying synchronization rules to make
    /// one table the same as another. The class works directly with data tables so you can 
    /// use it for both datasets and non-datasets. 
    /// </summary>
    public static class TableSynchronizer
    {
        /// <summary>
        /// Synchronizes two tables based on the comparison results presented. Based on the 
        /// synchronization rules described in SynchronizationRule.
        /// </summary>
        public static System.Data.DataTable Synchronize(
                RowComparisonResults            aResults, 
                TableCompareVersion             aTargetVersion)
            { return Synchronize(aResults, aTargetVersion, TableSynchronizationMode.SynchronizeTables, null); }

        /// <summary>
        /// In delegate mode the target table is not edited here. The delegate gets the other
        /// version's row, the target's row and the action, and the target table is still returned.
        /// </summary>
        public static System.Data.DataTable Synchronize(
                RowComparisonResults            aResults, 
                TableCompareVersion             aTargetVersion, 
                RowSynchronize                  aRowSynchronizeDelegate)
            { return Synchronize(aResults, aTargetVersion, TableSynchronizationMode.FireRowSynchronizeEvent, aRowSynchronizeDelegate); }

        /// <summary>
        /// Returns null when there are no differences. Otherwise returns the target table: the
        /// first table when the target is Version1, else the second.
        /// </summary>
        private static System.Data.DataTable Synchronize(
                RowComparisonResults                aResults, 
                TableCompareVersion                 aTargetVersion, 
                TableSynchronizationMode            aSynchronizationMode,  
                RowSynchronize                      aRowSynchronizeDelegate)
        {
            //---------------------------------------------------------------------------
            if (!aResults.IsDifferencesExist) 
                return null; 
            //---------------------------------------------------------------------------
            if (aSynchronizationMode == TableSynchronizationMode.FireRowSynchronizeEvent && 
                aRowSynchronizeDelegate == null)
                throw new ApplicationException("You must supply a RowSynchronize delegate if you have requested the event to be fired.");
            //---------------------------------------------------------------------------
            System.Data.DataTable lTargetTable          = 
                (aTargetVersion == TableCompareVersion.Version1) ? 
                    aResults.TableCompareInfo1.Table : aResults.TableCompareInfo2.Table;
            //---------------------------------------------------------------------------
            RowComparisonStatus lStatusForNewRowsInOtherVersion = 
                (aTargetVersion == TableCompareVersion.Version1) ? 
                    RowComparisonStatus.InVersion2Only : RowComparisonStatus.InVersion1Only;
            // The statuses mirror each other by target. With target Version1, InVersion2Only means
            // add and InVersion1Only means delete; with target Version2 the two swap.
            RowComparisonStatus lStatusForDeletedRowsInOtherVersion = 
                (aTargetVersion == TableCompareVersion.Version1) ? 
                    RowComparisonStatus.InVersion1Only : RowComparisonStatus.InVersion2Only;
            RowComparisonStatus lStatusForDifferentRowsInBothVersions   = 
               RowComparisonStatus.InBothVersionsButDifferent;
            //------------------------------------------------------------------------
            if (aSynchronizationMode == TableSynchronizationMode.SynchronizeTables)
                lTargetTable.BeginLoadData();
            // BeginLoadData, called just above in direct mode only, turns off notifications, index
            // upkeep and constraints while rows change. The finally block turns them back on even
            // if a row fails, and EndLoadData can throw there if the loaded data breaks a
            // constraint.
            try
            {
                //--------------------------------------------------------------------
                foreach(RowComparisonResult lResult in 
                    aResults.GetResultsByStatus(RowComparisonStatusFilter.AnyTypeOfDifference))
                {
                    // Each result carries both rows; these two lines pick the target side's row
                    // and the other side's row.
                    System.Data.DataRow lThisTargetVersionDataRow = 
                        (aTargetVersion == TableCompareVersion.Version1) ? lResult.RowVersion1 : lResult.RowVersion2;
                    System.Data.DataRow lOtherVersionDataRow = 
                        (aTargetVersion == TableCompareVersion.Version1) ? lResult.RowVersion2 : lResult.RowVersion1;
                    // The action comes from the status alone: anything that is neither new in the
                    // other version nor different in both becomes Delete. For example, target
                    // Version2 with status InVersion1Only gives Add.
                    RowSynchronizationAction lRowSynchronizationAction =
                        (lResult.Status == lStatusForNewRowsInOtherVersion) ? 
                            RowSynchronizationAction.Add : 
                                ((lResult.Status == lStatusForDifferentRowsInBothVersions) ? RowSynchronizationAction.Update : 
                                    RowSynchronizationAction.Delete); 
                    //------------------------------------------------------------------
                    if (aSynchronizationMode == TableSynchronizationMode.SynchronizeTables)
                    {
                        // One branch runs per status. Delete only marks the target row Deleted, so
                        // it stays in the table until AcceptChanges runs, unless the row was
                        // itself newly added.
                        if (lResult.Status == lStatusForNewRowsInOtherVersion)
                        {
                            // The new row takes the target's schema from NewRow and is filled from
                            // the other version's row; Rows.Add gives it the Added state.
                            System.Data.DataRow lNewRow         = lTargetTable.NewRow();
                            QualaLin.NonVisual.Support.Utils.CopyDataRowContent(lOtherVersionDataRow, lNewRow);
                            lTargetTable.Rows.Add(lNewRow);
                        }
                        else if (lResult.Status == lStatusForDeletedRowsInOtherVersion)
                            lThisTargetVersionDataRow.Delete();
                        else if (lResult.Status == lStatusForDifferentRowsInBothVersions)
                            QualaLin.NonVisual.Support.Utils.CopyDataRowContent(lOtherVersionDataRow, lThisTargetVersionDataRow);
                    }
                    else
                        aRowSynchronizeDelegate.Invoke(lOtherVersionDataRow, lThisTargetVersionDataRow, lRowSynchronizationAction);
                }
                //--------------------------------------------------------------------
            }
            finally
            {
                if (aSynchronizationMode == TableSynchronizationMode.SynchronizeTables)
                    lTargetTable.EndLoadData();
            }
            //------------------------------------------------------------------------
            return lTargetTable;
        }

    }
}
