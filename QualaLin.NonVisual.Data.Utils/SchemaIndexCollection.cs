using System;
using System.Collections.Generic;
using System.Data;

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// Strongly-typed collection of SchemaIndex objects. Constructing
    /// this collection builds indexes for database tables found on 
    /// the server provided.
    /// </summary>
    public sealed class SchemaIndexCollection : List<SchemaIndex>
    {
        /// <summary>
        /// Set once in the constructor. The SQL below uses the parent table's database and server.
        /// </summary>
        private SchemaTable _table;

        /// <summary>
        /// Property Table gets the table that these indexes belong to.
        /// </summary>
        public SchemaTable Table
        {
            get { return _table; }
        }


        /// <summary>
        /// Constructor initializes the instance and populates information for 
        /// the database schema based upon the table instance provided.
        /// </summary>
        /// <param name="aTable">Table instance this collection of indexes belongs to</param>
        internal SchemaIndexCollection(SchemaTable aTable)
        {
            _table = aTable;

            // USE switches to the table's database for this batch. The table name is escaped
            // twice: "]" is doubled for the bracketed identifier, and "'" is doubled for the
            // string literal passed to sp_helpindex.
            DataTable dataTable = _table.Database.Server.GetSchemaObjects(string.Format(@"USE [{0}];
                                                                                  EXEC sp_helpindex '[{1}]'", EscapeName(Table.Database.Name), EscapeName(Table.Name).Replace("'", "''")));

            // If there any results...
            if (dataTable != null)
            {
                // Each row of sp_helpindex gives one index, with its name, description and key
                // list as text. A table with no indexes leaves the collection empty.
                foreach (DataRow row in dataTable.Rows) Add(new SchemaIndex(this, Convert.ToString(row["INDEX_NAME"]), Convert.ToString(row["INDEX_DESCRIPTION"]), Convert.ToString(row["INDEX_KEYS"])));
            }
        }


        /// <summary>
        /// Property (Default) gets the requested index out of the schema collection provided.
        /// </summary>
        /// <param name="aIndexName">The name of the index to find in this collection.</param>
        /// <returns>A reference to the requested index (if it exists in this collection).</returns>
        public SchemaIndex this[string aIndexName]
        {
            // The lookup ignores case and returns null when no index has that name.
            get { return Find(delegate(SchemaIndex aIndex) { return (String.Compare(aIndex.Name, aIndexName, true) == 0); }); }
        }


        /// <summary>
        /// Escapes closing brackets so the name can be placed inside a bracketed identifier.
        /// </summary>
        /// <param name="aName">The name to escape.</param>
        /// <returns>The escaped name.</returns>
        private static string EscapeName(string aName)
        {
            // A null name becomes empty instead of throwing.
            return (aName ?? string.Empty).Replace("]", "]]");
        }
    }
}
