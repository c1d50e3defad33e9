using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Manager for the queries of the older layout manager.
    /// </summary>
    public class LayoutQueryManager : EntityManager
    {
        protected override Type EntityServiceType
        {
            get { return typeof(LayoutQueryService); }
        }

        public LayoutQueryManager(EntitySession aEntitySession)
            : base(aEntitySession)
        {
        }
    }
}
