using System;
using System.Data;
using System.Text;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	/// <summary>
    /// Validation attribute that specifies the set of fields that must be unique.
	/// </summary>
	public class UniqueAttribute : EntityValidationAttributeBase
	{
		private string _uniqueFields;

        /// <summary>
        /// Initializes a new instance of the UniqueAttribute
        /// </summary>
		public UniqueAttribute() { }

        /// <summary>
        /// Initializes a new instance of the UniqueAttribute and specifies the FieldList
        /// of fields that must be unique.
        /// </summary>
        /// <param name="aUniqueFields">The list of fields that must be unique.  Fields must be delimited by comma [,] or 
        /// semicolon [;].</param>
		public UniqueAttribute(string aUniqueFields) { _uniqueFields = aUniqueFields; }

        /// <summary>
        /// Gets or sets the list of fields that must be unique.  Fields must be delimited by comma [,] or 
        /// semicolon [;].
        /// </summary>
		public string UniqueFields {
			get	{ return _uniqueFields;	}
			set { _uniqueFields = value;}
		}

        /// <summary>
        /// Ensure that all of the rows in the EntitySet supplied are unique.
        /// </summary>
        /// <param name="aEntitySet">The EntitySet to validate against.</param>
        /// <returns>True if all of the rows in the EntitySet are unique, otherwise
        /// false.  This method will also record a message error string in the EntitySet
        /// it it finds one or more rows that aren't unique.</returns>
        public override bool Validate(EntitySet aEntitySet) {
            // Starts true so the first row only primes previousRow and is not compared with
            // anything.
            bool uniqueIsOk = true;
			DataRowView previousRow = null;
			DataColumn [] columns = GetColumnsFromFieldList(UniqueFields, aEntitySet.DataTable);
			// Sorting by the unique fields puts equal rows next to each other, so comparing each
			// row with the one before it finds every duplicate. Unlike the constraint check, all
			// current rows are included, not just changed ones.
			string sortFields = (UniqueFields != null) ? UniqueFields.Replace(';', ',') : UniqueFields;
			DataView view = new DataView(aEntitySet.DataTable, Where, sortFields, DataViewRowState.CurrentRows); 

			foreach(DataRowView row in view) {
                // After the first row the flag stays false, so every later row takes the compare
                // branch.
                if (uniqueIsOk) {
                    uniqueIsOk = false;
                }
                else {
					bool rowsMatch = true;
					foreach(DataColumn column in columns) {
                        // Equals on the stored values means two DBNull values count as equal, so
                        // rows both null in every unique field are reported as duplicates.
                        if (!row.Row[column].Equals(previousRow.Row[column])) {
							rowsMatch = false;
							break;
						}
					}
					
					if (rowsMatch) {
						RecordErrorMessage(aEntitySet, columns, row.Row);
						// Stops at the first duplicate pair and records one message only, naming
						// the second row's values.
						return false;
					}
				}
				previousRow = row;
			}

			return true;
		}

        private void RecordErrorMessage(EntitySet aEntitySet, DataColumn [] aColumns, DataRow aRow) {
			StringBuilder sb = new StringBuilder();

		    foreach(DataColumn column in aColumns) {
				if (sb.Length > 0) sb.Append(", ");
				// Builds e.g. "Code ['A1'], Year [2020]" from the duplicate row's values.
				sb.AppendFormat("{0} [{1}]", Utils.ConvertToHumanReadable(column.ColumnName), FormatValue(aRow[ column]));
			}

			string errorMessage = (ErrorMessage != null) ? ErrorMessage : string.Format("{0} is not unique.", sb.ToString());
			
			aEntitySet.RecordValidationError(errorMessage, !IsStopOnFirstError);
		}
	}
}
