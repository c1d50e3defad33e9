/*
 * Service for metadata server rows: it maps the base SQL service onto the metadata server table
 * and returns the rows as MetadataServerSet collections.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    public class MetadataServerService : EntityServiceSql
    {
        public MetadataServerService(EntityManager aEntityManager)
            : base(aEntityManager)
        {
        }

        public override Type EntitySetType
        {
            get { return typeof(MetadataServerSet); }
        }

        // What is the database table name?
        public override string ServiceTableName
        {
            get { return "[QualaLin.Metadata.Server]"; }
        }


    }
}
