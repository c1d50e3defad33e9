/*
 * Lets the user edit an account's month-end market values and its transactions in two grids, and
 * shows return figures and a chart for a chosen reporting period. Showing builds the calculator
 * and sets up the grids, and Shown runs the first calculation.
 * CalculateAndRefreshPerformanceMetrics then reloads the calculator from the account's current
 * rows and rebuilds the period list, and ShowPerformanceMetricsForCurrentPeriodSelection fills the
 * labels and chart or shows a warning. In-place edits, row deletions, pastes from the clipboard
 * and Remove All all lead back to that recalculation. _calculator must exist before any of these
 * run.
 */
#region Using statements ******************************************************

using System;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using QualaLin.Visual.Core;
using QualaLin.NonVisual.Support;
using QualaLin.NonVisual.Data.BusinessObjects;

using A.BusinessObjects.PortfolioPerformanceCalculator;
using A.Components.PortfolioPerformanceCalculator;

#endregion

namespace A.Plugins.PortfolioPerformanceCalculator
{
	public partial class PucAccountDataEdit : QualaLin.Visual.Controls.PucBaseEntityEdit
	{
		#region private members *********************************************

		/// <summary>
		/// Created once in Showing with the account's tracking mode, then reused: each
		/// recalculation clears it and refills it.
		/// </summary>
		private PerformanceCalculatorSingleAccount _calculator;
		/// <summary>
		/// Metrics for the period selected in the combo; null while no period is selected. Read by
		/// the label, chart and clipboard code.
		/// </summary>
		private PerformanceMetricsBase _metrics;

		#endregion

		#region ctor, dtor ****************************************************

		public PucAccountDataEdit()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Properties ****************************************************

		private Account Account
		{
			get { return (Account) _entity; }
		}
		
		private PerformanceCalculatorSingleAccount Calculator
		{
			get { return _calculator; }
		}

		private PerformanceMetricsBase Metrics
		{
			get { return _metrics; }
		}

		/// <summary>
		/// Drives most branches here: which type-name column and band caption the grid shows,
		/// whether market values reach the calculator, and how the deposit/withdrawal labels are
		/// signed and captioned.
		/// </summary>
		private bool IsTrackTotalPerformance
		{
			get { return Account.PerformanceTracking == PerformanceTracking.TotalPerformance; }
		}

		#endregion

		#region Initialization ************************************************

		protected override void Initialize()
		{
			base.Initialize();
		}

		/// <summary>
		/// Only now is Account known. The calculator is created before the first display call,
		/// which runs with an empty combo and therefore shows the no-data state. Passing true keeps
		/// the chart hidden until real figures exist.
		/// </summary>
		private void PucAccountDataEdit_Showing(object aSender)
		{
			Initialize();

			_calculator = new PerformanceCalculatorSingleAccount(Account.PerformanceTracking);
			ShowPerformanceMetricsForCurrentPeriodSelection(true);

			#region Grid Setup

			qualaLinGridMarketValues.Initialize(AppHost, (EntitySession) PluginHost.DatabaseSession);
			qualaLinGridTransactions.Initialize(AppHost, (EntitySession) PluginHost.DatabaseSession);

			// The AsOfDate cells use the end-of-month editor, whose EditValueChanging handler
			// below snaps each entered date.
			qualaLinGridMarketValues.BindColumnEditor(gridRepository, "AsOfDate", repositoryItemEnfOfMonthEdit);

			// Both branches colour type 0 green and type 1 dark red; they differ only in which
			// transaction-type name column is visible.
			if (IsTrackTotalPerformance)
			{
				qualaLinGridTransactions.ApplyColumnValueConditionStyleForeColor(qualaLinGridTransactions.GridView.Columns["TransactionTypeId"], FormatConditionEnum.Equal, 0, Color.Green, true);
				qualaLinGridTransactions.ApplyColumnValueConditionStyleForeColor(qualaLinGridTransactions.GridView.Columns["TransactionTypeId"], FormatConditionEnum.Equal, 1, Color.DarkRed, true);
				qualaLinGridTransactions.ShowColumn("FinancialTransactionTypeName");
				qualaLinGridTransactions.HideColumn("TradingTransactionTypeName");
			}
			else
			{
				qualaLinGridTransactions.ApplyColumnValueConditionStyleForeColor(qualaLinGridTransactions.GridView.Columns["TransactionTypeId"], FormatConditionEnum.Equal, 0, Color.Green, true);
				qualaLinGridTransactions.ApplyColumnValueConditionStyleForeColor(qualaLinGridTransactions.GridView.Columns["TransactionTypeId"], FormatConditionEnum.Equal, 1, Color.DarkRed, true);
				qualaLinGridTransactions.HideColumn("FinancialTransactionTypeName");
				qualaLinGridTransactions.ShowColumn("TradingTransactionTypeName");
			}

			#endregion

			qualaLinHeader.Caption = string.Format("{0} (Tracking {1})", Account, EnumSupport.ConvertEnumToHumanReadable(Account.PerformanceTracking));
			qualaLinHeader.Description = Account.Description;

			if (qualaLinGridTransactions.BandedGridView.Bands[0] != null)
				qualaLinGridTransactions.BandedGridView.Bands[0].Caption = IsTrackTotalPerformance ? "Financial Transactions (cash deposit/withdrawal, stock delivery in/out)" : "Trade Transactions (investment costs, expenses, sale proceeds, income)"; 
		}

		/// <summary>
		/// Count - 1 focuses the last row, or gives -1 when the set is empty. The first real
		/// calculation runs here, after the grids are bound.
		/// </summary>
		private void PucAccountDataEdit_Shown(object aSender)
		{
			qualaLinGridMarketValues.FocusedRowHandle = Account.MarketValues.Count - 1;
			qualaLinGridTransactions.FocusedRowHandle = Account.Transactions.Count - 1;

			CalculateAndRefreshPerformanceMetrics();
		}

		/// <summary>
		/// Removing the handler before adding it keeps exactly one subscription when the grid asks
		/// for data more than once. Otherwise each reload would add another handler, and one
		/// deletion would recalculate several times.
		/// </summary>
		private void qualaLinGridMarketValues_GetData(object aSender, QualaLin.Visual.Controls.GetDataEventHandlerArgs aEventArgs)
		{
			#region unsubscribe from RowDeleted, a new EntitySet will be struct below

			Account.MarketValues.DataTable.RowDeleted -= DataTable_RowDeleted;

			#endregion

			#region subscribe to RowDeleted in attempt to recalculate performance metrics when a row is deleted

			Account.MarketValues.DataTable.RowDeleted += DataTable_RowDeleted;

			#endregion

			aEventArgs.EntitySet = Account.MarketValues;
		}

		private void qualaLinGridTransactions_GetData(object aSender, QualaLin.Visual.Controls.GetDataEventHandlerArgs aEventArgs)
		{
			#region unsubscribe from RowDeleted, a new EntitySet will be struct below

			Account.Transactions.DataTable.RowDeleted -= DataTable_RowDeleted;

			#endregion

			#region subscribe to RowDeleted in attempt to recalculate performance metrics when a row is deleted

			Account.Transactions.DataTable.RowDeleted += DataTable_RowDeleted;

			#endregion

			aEventArgs.EntitySet = Account.Transactions;
		}

		/// <summary>
		/// Any row deleted in either table triggers a recalculation, including deletions made
		/// through the grids' own Remove action.
		/// </summary>
		private void DataTable_RowDeleted(object sender, DataRowChangeEventArgs e)
		{
			CalculateAndRefreshPerformanceMetrics();
		}

		/// <summary>
		/// Detaches both RowDeleted handlers, so that deletions after the control unloads no longer
		/// call back into it.
		/// </summary>
		private void PucAccountDataEdit_Unloading(object aSender)
		{
			#region unsubscribe from RowDeleted

			Account.MarketValues.DataTable.RowDeleted -= DataTable_RowDeleted;
			Account.Transactions.DataTable.RowDeleted -= DataTable_RowDeleted;
			
			#endregion
		}

		/// <summary>
		/// Passing false leaves the chart visible once a period has been picked.
		/// </summary>
		private void cbReportingPeriods_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowPerformanceMetricsForCurrentPeriodSelection(false);
		}

		private void btnCopyCashFlowsToClipboard_Click(object sender, EventArgs e)
		{
			if (Metrics != null)
				Clipboard.SetDataObject(Metrics.GetCashFlowsInClipboardFormat());
		}

		/// <summary>
		/// Snaps any typed date to the last day of its month, so 10 Feb 2008 becomes 29 Feb 2008 in
		/// that leap year. Null and DBNull pass through unchanged so the cell can still be cleared.
		/// </summary>
		private void repositoryItemEnfOfMonthEdit_EditValueChanging(object sender, ChangingEventArgs e)
		{
			if (e.NewValue == null || e.NewValue is DBNull)
				return;

			DateTime newDate = DateTime.Parse(e.NewValue.ToString());
			e.NewValue = new DateTime(newDate.Year, newDate.Month, DateTimeFormatInfo.CurrentInfo.Calendar.GetDaysInMonth(newDate.Year, newDate.Month));
		}

		#endregion

		#region methods *******************************************************

		private void barItemPasteMarketValuesFromExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			PasteMarketValuesFromExcel();
		}

		private void barItemPasteTransactionsFromExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			PasteTransactionsFromExcel();
		}

		private void barItemRemoveAllMarketValues_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			RemoveAllRows(qualaLinGridMarketValues);			
		}

		private void barItemRemoveAllTransactions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			RemoveAllRows(qualaLinGridTransactions);
		}

		/// <summary>
		/// Recalculates only after an AsOfDate or Amount edit on a row where both fields are
		/// filled. An unchanged row is committed first. The calculation runs only for a new row, or
		/// for a modified row whose edited value differs from its original version.
		/// </summary>
		private void Grid_InplaceEditorClosed(object aSender, QualaLin.Visual.Controls.InplaceEditorClosedEventHandlerArgs aEventArgs)
		{
			QualaLin.Visual.Controls.QualaLinGrid grid = (QualaLin.Visual.Controls.QualaLinGrid) aSender;
			DataRow row = grid.FocusedDataRow;

			grid.FocusedDataRow.EndEdit();
			if (row != null && (aEventArgs.FocusedGridColumn.FieldName == "AsOfDate" || aEventArgs.FocusedGridColumn.FieldName == "Amount"))
			{
				if (!Utils.IsNullOrDbNull(row["AsOfDate"]) && !Utils.IsNullOrDbNull(row["Amount"]))
				{
					if(row.RowState == DataRowState.Unchanged)
						grid.CloseEditorAndCommitRowChanges();
					if (row.RowState == DataRowState.Added || (row.RowState == DataRowState.Modified && row[aEventArgs.FocusedGridColumn.FieldName, DataRowVersion.Current] != row[aEventArgs.FocusedGridColumn.FieldName, DataRowVersion.Original]))
					{
						CalculateAndRefreshPerformanceMetrics();
					}
				}
			}
		}

		/// <summary>
		/// Commits any open cell edit in both grids before closing, so that the last typed value is
		/// kept.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			qualaLinGridMarketValues.CloseEditorAndCommitRowChanges();
			qualaLinGridTransactions.CloseEditorAndCommitRowChanges();

			Close(DialogResult.OK);
		}

		#endregion

		#region Performance calculation methods *******************************

		/// <summary>
		/// Returns early while either grid is inside BeginUpdate. The paste and Remove All paths
		/// call this once themselves after EndUpdate. The current period text is saved first so
		/// that the same selection can be restored after the list is rebuilt.
		/// </summary>
		private void CalculateAndRefreshPerformanceMetrics()
		{
			if (qualaLinGridMarketValues.IsUpdating() || qualaLinGridTransactions.IsUpdating())
					return;
			
			string period = cbReportingPeriods.Text;
			
			_calculator.ClearData();

			if (Account.Transactions.GetCurrent().Length > 0 || Account.MarketValues.GetCurrent().Length > 0)
			{
				foreach (Transaction transaction in Account.Transactions.GetCurrent())
				{
					_calculator.AddTransaction(transaction.AsOfDate, (double) transaction.Amount);
				}

				// Market values are fed only when tracking total performance; otherwise only the
				// transactions reach the calculator.
				if (IsTrackTotalPerformance)
				{
					foreach (MarketValue marketValue in Account.MarketValues.GetCurrent())
					{
						_calculator.AddMarketValue(marketValue.AsOfDate, (double)marketValue.Amount);
					}
				}


				cbReportingPeriods.Properties.Items.Clear();

				// The list becomes "All Periods" plus one entry per available year. If the old
				// period survives, it is reselected. When the text already matches, the metrics
				// are shown directly; otherwise setting EditValue goes through the
				// SelectedIndexChanged handler. Example: the years are 2007 and 2008 and "2009"
				// was selected, so index 0 ("All Periods") is chosen.
				if (_calculator.AvailableYears.Count > 0)
				{
					cbReportingPeriods.Properties.Items.Add("All Periods");
					foreach (int i in _calculator.AvailableYears)
						cbReportingPeriods.Properties.Items.Add(i.ToString());
					
					if (cbReportingPeriods.Properties.Items.Contains(period))
					{
						if(cbReportingPeriods.Text == period)
							ShowPerformanceMetricsForCurrentPeriodSelection(false);
						else
							cbReportingPeriods.EditValue = period;
					}
					else
						cbReportingPeriods.SelectedIndex = 0;

					return;
				}
			}

			// Reached when there are no rows, or no years come out of the data. The list is
			// emptied and the placeholder text restored, which leaves no selection and shows the
			// no-data state.
			cbReportingPeriods.Properties.Items.Clear();
			cbReportingPeriods.EditValue = "Select Period...";
			ShowPerformanceMetricsForCurrentPeriodSelection(false);
		}

		/// <summary>
		/// The market-value grid panel is collapsed unless total performance is tracked. "All
		/// Periods" maps to the total figures, and any other entry is parsed as a year and used as
		/// the calculator's index.
		/// </summary>
		private void ShowPerformanceMetricsForCurrentPeriodSelection(bool aIsInitializing)
		{
			qualaLinSplitContainer.Panel1Collapsed = !IsTrackTotalPerformance;
			
			if (cbReportingPeriods.SelectedIndex == -1)
				_metrics = null;
			else
				_metrics = cbReportingPeriods.Text == "All Periods" ? _calculator.TotalPerformance : _calculator[Convert.ToInt32(cbReportingPeriods.Text)];

			#region calulated data is not good enough to be presented, show a warning message and exit method

			if (_metrics == null || _metrics.HasErrors)
			{
				// The copy button stays usable when metrics exist but have errors, so that the
				// cash flows can still be checked.
				btnCopyCashFlowsToClipboard.Enabled = _metrics != null;
				lblDataRangeDescription.Text = "Term";
				lblDataRangeDescription2.Text = "Dates:";
				lblTotalReturn.Text = lblAnnualReturn.Text = lblMonthlylReturn.Text = lblBeginningMarketValue.Text = lblInvestments.Text = lblProceeds.Text = lblGainOrLoss.Text = lblEndingMarketValue.Text = string.Empty;

				// With no metrics the warning panel is still shown, but its text is empty.
				ShowWarningMessage(_metrics == null ? string.Empty : _metrics.ErrorMessage);	
			}

			#endregion

			#region show calculated data

			else
			{
				btnCopyCashFlowsToClipboard.Enabled = true;
				lblDataRangeDescription.Text = string.Format("Term: {0}", Metrics.DateRangeDescription);
				lblDataRangeDescription2.Text = string.Format("Dates: {0:d}-{1:d}", Metrics.DateStart, Metrics.DateFinish);
				lblTotalReturn.Text = string.Format("{0:P}", Metrics.TotalReturn);
				lblAnnualReturn.Text = string.Format("{0:P}", Metrics.AnnualReturn);
				lblMonthlylReturn.Text = string.Format("{0:P}", Metrics.MonthlyReturn);
				lblBeginningMarketValue.Text = string.Format("{0:N0}", Metrics.MarketValueBeginning);
				// The three-section format writes positives with '+', negatives with '-' and zero
				// as "0", grouped with no decimals: 1234 gives "+1,234" and -500 gives "-500".
				lblGainOrLoss.Text = string.Format("{0:'+'#,##0;'-'#,##0;0}", Metrics.GainOrLoss);
				lblEndingMarketValue.Text = string.Format("{0:N0}", Metrics.MarketValueEnding);
				// Outside total-performance mode the two rows swap and change sign: the first
				// label shows -Proceeds and the second -Investments. This matches the captions set
				// in ShowPerformanceChart.
				lblInvestments.Text = string.Format("{0:'+'#,##0;'-'#,##0;0}", IsTrackTotalPerformance ? Metrics.Investments : -Metrics.Proceeds);
				lblProceeds.Text = string.Format("{0:'+'#,##0;'-'#,##0;0}", IsTrackTotalPerformance ? Metrics.Proceeds : -Metrics.Investments);

				ShowPerformanceChart();
			}

			#endregion

			// Only the initial call from Showing hides the chart; every later call shows it, even
			// over the warning state.
			chartPerformance.Visible = !aIsInitializing;
		}

		/// <summary>
		/// Docking the panel to fill the group lays it over the chart area, in place of the
		/// figures.
		/// </summary>
		private void ShowWarningMessage(string aMessage)
		{
			lblWarningMessage.Text = aMessage;
			pnlWarningMessage.Dock = DockStyle.Fill;
			pnlWarningMessage.Visible = true;
		}

		private void ShowPerformanceChart()
		{
			pnlWarningMessage.Visible = false;
			lblInvestmentsCaption.Text = IsTrackTotalPerformance ? "Deposits" : "Proceeds/Income";
			lblProceedsCaption.Text = IsTrackTotalPerformance ? "Withdrawals" : "Investment/Expense";

			// The chart is redrawn from the selected period's monthly data, drawn for the current
			// tracking mode.
			Support.UpdateChart(chartPerformance, Metrics.MonthData, IsTrackTotalPerformance, true);
		}

		#endregion

		#region paste from Excel **********************************************

		private void ShowWarningNoCompatibleDataOnClipboard()
		{
			AppController.MessageBox.ShowInformation("No compatible data exists on clipboard to paste.");
		}

		/// <summary>
		/// Returns null when the clipboard has no data object, and the text itself (possibly null
		/// or empty) otherwise. Both empty cases show the information message, so callers only need
		/// an IsNullOrEmpty check.
		/// </summary>
		private string GetDataFromClipboard()
		{
			IDataObject data = Clipboard.GetDataObject();
			if (data == null)
			{
				ShowWarningNoCompatibleDataOnClipboard();
				return null;
			}
			else
			{
				string s = (string) data.GetData(DataFormats.Text);
				if (string.IsNullOrEmpty(s))
					ShowWarningNoCompatibleDataOnClipboard();
				
				return s;
			}
		}

		/// <summary>
		/// Splitting on '\r' and '\n' separately turns each CRLF into an empty entry, which fails
		/// the two-column check and is skipped. BeginUpdate makes recalculation return early inside
		/// the loop. The finally block runs one recalculation even if a row throws.
		/// </summary>
		private void PasteMarketValuesFromExcel()
		{
			string data = GetDataFromClipboard();
			if (!string.IsNullOrEmpty(data))
			{
				qualaLinGridMarketValues.BeginUpdate();
				try
				{
					foreach (string s in data.Split(new char[]{'\r', '\n'}))
						PasteMarketValueFromClipboard(s);
				}
				finally
				{
					qualaLinGridMarketValues.EndUpdate();
					CalculateAndRefreshPerformanceMetrics();
				}
			}
		}

		private void PasteTransactionsFromExcel()
		{
			string data = GetDataFromClipboard();
			if (!string.IsNullOrEmpty(data))
			{
				qualaLinGridTransactions.BeginUpdate();
				try
				{
					foreach (string s in data.Split(new char[] { '\r', '\n' }))
						PasteTransactionFromClipboard(s);
				}
				finally
				{
					qualaLinGridTransactions.EndUpdate();
					CalculateAndRefreshPerformanceMetrics();
				}
			}
		}

		/// <summary>
		/// Expects tab-separated date and amount, and silently skips rows that fail either parse.
		/// The date is snapped to month end, an existing value for that date is overwritten rather
		/// than duplicated, and the sign is dropped. For example, "3/15/2008&lt;TAB&gt;-1,200"
		/// stores 31 Mar 2008 with 1200 under a US culture.
		/// </summary>
		private void PasteMarketValueFromClipboard(string aTransactionRow)
		{
			string[] values = aTransactionRow.Split(new char[]{'\t'});
			if (values.Length < 2)
				return;

			DateTime date;
			decimal amount;
			if (!DateTime.TryParse(values[0], out date))
				return;
			// NumberStyles.Any with the current culture accepts group separators, currency symbols
			// and parentheses, so pasted values can keep their spreadsheet formatting.
			if (!decimal.TryParse(values[1], NumberStyles.Any, NumberFormatInfo.CurrentInfo, out amount))
				return;

			date = new DateTime(date.Year, date.Month, DateTimeFormatInfo.CurrentInfo.Calendar.GetDaysInMonth(date.Year, date.Month));

			MarketValue entity = (MarketValue) Account.MarketValues.FindByKeys(new string[] { "AsOfDate" }, new object[] { date });
			if (entity == null)
			{
				entity = (MarketValue) Account.MarketValues.AddNew();
				entity.AsOfDate = date;
			}				
			entity.Amount = Math.Abs(amount);
		}

		/// <summary>
		/// Unlike market values, every parsed row is appended, with no duplicate check and no
		/// month-end snapping, and the amount keeps its sign. An optional third column becomes the
		/// trimmed description.
		/// </summary>
		private void PasteTransactionFromClipboard(string aTransactionRow)
		{
			string[] values = aTransactionRow.Split(new char[] { '\t' });
			if (values.Length < 2)
				return;
			
			DateTime date;
			decimal amount;
			string description = null;
			
			if (!DateTime.TryParse(values[0], out date))
				return;
			if (!decimal.TryParse(values[1], NumberStyles.Any, NumberFormatInfo.CurrentInfo, out amount))
				return;

			if (values.Length > 2)
				description = values[2].Trim();
			
			Transaction entity = (Transaction)Account.Transactions.AddNew();
			entity.AsOfDate = date;
			entity.Amount = amount;
			if (description != null)
				entity.Description = description;
		}

		#endregion

		#region helper RemoveAllRows ***************************************

		/// <summary>
		/// Does nothing when the set is already empty or the user does not answer Yes. The deletion
		/// runs inside BeginUpdate, so recalculations triggered by deleted rows return early, and a
		/// single recalculation follows in finally.
		/// </summary>
		private void RemoveAllRows(QualaLin.Visual.Controls.QualaLinGrid aGrid)
		{
			if (aGrid.GridEntityEditSupport.EntitySet.GetCurrent().Length == 0 || QualaLin.NonVisual.Support.AppController.MessageBox.ShowQuestion("Remove all rows?") != QualaLin.NonVisual.Support.QualaLinDialogResult.Yes)
				return;
			
			aGrid.BeginUpdate();
			try
			{
				aGrid.GridEntityEditSupport.EntitySet.DeleteAllEntities();
			}
			finally
			{
				aGrid.EndUpdate();
				CalculateAndRefreshPerformanceMetrics();
			}
		}

		#endregion
	}
}
