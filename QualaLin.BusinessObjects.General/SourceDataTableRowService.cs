/*
 * Maps rows of the source data table row table, each a child of a source data table through
 * SourceDataTableId. Lookups go by table id plus the unique key values held as one tab-joined
 * string: the array overload joins the values and passes them to the string overload, which hands
 * both keys to GetByKeys.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Service for source data table rows, which are children of a source data table.
    /// </summary>
    public class SourceDataTableRowService : EntityServiceSql
    {
        public SourceDataTableRowService(EntityManager aEntityManager)
            : base(aEntityManager)
        {
        }

        public override Type EntitySetType
        {
            get { return typeof(SourceDataTableRowSet); }
        }

        public override string ServiceTableName
        {
            get { return "[QualaLin.Documents.SourceDataTableRow]"; }
        }

        public override string[] ForeignKeyFieldNames
        {
            get { return new string[] { "SourceDataTableId" }; }
        }

        internal SourceDataTableRow GetByUniqueIndex(int aSourceDataTableId, string[] aUniqueKeyFieldValues)
        {
            // Tab-joining matches how SourceDataTableRow stores UniqueKeyFieldValues, so { "A",
            // "7" } is sought as "A\t7".
            return GetByUniqueIndex(aSourceDataTableId, String.Join("\t", aUniqueKeyFieldValues));
        }

        internal SourceDataTableRow GetByUniqueIndex(int aSourceDataTableId, string aUniqueKeyFieldValuesTabDelimited)
        {
            return (SourceDataTableRow)GetByKeys(new string[] { "SourceDataTableId", "UniqueKeyFieldValues" },
                                                 new object[] { aSourceDataTableId, aUniqueKeyFieldValuesTabDelimited });
        }
    }
}
