/*
 * Maps metadata table entities to the [QualaLin.Metadata.Table] table and MetadataTableSet, and
 * names DatabaseId as the foreign key that ties each row to its parent metadata database.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Service for metadata tables, which are children of a metadata database.
    /// </summary>
    public class MetadataTableService : EntityServiceSql
    {
        public MetadataTableService(EntityManager aEntityManager)
            : base(aEntityManager)
        {
        }

        public override Type EntitySetType
        {
            get { return typeof(MetadataTableSet); }
        }

        public override string ServiceTableName
        {
            get { return "[QualaLin.Metadata.Table]"; }
        }

        /// <summary>
        /// Each call builds a new one-element array.
        /// </summary>
        public override string[] ForeignKeyFieldNames
        {
            get { return new string[] { "DatabaseId" }; }
        }
    }
}
