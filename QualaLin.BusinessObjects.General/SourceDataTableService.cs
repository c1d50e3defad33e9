/*
 * Maps source data tables to their own table and loads them into SourceDataTableSet. It leaves
 * ForeignKeyFieldNames to the base class, while the row service links rows here through
 * SourceDataTableId.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Service for source data tables.
    /// </summary>
    public class SourceDataTableService : EntityServiceSql
    {
        public SourceDataTableService(EntityManager aEntityManager)
            : base(aEntityManager)
        {
        }

        public override Type EntitySetType
        {
            get { return typeof(SourceDataTableSet); }
        }

        public override string ServiceTableName
        {
            get { return "[QualaLin.Documents.SourceDataTable]"; }
        }
    }
}
