/*
 * Collection of MetadataTable entities; EntityType tells the base set which entity class to
 * create.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    public class MetadataTableSet : EntitySet
    {
        public MetadataTableSet()
        {
        }

        public override Type EntityType
        {
            get { return typeof(MetadataTable); }
        }

    }
}
