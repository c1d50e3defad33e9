using System;
using System.Collections.Generic;
using System.Data;

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// Strongly-typed collection of SchemaDatabase objects. Constructing
    /// this collection builds table schemas for database tables found on 
    /// the server provided.
    /// </summary>
    public sealed class SchemaDatabaseCollection : List<SchemaDatabase>
    {
        /// <summary>
        /// Set once in the constructor. The database and table schema objects below reach the
        /// server through this back-reference.
        /// </summary>
        private SchemaServer _server;

        /// <summary>
        /// Property Server gets the server that these tables belong to.
        /// </summary>
        public SchemaServer Server
        {
            get { return _server; }
        }


        /// <summary>
        /// Constructor initializes the instance and populates information for 
        /// the database schema based upon the server instance provided.
        /// </summary>
        /// <param name="aServer">Server instance this collection of databases belongs to</param>
        internal SchemaDatabaseCollection(SchemaServer aServer)
        {
            _server = aServer;

            // sp_databases lists only the databases the current login can access, so a database
            // that exists on the server can still be missing here.
            DataTable dataTable = _server.GetSchemaObjects("EXEC sp_databases");

            // If there any results...
            if (dataTable != null)
            {
                // A null result leaves the collection empty instead of throwing. Databases are
                // added in the order the procedure returns them.
                foreach (DataRow row in dataTable.Rows) this.Add(new SchemaDatabase(this, Convert.ToString(row["DATABASE_NAME"])));
            }
        }


        /// <summary>
        /// Property (Default) gets the requested database out of the schema collection provided.
        /// </summary>
        /// <param name="aDatabaseName">The name of the database to find in this collection.</param>
        /// <returns>A reference to the requested database (if it exists in this collection).</returns>
        public SchemaDatabase this[string aDatabaseName]
        {
            // The lookup ignores case and returns null when no database matches. Callers rely on
            // that null to mean "does not exist".
            get { return Find(delegate(SchemaDatabase aDatabase) { return (String.Compare(aDatabase.Name, aDatabaseName, true) == 0); }); }
        }
    }
}
