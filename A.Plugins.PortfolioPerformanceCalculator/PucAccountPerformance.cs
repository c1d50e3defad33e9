/*
 * Displays a performance result passed in through Parameters. On Showing it casts Parameters to
 * the metrics object, pairs its cash flow dates and values into the list the grid reads through
 * GetData, and sets the header, both charts and the metric labels. On Shown the grid reloads and
 * focuses the last cash flow. The copy button puts the metrics' clipboard-format cash flows on the
 * clipboard. Every member that reads _metrics depends on Showing having assigned it first.
 */
namespace A.Plugins.PortfolioPerformanceCalculator
{
	using global::QualaLin.NonVisual.Data.BusinessObjects;
	using global::QualaLin.NonVisual.Support;
	using global::QualaLin.Visual.Controls;
	using global::QualaLin.Visual.Core;
	using global::DevExpress.Data.Filtering;
	using global::DevExpress.Utils;
	using global::DevExpress.XtraBars;
	using global::DevExpress.XtraCharts;
	using global::DevExpress.XtraEditors.Repository;
	using global::DevExpress.XtraGrid;
	using global::DevExpress.XtraGrid.Columns;
	using global::DevExpress.XtraGrid.Views.Grid;
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Data;
	using global::System.Drawing;
	using global::System.Windows.Forms;

	public partial class PucAccountPerformance : PluggableUserControlBase
	{
		public PucAccountPerformance()
		{
			InitializeComponent();
		}
        /// <summary>
        /// Chooses both the caption wording and the sign handling of the deposit and withdrawal
        /// labels, and is passed on to the top chart.
        /// </summary>
        private bool IsTrackTotalPerformance
        {
            get
            {
                return _metrics.PerformanceTracking == BusinessObjects.PortfolioPerformanceCalculator.PerformanceTracking.TotalPerformance;
            }
        }
        /// <summary>
        /// True only when the metrics object is the single-account subtype.
        /// </summary>
        private bool IsSingelAccountPerformance
        {
            get
            {
                return _metrics is Components.PortfolioPerformanceCalculator.PerformanceMetricsSingleAccount;
            }
        }
		private void PucAccountPerformance_Showing(object aSender)
		{
			qualaLinGridCashFlows.Initialize(AppHost, PluginHost.DatabaseSession);

			// A direct cast, so a Parameters value that is not a PerformanceMetricsBase throws
			// InvalidCastException here.
			_metrics = (Components.PortfolioPerformanceCalculator.PerformanceMetricsBase)Parameters;
			// Dates and values are paired by index, so CashFlowValues needs at least as many
			// entries as CashFlowDates.
			for (int i = 0; i < _metrics.CashFlowDates.Length; i++)
				_cashFlow.Add(new BusinessObjects.PortfolioPerformanceCalculator.DateNumber(_metrics.CashFlowDates[i], _metrics.CashFlowValues[i]));

			qualaLinHeader.Caption = _metrics.Caption;
			UpdateTopChart();
            UpdateBottomChart();
			UpdatePerformanceMetrics();
		}
		private void PucAccountPerformance_Shown(object aSender)
		{
			qualaLinGridCashFlows.RefreshData();
			// Focuses the newest cash flow, for example row 4 of 5; an empty list gives handle -1.
			qualaLinGridCashFlows.FocusedRowHandle = _cashFlow.Count - 1;
		}

		private void qualaLinGridCashFlows_GetData(object aSender, GetDataEventHandlerArgs aEventArgs)
		{
			// Hands over the list built in Showing itself, not a copy.
			aEventArgs.Object = _cashFlow;
		}


		private void barItemCopyCashFlowsToExcel_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Guards a click that arrives before Showing has assigned _metrics.
			if (_metrics != null)
				Clipboard.SetDataObject(_metrics.GetCashFlowsInClipboardFormat());
		}

		private void UpdatePerformanceMetrics()
		{
			lblDataRangeDescription.Text = string.Format("Term: {0}", _metrics.DateRangeDescription);
			lblDataRangeDescription2.Text = string.Format("Dates: {0:d}-{1:d}", _metrics.DateStart, _metrics.DateFinish);
			lblTotalReturn.Text = string.Format("{0:P}", _metrics.TotalReturn);
			lblAnnualReturn.Text = string.Format("{0:P}", _metrics.AnnualReturn);
			lblMonthlylReturn.Text = string.Format("{0:P}", _metrics.MonthlyReturn);
			lblBeginningMarketValue.Text = string.Format("{0:N0}", _metrics.MarketValueBeginning);
			// The three-section format forces a sign: 1234.6 shows "+1,235", -50 shows "-50" and 0
			// shows "0".
			lblGainOrLoss.Text = string.Format("{0:'+'#,##0;'-'#,##0;0}", _metrics.GainOrLoss);
			lblEndingMarketValue.Text = string.Format("{0:N0}", _metrics.MarketValueEnding);
			// When total performance is not tracked, the two labels swap sources and are negated
			// to match the Proceeds/Income and Investment/Expense captions; a Proceeds of -300
			// shows as "+300".
			lblInvestments.Text = string.Format("{0:'+'#,##0;'-'#,##0;0}", IsTrackTotalPerformance ? _metrics.Investments : -_metrics.Proceeds);
			lblProceeds.Text = string.Format("{0:'+'#,##0;'-'#,##0;0}", IsTrackTotalPerformance ? _metrics.Proceeds : -_metrics.Investments);
		}
		private void UpdateTopChart()
		{
			chartTop.Titles[0].Text = "Actual Performance";
			lblInvestmentsCaption.Text = IsTrackTotalPerformance ? "Deposits" : "Proceeds/Income";
			lblProceedsCaption.Text = IsTrackTotalPerformance ? "Withdrawals" : "Investment/Expense";

            Support.UpdateChart(chartTop, _metrics.MonthData, IsTrackTotalPerformance, IsSingelAccountPerformance);
		}
        private void UpdateBottomChart()
        {
            chartBottom.Titles[0].Text = "Smoothed Performance Using Calculated Annual Compound Retrun";
            // Relies on the designer order, which adds Market Value first and Gain/Loss second.
            Series marketValue = chartBottom.Series[0];
            Series gainLoss = chartBottom.Series[1];

            // The finally block keeps every BeginUpdate paired with an EndUpdate, even if
            // GetCompoundReturnData throws.
            marketValue.Points.BeginUpdate();
            gainLoss.Points.BeginUpdate();
            try
            {
                marketValue.Points.Clear();
                gainLoss.Points.Clear();

                foreach (var item in _metrics.GetCompoundReturnData())
                {
                    // Skipping an entry in both series keeps the two series on the same set of
                    // dates.
                    if (item.Value.IsPlot)
                    {
                        marketValue.Points.Add(new SeriesPoint(item.Key, new double[] { item.Value.MarketValue }));
                        gainLoss.Points.Add(new SeriesPoint(item.Key, new double[] { item.Value.GainLoss }));
                    }
                }
            }
            finally
            {
                marketValue.Points.EndUpdate();
                gainLoss.Points.EndUpdate();
            }
        }
	}

}
