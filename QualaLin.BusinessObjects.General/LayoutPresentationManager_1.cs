/*
 * Binds layout presentations to LayoutPresentationService and offers a static shortcut to the
 * table of all presentations.
 */
using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Manager for layout presentations using the LayoutPresentationService service.
    /// </summary>
    public class LayoutPresentationManager_1 : EntityManager
    {
        public LayoutPresentationManager_1(EntitySession aEntitySession)
            : base(aEntitySession)
        {
        }

        protected override Type EntityServiceType
        {
            get { return typeof(LayoutPresentationService); }
        }

        /// <summary>
        /// Creates a manager on the given session for this one call and returns the data table of
        /// all presentations.
        /// </summary>
        public static DataTable LayoutPresentationsTable(EntitySession aEntitySession)
        {
            LayoutPresentationManager_1 layoutPresentationManager = new LayoutPresentationManager_1(aEntitySession);

            return layoutPresentationManager.GetAll().DataTable;
        }
    }
}
