/*
 * Wraps one side of a table comparison: the DataTable, which version it is, and the key columns
 * used to match its rows against the other side. The key columns come either from field names
 * given by the caller or from the table's own PrimaryKey, and construction fails if that yields
 * none. The internal helpers give the comparison a key-sorted view, a row's key values, the
 * non-key columns to compare, and a check that both sides' keys line up by count and type.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace QualaLin.NonVisual.Data.Utils
{
    public class TableCompareInfo
    {
        #region Public Fields -----------------------------------------------------------

        private TableCompareVersion         _version;
        private DataTable                   _table;
        private object[]                    _primaryKeyColumnValues;
        private DataColumn[]                _primaryKeyColumns;

        #endregion

        #region Public Properties -------------------------------------------------------

        public DataTable Table { get { return _table; } }

        public TableCompareVersion Version { get { return _version; } }

        public DataColumn[] PrimaryKeyColumns { get { return _primaryKeyColumns; } }

        #endregion

        #region Constructors ------------------------------------------------------------

        public TableCompareInfo(DataTable aTable, TableCompareVersion aVersion, string[] aPrimaryKeyFields)
        {
            _table                  = aTable;
            _version                = aVersion;
            // A null name array falls back to the table's declared key. An empty array yields a
            // zero-length key, which is rejected below. _version is assigned first so that lookup
            // errors can name the side.
            _primaryKeyColumns      = 
                (aPrimaryKeyFields == null) ? aTable.PrimaryKey : GetPrimaryKeyColumnsFromFieldNames(aPrimaryKeyFields);
            if ((_primaryKeyColumns == null) || (_primaryKeyColumns.Length == 0))
                throw new ApplicationException("At least 1 Primary key column is required for comparing tables."); 
            // This array is allocated once here and reused by every call to
            // GetPrimaryKeyColumnValues.
            _primaryKeyColumnValues = new object[_primaryKeyColumns.Length];
        }

        public TableCompareInfo(DataTable aTable, TableCompareVersion aVersion) : this(aTable, aVersion, null)
            {}

        #endregion

        #region Private Methods ---------------------------------------------------------

        private DataColumn[] GetPrimaryKeyColumnsFromFieldNames(string[] aPrimaryKeyFieldNames)
        {
            // Name order is kept, so {"Id","Code"} gives Id then Code as key columns. An unknown
            // name makes the column indexer return null, which ends in the exception below.
            DataColumn[] lPrimaryKeyColumns               = new DataColumn[aPrimaryKeyFieldNames.Length];
            for (int i = 0; i < lPrimaryKeyColumns.Length; i++)
            {
                DataColumn lPrimaryKeyColumn              = _table.Columns[aPrimaryKeyFieldNames[i]];
                if (lPrimaryKeyColumn != null)
                    lPrimaryKeyColumns[i]                 = lPrimaryKeyColumn;
                else
                    throw new ApplicationException(String.Format("Could not locate {0} in {1} table.", 
                        aPrimaryKeyFieldNames[i], _version)); 
            }
            return lPrimaryKeyColumns; 
        }

        internal List<DataColumn> GetNonPrimaryKeyColumns()
        {
            List<DataColumn> lColumnsCollection           = new List<DataColumn>();
            // Columns are compared by reference against the key columns, so only this table's own
            // column objects are excluded.
            foreach (DataColumn lColum in Table.Columns)
                if (!IsPrimaryKeyColumn(lColum))
                    lColumnsCollection.Add(lColum);
            return lColumnsCollection; 
        }

        private bool IsPrimaryKeyColumn(DataColumn aColumn)
        {
            foreach(DataColumn lPrimaryKeyColumn in PrimaryKeyColumns)
                if (lPrimaryKeyColumn == aColumn)
                    return true; 
            return false; 
        }

        #endregion

        #region Internal Methods --------------------------------------------------------
      
        /// <summary>
        /// Every call returns the same shared array, overwritten in place. A caller that keeps the
        /// result for one row sees it change on the next call, so it must copy the array first.
        /// </summary>
        internal object[] GetPrimaryKeyColumnValues(DataRow aDataRow)
        {
            for (int i = 0; i < _primaryKeyColumnValues.Length; i++)
                _primaryKeyColumnValues[i]                = aDataRow[PrimaryKeyColumns[i]];
            return _primaryKeyColumnValues; 
        }

        internal DataView GetDataViewSortedByPrimaryKeys()
        {
            // Joins the key column names in key order, so Id and Code give "Id, Code" as the sort
            // string.
            string lSortColumns                           = String.Empty;
            foreach(DataColumn lPrimaryKeyColumn in PrimaryKeyColumns)
                lSortColumns                              += 
                    (lSortColumns != String.Empty) ? ", " + lPrimaryKeyColumn.ColumnName : lPrimaryKeyColumn.ColumnName; 
            // The view has no row filter. CurrentRows includes added and modified rows and leaves
            // out deleted ones.
            return new DataView(Table, null, lSortColumns, DataViewRowState.CurrentRows); 
        }

        /// <summary>
        /// Matching is positional: key column i here must have the same data type as key column i
        /// on the other side, while names may differ. A count mismatch is reported before any type
        /// is checked.
        /// </summary>
        internal void EnsurePrimaryKeysMatchWith(TableCompareInfo aTableInfoToCompareWith)
        {
            if (PrimaryKeyColumns.Length != aTableInfoToCompareWith.PrimaryKeyColumns.Length)
                throw new ApplicationException(String.Format("Primary keys not identical. Table {0} has {1} columns and Table {2} has {3} columns.", 
                    Version, PrimaryKeyColumns.Length, aTableInfoToCompareWith.Version, aTableInfoToCompareWith.PrimaryKeyColumns.Length)); 
            for (int i = 0; i < PrimaryKeyColumns.Length; i++)
                if (PrimaryKeyColumns[i].DataType != aTableInfoToCompareWith.PrimaryKeyColumns[i].DataType)
                    throw new ApplicationException(String.Format(
                        "Primary keys not identical. Column {0} in Table {1} is of type {2} and Column {3} in Table {4} is of type {5}", 
                        PrimaryKeyColumns[i].ColumnName, Version, PrimaryKeyColumns[i].DataType.Name, 
                        aTableInfoToCompareWith.PrimaryKeyColumns[i].ColumnName, aTableInfoToCompareWith.Version, 
                        aTableInfoToCompareWith.PrimaryKeyColumns[i].DataType.Name)); 
        }
        #endregion
    }
}
