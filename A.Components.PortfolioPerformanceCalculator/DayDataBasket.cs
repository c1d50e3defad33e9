/*
 * Holds one day's figures: invested amount, market value, gain or loss, and whether the day is
 * plotted. Only code in the same assembly can set them, as DayDataSortedList.Calculate does.
 */
namespace A.Components.PortfolioPerformanceCalculator
{
    public class DayDataBasket
    {
        #region member variables

        /// <summary>
        /// Holds the day's net cash flow until Calculate turns it into the running total.
        /// </summary>
        private double _invested;
        private double _marketValue;
        private double _gainLoss;
        private bool _isPlot;

        #endregion

        #region public properties

        public double Invested
        {
            get { return _invested; }
            internal set { _invested = value; }
        }

        public double MarketValue
        {
            get { return _marketValue; }
            internal set { _marketValue = value; }
        }

        public double GainLoss
        {
            get { return _gainLoss; }
            internal set { _gainLoss = value; }
        }

        public bool IsPlot
        {
            get { return _isPlot; }
            internal set { _isPlot = value; }
        }

        #endregion
    }
}
