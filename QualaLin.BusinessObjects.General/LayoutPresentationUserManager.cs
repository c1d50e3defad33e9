using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Manager for the per-user presentations of a layout binding.
    /// </summary>
    public class LayoutPresentationUserManager : EntityManager
    {
        protected override Type EntityServiceType
        {
            get { return typeof(LayoutPresentationUserService); }
        }

        public LayoutPresentationUserManager(EntitySession aEntitySession)
            : base(aEntitySession)
        {
        }
    }
}
