using System;
using System.Collections.Generic;

namespace QualaLin.NonVisual.Data.Utils
{
	/// <summary>
	/// A collection of Views in a <see cref="SchemaDatabase"/>.  This class cannot be inherited.
	/// </summary>
    public sealed class SchemaViewCollection : List<SchemaView>
    {
        #region Public Properties -----------------------------------------------
		/// <summary>
		/// Retrieves the <see cref="SchemaDatabase"/> that the <see cref="SchemaViewCollection"/> object
		/// exists within.
		/// </summary>
        public SchemaDatabase Database { get { return _database; } }
		#endregion
		
		#region Member Fields ---------------------------------------------------
		/// <summary>
		/// Set first, because building the query needs Database.Name and Database.Server.
		/// </summary>
		private SchemaDatabase _database; 
		#endregion
		
		/// <summary>
		/// Internal constructor; As <see cref="SchemaViewCollection"/> objects are never instances themselves.
		/// </summary>
		/// <param name="aDatabase">The <see cref="SchemaDatabase"/> that contains this collection of <see cref="SchemaView"/>s.</param>
        internal SchemaViewCollection(SchemaDatabase aDatabase)
        {
            // Views are loaded once here, from INFORMATION_SCHEMA.TABLES rows whose TABLE_TYPE is
            // VIEW, sorted by name.
            _database                                       = aDatabase;
            //-----------------------------------------------------------------------
            string lCommandText                             = 
                String.Format(@"SELECT * FROM [{0}].INFORMATION_SCHEMA.TABLES 
                                                                           WHERE TABLE_TYPE = 'VIEW'
                                                                             AND TABLE_CATALOG <> '{1}'
                                                                           ORDER BY TABLE_NAME", Database.Name, "tempdb");
            //-----------------------------------------------------------------------
            System.Data.DataTable lTables                     = Database.Server.GetSchemaObjects(lCommandText);
            // A null result leaves the collection empty.
            if (lTables != null)
            {
                foreach (System.Data.DataRow lTable in lTables.Rows)
                    this.Add(new SchemaView(this, Convert.ToString(lTable["TABLE_NAME"])));
            }
        }

        /// <summary>
        /// Retrieves the <see cref="SchemaView"/> object with the given name. If it
        /// does not exist <c>null</c> is returned.
        /// </summary>
        /// <param name="aViewName">The name of the object to retrieve.</param>
        /// <returns>The <see cref="SchemaView"/> object with the given name.</returns>
        public SchemaView this[string aViewName]
        {
            // Case-insensitive lookup that returns the first match, or null when none matches.
            get { return this.Find(delegate(SchemaView aView)
                                   { return String.Compare(aView.Name, aViewName, true) == 0; }); }
        }
    }
}
