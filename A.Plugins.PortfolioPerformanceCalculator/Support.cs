/*
 * Rebuilds the points of a four-series DevExpress chart from per-month data. UpdateChart first
 * relabels the first two series for the chosen mode and sets which of the gain/loss and
 * market-value series are visible. It then clears and refills every series inside one batched
 * update. Each month adds points keyed by its Key, skipping zero amounts and missing values.
 */
using A.Components.PortfolioPerformanceCalculator;
using DevExpress.XtraCharts;

namespace A.Plugins.PortfolioPerformanceCalculator
{
	public static class Support
	{

		#region Chart

		public static void UpdateChart(ChartControl aChart, MonthDataSortedList aMonthData
			, bool aIsTrackTotalPerformance, bool aIsShowMarketValueAndGainLoss)
		{
			// The chart must already hold at least four series in this index order, or indexing
			// fails.
			Series seriesProceeds       = aChart.Series[0];
			Series seriesInvestment     = aChart.Series[1];
			Series seriesGainLoss       = aChart.Series[2];
			Series seriesMarketValue    = aChart.Series[3];

			// Series 1 carries deposits or proceeds and series 0 withdrawals or investment,
			// whatever the variable names say.
			seriesInvestment.Name = aIsTrackTotalPerformance ? "Deposits" : "Proceeds/Income";
			seriesProceeds.Name = aIsTrackTotalPerformance ? "Withdrawals" : "Investment/Expense";

			// Market value appears only in total mode, while gain/loss can show in either mode.
			seriesMarketValue.Visible = aIsShowMarketValueAndGainLoss && aIsTrackTotalPerformance;
			seriesGainLoss.Visible = aIsShowMarketValueAndGainLoss;

			// The finally block ends the update on all four series even if adding a point throws.
			seriesProceeds.Points.BeginUpdate();
			seriesInvestment.Points.BeginUpdate();
			seriesMarketValue.Points.BeginUpdate();
			seriesGainLoss.Points.BeginUpdate();

			try
			{
				seriesProceeds.Points.Clear();
				seriesInvestment.Points.Clear();
				seriesMarketValue.Points.Clear();
				seriesGainLoss.Points.Clear();

				foreach (MonthDataBasket _monthData in aMonthData.Values)
				{
					if (aIsTrackTotalPerformance)
					{
						if (_monthData.Proceeds != 0)
							seriesProceeds.Points.Add(new SeriesPoint(_monthData.Key, new double[] { _monthData.Proceeds }));
						if (_monthData.Investment != 0)
							seriesInvestment.Points.Add(new SeriesPoint(_monthData.Key, new double[] { _monthData.Investment }));
					}
					else
					{
						// This mode swaps the series and negates the values: an Investment of 500
						// plots as -500 on series 0.
						if (_monthData.Investment != 0)
							seriesProceeds.Points.Add(new SeriesPoint(_monthData.Key, new double[] { -_monthData.Investment }));
						if (_monthData.Proceeds != 0)
							seriesInvestment.Points.Add(new SeriesPoint(_monthData.Key, new double[] { -_monthData.Proceeds }));
					}
					if (aIsShowMarketValueAndGainLoss)
					{
						if (_monthData.GainLoss.HasValue)
							seriesGainLoss.Points.Add(new SeriesPoint(_monthData.Key, new double[] { _monthData.GainLoss.Value }));
						if (aIsTrackTotalPerformance && _monthData.MarketValue.HasValue)
							seriesMarketValue.Points.Add(new SeriesPoint(_monthData.Key, new double[] { _monthData.MarketValue.Value }));
					}
				}
			}
			finally
			{
				seriesProceeds.Points.EndUpdate();
				seriesInvestment.Points.EndUpdate();
				seriesMarketValue.Points.EndUpdate();
				seriesGainLoss.Points.EndUpdate();
			}
		}

		#endregion

	}
}
