/*
 * Reads and writes layout presentation rows; LayoutDefinition loads its Presentations child set
 * through this service, by way of LayoutPresentationManager_1.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    public class LayoutPresentationService : EntityServiceSql
    {
        public LayoutPresentationService(EntityManager aEntityManager)
            : base(aEntityManager)
        {
        }

        public override Type EntitySetType
        {
            get { return typeof(LayoutPresentationSet); }
        }

        public override string ServiceTableName
        {
            get { return "[QualaLin.Layout.Presentation]"; }
        }

        // What field correlates the child entity set to the parent?
        public override string[] ForeignKeyFieldNames
        {
            // Each presentation is linked to its parent LayoutDefinition through this column.
            get { return new string[] { "LayoutDefinitionId" }; }
        }


    }
}
