using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// A row of a source data table that has documents, known by its tab-delimited unique key
    /// values.
    /// </summary>
    public class SourceDataTableRow : EntityMonitored
    {
        public SourceDataTableRow(EntitySet aEntitySet, DataRow aDataRow)
            : base(aEntitySet, aDataRow)
        {
        }

        /// <summary>
        /// The unique key values, e.g. "A\t7" gives { "A", "7" }.
        /// </summary>
        public string[] UniqueKeyFieldValues
        {
            get { return Convert.ToString(this["UniqueKeyFieldValues"]).Split('\t'); }
            set { this["UniqueKeyFieldValues"] = String.Join("\t", value); }
        }
    }
}
