/*
 * Counts the rows of an entity set that pass the Where filter, per group of equal GroupBy values,
 * and asks a subclass whether each count is acceptable. A failure is recorded on the first row of
 * its group, or on the set when no row matches. Unless IsStopOnFirstError is set, errors are only
 * recorded and Validate still returns true.
 */
using QualaLin.NonVisual.Support;
using System.Data;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public abstract class InstancesAttributeBase : EntityValidationAttributeBase
	{    
		protected abstract bool ValidateCount(int aCount);

		protected abstract string GetErrorMessageForCount(int aCount);

		#region Class attributes and properties

		private string _groupBy;
		public string GroupBy
		{
			get
			{
				return _groupBy;
			}
			set
			{
				_groupBy = value;
			}
		}
	
		#endregion Class attributes dand properties
		
		public override bool Validate(EntitySet aEntitySet)
		{
		    // Sorting by GroupBy puts rows with equal keys next to each other, which the run
		    // counting below needs.
		    DataView lDataView = new DataView(aEntitySet.DataTable, this.Where, this.GroupBy, DataViewRowState.CurrentRows);
		
			DataColumn[] lDataColumns = this.GetColumnsFromFieldList(this.GroupBy, aEntitySet.DataTable);
			
			// With no matching row there is no group, so the count of zero is checked on the set.
			if (lDataView.Count == 0 && ! this.ValidateCount(0))
			{
				aEntitySet.RecordValidationError(this.ErrorMessage == null ? this.GetErrorMessageForCount(0) : this.ErrorMessage, ! this.IsStopOnFirstError);
				if (this.IsStopOnFirstError)
					return false;
			}

			for (int i = 0; i < lDataView.Count; )
			{
				int lCount = 0;
				DataRowView lFirstDataRowView = lDataView[i];
				// The inner loop advances i itself, so for sorted keys A, A, B it yields counts 2
				// then 1.
				for (DataRowView lDataRowView = lFirstDataRowView; this.IsRowsMatch(lDataColumns, lFirstDataRowView, lDataRowView); lDataRowView = ++i < lDataView.Count ? lDataView[i] : null)
					lCount++;
					
				if (! this.ValidateCount(lCount))
				{
					string lErrorMessage = this.ErrorMessage == null ? this.GetErrorMessageForCount(lCount) : this.ErrorMessage;
					aEntitySet[lFirstDataRowView.Row].RecordValidationError(lErrorMessage, ! this.IsStopOnFirstError);
					if (this.IsStopOnFirstError)
						return false;
				}
			}
			return true;
	    }
	}
}
