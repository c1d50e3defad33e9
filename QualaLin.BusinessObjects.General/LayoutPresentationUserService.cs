/*
 * Binds per-user presentations to the _LayoutPresentationUser table and LayoutPresentationUserSet.
 * It declares LayoutPresentationId as the foreign key on which LayoutBinding's lazily loaded
 * Presentation child set is matched.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Service for the per-user presentations, which are children of a layout binding.
    /// </summary>
    public class LayoutPresentationUserService : EntityServiceSql
    {
        public LayoutPresentationUserService(EntityManager aEntityManager)
            : base(aEntityManager)
        {
        }

        public override Type EntitySetType
        {
            get { return typeof(LayoutPresentationUserSet); }
        }

        public override string ServiceTableName
        {
            get { return "_LayoutPresentationUser"; }
        }

        /// <summary>
        /// Names the column that links each row to its parent binding's Id.
        /// </summary>
        public override string[] ForeignKeyFieldNames
        {
            get { return new string[] { "LayoutPresentationId" }; }
        }
    }
}
