using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Manager for the layout bindings of the older layout manager.
    /// </summary>
    public class LayoutBindingManager : EntityManager
    {
        protected override Type EntityServiceType
        {
            get { return typeof(LayoutBindingService); }
        }

        public LayoutBindingManager(EntitySession aEntitySession)
            : base(aEntitySession)
        {
        }
    }
}
