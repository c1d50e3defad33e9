using System;
using System.Data;


namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// TableComparison contains static methods associated with comparing data from two tables.
    /// </summary>
    public static class TableComparison
    {
        /// <summary>
        /// This method compares data in two DataTables.
        /// </summary>
        /// <param name="aTable1">First DataTable holding data to compare.</param>
        /// <param name="aTable2">Second DataTable holding data to compare.</param>
        /// <returns>An object containing the results the comparison.</returns>
        public static RowComparisonResults Compare(DataTable aTable1, DataTable aTable2)
        {
            // Create TableCompareInfo objects from the DataTable objects.
            TableCompareInfo tableCompareInfo1 = new TableCompareInfo(aTable1, TableCompareVersion.Version1);
            // Both wrappers are tagged with their version, so version 1 is always the first
            // argument and version 2 the second.
            TableCompareInfo tableCompareInfo2 = new TableCompareInfo(aTable2, TableCompareVersion.Version2);

            // Infer rules from the content in the DataTables.
            ComparisonRules inferredRules = ComparisonRules.InferRulesFromDataTables(tableCompareInfo1, tableCompareInfo2);

            // With no rules supplied, the rules are inferred from the two tables themselves before
            // comparing.
            return Compare(tableCompareInfo1, tableCompareInfo2, inferredRules);
        }


        /// <summary>
        /// This method compares data in two DataTables.
        /// </summary>
        /// <param name="aTable1">First DataTable holding data to compare.</param>
        /// <param name="aTable2">Second DataTable holding data to compare.</param>
        /// <param name="aComparisonRules">Rule(s) governing the comparison.</param>
        /// <returns>An object containing the results the comparison.</returns>
        public static RowComparisonResults Compare(DataTable aTable1, DataTable aTable2, ComparisonRules aComparisonRules)
        {
            // Create TableCompareInfo objects from the DataTable objects.
            TableCompareInfo tableCompareInfo1 = new TableCompareInfo(aTable1, TableCompareVersion.Version1);
            TableCompareInfo tableCompareInfo2 = new TableCompareInfo(aTable2, TableCompareVersion.Version2);

            // Passing null rules is allowed here. The core overload substitutes a default
            // ComparisonRules instance.
            return Compare(tableCompareInfo1, tableCompareInfo2, aComparisonRules);
        }


        /// <summary>
        /// This method compares data in two TableCompareInfos.
        /// </summary>
        /// <param name="aTableCompareInfo1">First TableCompareInfo holding data to compare.</param>
        /// <param name="aTableCompareInfo2">Second TableCompareInfo holding data to compare.</param>
        /// <returns>An object containing the results the comparison.</returns>
        public static RowComparisonResults Compare(TableCompareInfo aTableCompareInfo1, TableCompareInfo aTableCompareInfo2)
        {
            // Infer rules from the content in the DataTables.
            ComparisonRules inferredRules = ComparisonRules.InferRulesFromDataTables(aTableCompareInfo1, aTableCompareInfo2);
            
            // Same as the DataTable overload, but for callers that already hold TableCompareInfo
            // objects.
            return Compare(aTableCompareInfo1, aTableCompareInfo2, inferredRules);
        }


        /// <summary>
        /// This method compares data in two TableCompareInfos.
        /// </summary>
        /// <param name="aTableCompareInfo1">First TableCompareInfo holding data to compare.</param>
        /// <param name="aTableCompareInfo2">Second TableCompareInfo holding data to compare.</param>
        /// <param name="aComparisonRules">Rule(s) governing the comparison.</param>
        /// <returns>An object containing the results the comparison.</returns>
        public static RowComparisonResults Compare(TableCompareInfo aTableCompareInfo1, TableCompareInfo aTableCompareInfo2, ComparisonRules aComparisonRules)
        {
            // If rules are not supplied, create a vanilla instance to use.
            ComparisonRules rules = (aComparisonRules == null) ? new ComparisonRules() : aComparisonRules;

            // Instance a ComparisonResults object to return
            RowComparisonResults results = new RowComparisonResults(aTableCompareInfo1, aTableCompareInfo2);

            // Ensure the primary keys are the same on the tables.
            aTableCompareInfo1.EnsurePrimaryKeysMatchWith(aTableCompareInfo2);

            // Create DataViews over the data sorted by the DataTable's primary keys.
            DataView dataView1 = aTableCompareInfo1.GetDataViewSortedByPrimaryKeys();
            // Find on these views needs them sorted by the primary key columns, in the same order
            // that GetPrimaryKeyColumnValues returns the values.
            DataView dataView2 = aTableCompareInfo2.GetDataViewSortedByPrimaryKeys();

            // Reused in both loops. In the second loop it holds an index into the version 1 view,
            // despite its name.
            int versionIndexV2;     // Where a row is in the V2 data view.
            DataRow rowV2;          // Row from the V2 data view that corresponds by primary key(s) to row in V1.

            // Run through the Version 1 data table
            foreach (DataRow rowV1 in aTableCompareInfo1.Table.Rows)
            {
                // Look for the primary key of the row from version 1 in the data view of the Version 2 data.
                versionIndexV2 = dataView2.Find(aTableCompareInfo1.GetPrimaryKeyColumnValues(rowV1));

                // If the index wasn't found in Version 2 data, then the row in this table is unique in Version 1.
                if (versionIndexV2 == -1)
                {
                    // Record the rows
                    results.Add(new RowComparisonResult(rowV1, null, RowComparisonStatus.InVersion1Only));
                }
                else
                {
                    // The index was found in Version 2 get the matching row and pull the data out of it.
                    rowV2 = dataView2[versionIndexV2].Row;

                    // Record the rows and the difference per the comparison rules
                    results.Add(new RowComparisonResult(rowV1, rowV2, (rules.IsRowsEqual(rowV1, rowV2)) ? RowComparisonStatus.InBothVersionsAndIdentical : RowComparisonStatus.InBothVersionsButDifferent));
                }
            }

            // Run through the Version 2 data table
            foreach (object row in aTableCompareInfo2.Table.Rows)
            {
                // The loop variable is object, so each item is cast back to DataRow here.
                rowV2 = (DataRow)row;

                // The second pass only records rows that exist solely in version 2. Rows found in
                // both tables were already recorded by the first pass, so matched pairs never
                // appear twice in the results.
                versionIndexV2 = dataView1.Find(aTableCompareInfo2.GetPrimaryKeyColumnValues(rowV2));

                // If the index wasn't found in Version 1 data, then the row in this table is unique in Version 2.
                if (versionIndexV2 == -1)
                {
                    // Record the rows.
                    results.Add(new RowComparisonResult(null, rowV2, RowComparisonStatus.InVersion2Only));
                }
            }

            // Results come in this order: every version 1 row, in table order and not key order,
            // followed by the rows that exist only in version 2.
            return results;
        }
    }
}
