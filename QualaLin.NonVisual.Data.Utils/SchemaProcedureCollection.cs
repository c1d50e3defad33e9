using System;
using System.Collections.Generic;
using System.Data;

namespace QualaLin.NonVisual.Data.Utils
{ 
	/// <summary>
	/// A collection of procedures in a <see cref="SchemaDatabase"/>.  This class cannot be inherited.
	/// </summary>
    public sealed class SchemaProcedureCollection : List<SchemaProcedure>
    {
		/// <summary>
		/// Retrieves the <see cref="SchemaDatabase"/> that the <see cref="SchemaProcedureCollection"/> object
		/// exists within.
		/// </summary>
		public SchemaDatabase Database { get { return _database; } }
		
		#region Member Fields ---------------------------------------------------
		/// <summary>
		/// Set before the query is built, because the query reads Database.Name and Database.Server
		/// through this field.
		/// </summary>
		private SchemaDatabase _database; 

		#endregion

		/// <summary>
		/// Internal constructor; As <see cref="SchemaProcedureCollection"/> objects are never directly instantiated.
		/// </summary>
		/// <param name="aDatabase">The <see cref="SchemaDatabase"/> that contains this collection of <see cref="SchemaProcedureCollection"/>.</param>
        internal SchemaProcedureCollection(SchemaDatabase aDatabase)
        {
            // The whole list is loaded in the constructor, so procedures created later are not
            // seen by this collection.
            _database                                       = aDatabase;
            //-----------------------------------------------------------------------
            string lCommandText                             = 
                String.Format(@"SELECT * FROM [{0}].INFORMATION_SCHEMA.ROUTINES 
                                                                               WHERE ROUTINE_TYPE = 'PROCEDURE'
                                                                                 AND ROUTINE_CATALOG <> '{1}'
                                                                               ORDER BY ROUTINE_NAME", Database.Name, "tempdb");
            //-----------------------------------------------------------------------
            DataTable lRoutines                             = Database.Server.GetSchemaObjects(lCommandText);
            // A null result from GetSchemaObjects leaves the collection empty instead of throwing.
            if (lRoutines != null)
            {
                // Each procedure is named from SPECIFIC_NAME and sorted by ROUTINE_NAME.
                foreach (DataRow lRoutine in lRoutines.Rows)
                    this.Add(new SchemaProcedure(this, Convert.ToString(lRoutine["SPECIFIC_NAME"])));
            }
        }

        /// <summary>
        /// Retrieves he <see cref="SchemaProcedure"/> object with the given name. If it does not exist
        /// <c>null</c> is returned. 
        /// </summary>
        /// <param name="aProcedureName">The name of the object to retrieve.</param>
        /// <returns>The <see cref="SchemaProcedure"/> object with the given name.</returns>
        public SchemaProcedure this[string aProcedureName]
        {
            // Case-insensitive lookup that returns the first match, or null when none matches.
            get { return this.Find(delegate(SchemaProcedure aProcedure)
                                   { return String.Compare(aProcedure.Name, aProcedureName, true) == 0; }); }
        }
    }
}
