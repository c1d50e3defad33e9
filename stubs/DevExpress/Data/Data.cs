// Stand-in for the DevExpress WinForms suite (DevExpress.Data), written from the project's callers.
using System;

namespace DevExpress.Data
{
	/// <summary>Sort order of a column.</summary>
	public enum ColumnSortOrder { None, Ascending, Descending }

	/// <summary>Kind of summary. The numbers are stored in layout tables (SummaryItemTypeId).</summary>
	public enum SummaryItemType { Sum = 0, Min = 1, Max = 2, Count = 3, Average = 4, Custom = 5, None = 6 }

	/// <summary>Step of a custom summary calculation.</summary>
	public enum CustomSummaryProcess { Start, Calculate, Finalize }

	/// <summary>Data of CustomSummaryCalculate: one step of a custom summary over the rows.</summary>
	public class CustomSummaryEventArgs : EventArgs
	{
		/// <summary>Creates the arguments.</summary>
		public CustomSummaryEventArgs(int aRowHandle, object aItem, CustomSummaryProcess aProcess, bool aIsGroupSummary)
		{
			RowHandle = aRowHandle; Item = aItem; SummaryProcess = aProcess; IsGroupSummary = aIsGroupSummary;
		}

		/// <summary>The row of the Calculate step.</summary>
		public int RowHandle { get; private set; }
		/// <summary>The summary item being calculated.</summary>
		public object Item { get; private set; }
		/// <summary>The step.</summary>
		public CustomSummaryProcess SummaryProcess { get; private set; }
		/// <summary>Whether a group summary is calculated.</summary>
		public bool IsGroupSummary { get; private set; }
		/// <summary>Whether a total (footer) summary is calculated.</summary>
		public bool IsTotalSummary { get { return !IsGroupSummary; } }
		/// <summary>The result.</summary>
		public object TotalValue { get; set; }
	}

	/// <summary>Handler of CustomSummaryCalculate.</summary>
	public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);

	/// <summary>Data of SelectionChanged.</summary>
	public class SelectionChangedEventArgs : EventArgs
	{
	}

	/// <summary>Handler of SelectionChanged.</summary>
	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
