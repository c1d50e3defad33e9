using System;
using System.Data;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	/// <summary>
	/// Validation attribute that looks for EntitySet entities that meet specified constraints.
	/// </summary>
	public class ConstraintAttribute : EntityValidationAttributeBase
	{
		private string _constraintExpression;

        /// <summary>
        /// Initializes a new instance of the ConstraintAttribute.
        /// </summary>
		public ConstraintAttribute() { }

        /// <summary>
        /// Initializes a new instances of the ConstraintAttribute.
        /// </summary>
        /// <param name="aConstraintExpression">The filter expression to use to meet the constraint specification.</param>
		public ConstraintAttribute(string aConstraintExpression) { _constraintExpression = aConstraintExpression; }

        /// <summary>
        /// Gets or sets the filter expression that defines the constraint.
        /// </summary>
        public string ConstraintExpression {
			get { return _constraintExpression; }
			set { _constraintExpression = value; }
		}

        /// <summary>
        /// This method filters the specified EntitySet for rows that "pass" the constraint.
        /// </summary>
        /// <param name="aEntitySet">The EntitySet to validate against.</param>
        /// <returns>True if all of the rows pass the constraint, otherwise false.  This method
        /// also records the error message in the EntitySet if the constraint fails.</returns>
		public override bool Validate(EntitySet aEntitySet) {
            // Selects rows that break the constraint, e.g. "NOT (X > 0)  AND Active = 1"; Where is
            // added with AND so only rows in that subset are checked.
            string filterExpression = string.Format("NOT ({0}) {1}", ConstraintExpression,
                (Where != null) ? string.Format(" AND {0}", Where) : string.Empty);
			// Only added and modified rows are checked; unchanged and deleted rows are never
			// validated here.
			DataView view = new DataView(aEntitySet.DataTable, filterExpression, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent);
			
			if (view.Count > 0) {
				// Without a custom message the text reports how many rows failed, e.g. "3 rows
				// failed constraint [X > 0]."
				string errorMessage = (ErrorMessage != null) ? ErrorMessage : string.Format("{0} rows failed constraint [{1}].", view.Count, ConstraintExpression);
				// The second argument is the inverse of the stop flag, telling the set whether
				// more errors may follow.
				aEntitySet.RecordValidationError(errorMessage, !IsStopOnFirstError);
				return false;
			}

			return true;
		}
	}
}
