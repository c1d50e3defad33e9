using System;
using System.Collections.Generic;
using System.Data;

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// Strongly-typed collection of SchemaTable objects. Constructing
    /// this collection builds table schemas for database tables found on 
    /// the server provided.
    /// </summary>
    public sealed class SchemaTableCollection : List<SchemaTable>
    {
        /// <summary>
        /// Set once in the constructor. The query below runs against the parent server.
        /// </summary>
        private SchemaDatabase _database;

        /// <summary>
        /// Property Database gets the database that these tables belong to.
        /// </summary>
        public SchemaDatabase Database
        {
            get { return _database; }
        }


        /// <summary>
        /// Constructor initializes the instance and populates information for 
        /// the database schema based upon the database instance provided.
        /// </summary>
        /// <param name="aDatabase">Database instance this collection of tables belongs to</param>
        internal SchemaTableCollection(SchemaDatabase aDatabase)
        {
            _database = aDatabase;

            // Only base tables are listed. The diagram tables dtproperties and sysdiagrams are
            // left out, and so are tables whose catalog is tempdb. Results come back sorted by
            // name.
            DataTable dataTable = _database.Server.GetSchemaObjects(string.Format(@"SELECT * FROM [{0}].INFORMATION_SCHEMA.TABLES 
                                                                           WHERE TABLE_TYPE = 'BASE TABLE' 
                                                                             AND TABLE_NAME NOT IN ('dtproperties', 'sysdiagrams')
                                                                             AND TABLE_CATALOG <> '{1}'
                                                                           ORDER BY TABLE_NAME", EscapeName(Database.Name), "tempdb"));

            // If there any results...
            if (dataTable != null)
            {
                // Only the table name is kept, not the schema, so tables with the same name in
                // different schemas become separate entries.
                foreach (DataRow row in dataTable.Rows) Add(new SchemaTable(this, Convert.ToString(row["TABLE_NAME"])));
            }
        }


        /// <summary>
        /// Property (Default) gets the requested table out of the schema collection provided.
        /// </summary>
        /// <param name="aTableName">The name of the table to find in this collection.</param>
        /// <returns>A reference to the requested table (if it exists in this collection).</returns>
        public SchemaTable this[string aTableName]
        {
            // The lookup ignores case and returns the first match, or null when there is none.
            get { return Find(delegate(SchemaTable aTable) { return (String.Compare(aTable.Name, aTableName, true) == 0); }); }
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
