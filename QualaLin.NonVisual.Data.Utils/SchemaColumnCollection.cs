/*
 * Lists one table's columns, loaded once in the constructor from the INFORMATION_SCHEMA.COLUMNS
 * view of the table's database through the server's GetSchemaObjects. A string indexer looks up a
 * column by name, ignoring case.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// Represents the collection of columns for a given SchemaTable.
    /// </summary>
    public sealed class SchemaColumnCollection : List<SchemaColumn>
    {
        private SchemaTable _table;

        public SchemaTable Table
        {
            get { return _table; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SchemaColumnCollection"/> class.
        /// </summary>
        /// <param name="aTable">A table.</param>
        internal SchemaColumnCollection(SchemaTable aTable)
        {
            _table = aTable;

            // A null name becomes empty. The database name doubles ] for its brackets, and the
            // table name doubles ' for its quoted literal, so O'Hare becomes 'O''Hare'.
            DataTable columns = _table.Database.Server.GetSchemaObjects(
                string.Format(@"SELECT * FROM [{0}].INFORMATION_SCHEMA.COLUMNS 
                                                                                  WHERE TABLE_NAME = '{1}'", (Table.Database.Name ?? string.Empty).Replace("]", "]]"), (Table.Name ?? string.Empty).Replace("'", "''")));

            // A null result leaves the collection empty.
            if (columns != null)
            {
                foreach (DataRow row in columns.Rows)
                {
                    Add(new SchemaColumn(this, Convert.ToString(row["COLUMN_NAME"]), Convert.ToInt32(row["ORDINAL_POSITION"])));
                }
            }
        }

        public SchemaColumn this[string aColumnName]
        {
            // Returns the first case-insensitive match, or null when none matches.
            get { return this.Find(delegate(SchemaColumn aColumn) { return (string.Compare(aColumn.Name, aColumnName, true) == 0); }); }
        }
    }
}
