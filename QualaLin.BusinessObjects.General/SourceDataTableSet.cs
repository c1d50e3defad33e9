/*
 * Typed collection named by the source data table service; EntityType makes its members
 * SourceDataTable entities, with their tab-split UniqueKeyFieldNames.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Typed set for SourceDataTable entities.
    /// </summary>
    public class SourceDataTableSet : EntitySet
    {
        public SourceDataTableSet()
        {
        }

        public override Type EntityType
        {
            get { return typeof(SourceDataTable); }
        }

    }
}
