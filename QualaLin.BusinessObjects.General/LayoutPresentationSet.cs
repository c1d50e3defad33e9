using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// The presentations of one layout definition.
    /// </summary>
    public class LayoutPresentationSet : EntitySet
    {
        public LayoutPresentationSet()
        {
        }

        public override Type EntityType
        {
            get { return typeof(LayoutPresentation); }
        }

        /// <summary>
        /// The presentation with the given name in the given category, or null.
        /// </summary>
        public LayoutPresentation this[string aName, LayoutCategoryEnum aLayoutCategory]
        {
            get { return (LayoutPresentation)FindByKeys(new string[] { "Name", "LayoutCategoryId" }, new object[] { aName, (int)aLayoutCategory }); }
        }
    }
}
