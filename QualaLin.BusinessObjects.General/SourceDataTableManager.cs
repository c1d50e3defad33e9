/*
 * Manager for source data tables, backed by SourceDataTableService, with a static shortcut to the
 * table of all of them.
 */
using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    public class SourceDataTableManager : EntityManager
    {

        protected override Type EntityServiceType
        {
            get { return typeof(SourceDataTableService); }
        }

        public SourceDataTableManager(EntitySession aEntitySession)
            : base(aEntitySession)
        {
        }

        /// <summary>
        /// Builds a manager on the given session for this one call and returns the data table from
        /// its GetAll.
        /// </summary>
        public static DataTable SourceDataTableTable(EntitySession aEntitySession)
        {
            SourceDataTableManager sourceDataTableManager = new SourceDataTableManager(aEntitySession);

            return sourceDataTableManager.GetAll().DataTable;
       }


    }
}
