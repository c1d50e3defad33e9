/*
 * Base for rules on group totals. Rows matching Where are sorted by GroupBy and walked in runs of
 * equal grouping values. Each run is summed, and each total is passed to ValidateTotal.
 */
using System;
using QualaLin.NonVisual.Support;
using System.Data;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public abstract class SummaryAttributeBase: EntityValidationAttributeBase
	{
		private string _groupBy;
		private string _summaryField;

		public string GroupBy
		{
			get { return _groupBy; }
			set { _groupBy = value; }
		}

		public string SummaryField
		{
			get { return _summaryField; }
			set { _summaryField = value; }
		}
						
		public override bool Validate(EntitySet aEntitySet)
		{
			// Sorting by GroupBy places rows of one group next to each other, which the run-based
			// walk below depends on; CurrentRows leaves deleted rows out.
			DataView  vGroupedDataView = new DataView(aEntitySet.DataTable, this.Where, this.GroupBy, DataViewRowState.CurrentRows);
						
			DataColumn [] vGroupingDataColumns = base.GetColumnsFromFieldList(GroupBy, aEntitySet.DataTable);
			int vGroupedRowIndex;

			for (vGroupedRowIndex = 0; vGroupedRowIndex < vGroupedDataView.Count; )
			{
				decimal vTotal = 0;
				DataRowView vSubtotaledRowView = vGroupedDataView[vGroupedRowIndex];
				DataRowView vUnsubtotaledRowView = vSubtotaledRowView;

				// The index only advances inside this loop. For example, grouped by OrderId with
				// rows (1, 30), (1, 70), (2, 50), the first run totals 100 and the second totals
				// 50.
				while(this.IsRowsMatch(vGroupingDataColumns, vSubtotaledRowView , vUnsubtotaledRowView))
				{
					// A DBNull value counts as 0.
					vTotal += vUnsubtotaledRowView[_summaryField] == DBNull.Value ? 0 : Convert.ToDecimal(vUnsubtotaledRowView[SummaryField]);

					++vGroupedRowIndex;
					vUnsubtotaledRowView = vGroupedRowIndex < vGroupedDataView.Count ? vGroupedDataView[vGroupedRowIndex] : null;
				}

				if (!this.ValidateTotal(vTotal))
				{
					string vErrorMessage = this.ErrorMessage == null ? this.GetErrorMessageForTotal(vTotal) : this.ErrorMessage;
					// The error is recorded on the first row of the failing group; an explicit
					// ErrorMessage overrides the computed message.
					aEntitySet[vSubtotaledRowView.Row].RecordValidationError(vErrorMessage, ! this.IsStopOnFirstError);
					if (this.IsStopOnFirstError)
						return false;
				}
			}
				
			return true;
		}

		protected abstract bool   ValidateTotal(decimal aTotal);
		protected abstract string GetErrorMessageForTotal(decimal aTotal);
	}
}
