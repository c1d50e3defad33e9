/*
 * Collection of source data table rows, looked up by their tab-joined unique key values, with a
 * method that narrows the set to rows that are absent from another entity set.
 */
using System;
using System.ComponentModel;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    public class SourceDataTableRowSet : EntitySet
    {

        public SourceDataTableRowSet()
        {
        }

        public override Type EntityType
        {
            get { return typeof(SourceDataTableRow); }
        }

        public SourceDataTableRow FindForUniqueKeyFieldValues(string[] aUniqueKeyFieldValues)
        {
            // Joins the values with tabs to build the key that the other overload looks up, e.g.
            // {"A", "7"} becomes "A\t7".
            return FindForUniqueKeyFieldValues(String.Join("\t", aUniqueKeyFieldValues));
        }

        public SourceDataTableRow FindForUniqueKeyFieldValues(string aUniqueKeyFieldValuesTabDelimited)
        {
            return(SourceDataTableRow) FindByKey("UniqueKeyFieldValues", aUniqueKeyFieldValuesTabDelimited);
        }

        [Description("Returns documents stored in document management that cannot be linked using UnqiueKeyFieldNames to aEntityset.")]
        public SourceDataTableRowSet GetOrphanedRows(EntitySet aEntitySet)
        {
            // ParentEntity must be a SourceDataTable; its unique key field names are used to
            // search aEntitySet.
            string[] uniqueKeyFieldNames = ((SourceDataTable)ParentEntity).UniqueKeyFieldNames;

            try
            {
                // Rows whose keys are found in aEntitySet are deleted; walking backwards keeps the
                // indexes still to be visited valid if a deleted row leaves the set.
                for (int index = this.Count - 1; index >= 0; index--)
                {
                    if (aEntitySet.FindByKeys(uniqueKeyFieldNames, ((SourceDataTableRow)this[index]).UniqueKeyFieldValues) != null)
                        this[index].Delete();
                }

                // Makes the deletions final, so this set itself now holds only the unmatched rows
                // and is the value returned.
                DataTable.AcceptChanges();

                return this;
            }
            catch
            {
                // On any failure the pending deletions are undone and null is returned.
                DataTable.RejectChanges();
                return null;
            }

        } 
    }
}
