/*
 * Typed set whose EntityType tells the base EntitySet to wrap each row in a MetadataServer, which
 * adds no properties of its own.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Typed set for MetadataServer entities.
    /// </summary>
    public class MetadataServerSet : EntitySet
    {
        public MetadataServerSet()
        {
        }

        public override Type EntityType
        {
            get { return typeof(MetadataServer); }
        }

    }
}
