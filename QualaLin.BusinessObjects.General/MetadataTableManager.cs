/*
 * Entity manager for metadata tables; the base EntityManager gets its service through
 * EntityServiceType, here MetadataTableService, which maps to [QualaLin.Metadata.Table].
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Manager for metadata table rows.
    /// </summary>
    public class MetadataTableManager : EntityManager
    {
        protected override Type EntityServiceType
        {
            get { return typeof(MetadataTableService); }
        }

        public MetadataTableManager(EntitySession aEntitySession)
            : base(aEntitySession)
        {
        }
    }
}
