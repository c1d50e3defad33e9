using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// A table whose rows can have documents attached; its rows are told apart by the values of
    /// the unique key fields.
    /// </summary>
    public class SourceDataTable : EntityMonitored
    {
        public SourceDataTable(EntitySet aEntitySet, DataRow aDataRow)
            : base(aEntitySet, aDataRow)
        {
        }

        /// <summary>
        /// The unique key field names, stored tab-delimited like the rows' key values.
        /// </summary>
        public string[] UniqueKeyFieldNames
        {
            get { return Convert.ToString(this["UniqueKeyFieldNames"]).Split('\t'); }
            set { this["UniqueKeyFieldNames"] = String.Join("\t", value); }
        }
    }
}
