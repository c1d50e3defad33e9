using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// A saved layout (grid or report XML) of a layout definition, named and filed under a
    /// category. Tag holds the custom field definitions.
    /// </summary>
    public class LayoutPresentation : EntityMonitored
    {
        public LayoutPresentation(EntitySet aEntitySet, DataRow aDataRow)
            : base(aEntitySet, aDataRow)
        {
            // New presentations get a placeholder name and the grid category.
            if (State == DataRowState.Added)
            {
                Name = "<Presentation Name>";
                LayoutCategory = LayoutCategoryEnum.Grid;
            }
        }

        public Int32 LayoutDefinitionId
        {
            get { return Convert.ToInt32(this["LayoutDefinitionId"]); }
            set { this["LayoutDefinitionId"] = value; }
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

        public LayoutCategoryEnum LayoutCategory
        {
            get { return (LayoutCategoryEnum)Convert.ToInt32(this["LayoutCategoryId"]); }
            set { this["LayoutCategoryId"] = (int)value; }
        }

        public String PresentationXml
        {
            get { return Convert.ToString(this["PresentationXml"]); }
            set { this["PresentationXml"] = value; }
        }

        public String Tag
        {
            get { return Convert.ToString(this["Tag"]); }
            set { this["Tag"] = value; }
        }
    }
}
