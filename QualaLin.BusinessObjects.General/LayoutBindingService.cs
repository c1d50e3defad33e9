using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Service for the layout bindings of the older layout manager.
    /// </summary>
    public class LayoutBindingService : EntityServiceSql
    {
        public LayoutBindingService(EntityManager aEntityManager)
            : base(aEntityManager)
        {
        }

        public override Type EntitySetType
        {
            get { return typeof(LayoutBindingSet); }
        }

        public override string ServiceTableName
        {
            get { return "_LayoutBinding"; }
        }
    }
}
