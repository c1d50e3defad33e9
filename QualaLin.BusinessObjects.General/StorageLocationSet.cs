/*
 * Typed collection whose EntityType override makes its members StorageLocation entities for
 * whichever service names this set as its EntitySetType.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Typed set for StorageLocation entities.
    /// </summary>
    public class StorageLocationSet : EntitySet
    {
        public StorageLocationSet()
        {
        }

        public override Type EntityType
        {
            get { return typeof(StorageLocation); }
        }

    }
}
