using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// A binding of the older layout manager: a named screen of an application, its query and its
    /// per-user presentations. Layout definitions replace it (see PucLayoutBindingMigrator).
    /// </summary>
    public class LayoutBinding : EntityMonitored
    {
        public LayoutBinding(EntitySet aEntitySet, DataRow aDataRow)
            : base(aEntitySet, aDataRow)
        {
        }

        [RequiredField]
        public String Name
        {
            get { return Convert.ToString(this["Name"]); }
            set { this["Name"] = value; }
        }

        public String Description
        {
            get { return Convert.ToString(this["Description"]); }
            set { this["Description"] = value; }
        }

        [RequiredField]
        public String ApplicationName
        {
            get { return Convert.ToString(this["ApplicationName"]); }
            set { this["ApplicationName"] = value; }
        }

        /// <summary>
        /// The binding's query, looked up by LayoutQueryId; null when the binding has none.
        /// </summary>
        public LayoutQuery Query
        {
            get { return IsNull("LayoutQueryId") ? null : (LayoutQuery)new LayoutQueryManager(EntitySession).GetById(Convert.ToInt32(this["LayoutQueryId"])); }
        }

        /// <summary>
        /// The per-user presentations, whose LayoutPresentationId is this binding's Id.
        /// </summary>
        [ChildSet]
        public LayoutPresentationUserSet Presentation
        {
            get { return (LayoutPresentationUserSet)LazyLoadChildSet("Presentation", typeof(LayoutPresentationUserManager)); }
        }

        public Boolean IsPresentationExists
        {
            get { return Presentation.CurrentRows.Count > 0; }
        }
    }
}
