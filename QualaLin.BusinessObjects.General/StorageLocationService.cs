/*
 * Service for storage locations: it maps the base SQL service onto the document storage location
 * table and returns the rows as StorageLocationSet collections.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    public class StorageLocationService : EntityServiceSql
    {
        public StorageLocationService(EntityManager aEntityManager)
            : base(aEntityManager)
        {
        }

        public override Type EntitySetType
        {
            get { return typeof(StorageLocationSet); }
        }

        // What is the database table name?
        public override string ServiceTableName
        {
            get { return "[QualaLin.Documents.StorageLocation]"; }
        }


    }
}
