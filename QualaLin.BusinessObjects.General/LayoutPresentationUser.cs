/*
 * Gives typed access to one per-user layout row: the id of the owning binding, the user name, and
 * the layout and custom-field XML, with each property reading and writing its own column.
 */
using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// One user's layout of a layout binding; the user "SYSTEM" holds the shared layout.
    /// </summary>
    public class LayoutPresentationUser : EntityMonitored
    {
        public LayoutPresentationUser(EntitySet aEntitySet, DataRow aDataRow)
            : base(aEntitySet, aDataRow)
        {
        }

        /// <summary>
        /// Holds the Id of the parent LayoutBinding, and LayoutPresentationUserService names this
        /// column as the foreign key for the binding's Presentation child set.
        /// </summary>
        public Int32 LayoutPresentationId
        {
            get { return Convert.ToInt32(this["LayoutPresentationId"]); }
            set { this["LayoutPresentationId"] = value; }
        }

        [RequiredField]
        public String DomainUser
        {
            get { return Convert.ToString(this["DomainUser"]); }
            set { this["DomainUser"] = value; }
        }

        /// <summary>
        /// Convert.ToString gives an empty string rather than null when no layout is stored.
        /// </summary>
        public String LayoutXml
        {
            get { return Convert.ToString(this["LayoutXml"]); }
            set { this["LayoutXml"] = value; }
        }

        public String CustomFieldsXml
        {
            get { return Convert.ToString(this["CustomFieldsXml"]); }
            set { this["CustomFieldsXml"] = value; }
        }
    }
}
