/*
 * Holds totals for one calendar month, keyed by the first day of that month so that any date in
 * the month maps to the same key. Investment and Proceeds start at zero, while MarketValue and
 * GainLoss stay null until set. This lets a month with no valuation be told apart from one valued
 * at zero.
 */
using System;

namespace A.Components.PortfolioPerformanceCalculator
{
    public class MonthDataBasket
    {
        #region member variables

        private DateTime _key;
        private double _investment;
        private double _proceeds;
        private double? _marketValue;
        private double? _gainLoss;

        #endregion

        #region construction

        internal MonthDataBasket(DateTime aDateTime)
        {
            _key = GenerateBasketKey(aDateTime);
        }

        internal MonthDataBasket(int aYear, int aMonth)
        {
            _key = GenerateBasketKey(aYear, aMonth);
        }

        #endregion

        /// <summary>
        /// Zero and null count alike, so a basket whose values were all set to zero still reports
        /// empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return _investment == 0
                    && _proceeds == 0
                    && (!_marketValue.HasValue || _marketValue == 0)
                    && (!_gainLoss.HasValue || _gainLoss == 0);
            }
        }

        public string Caption
        {
            // Shows the abbreviated month name and a two-digit year, formatted with the current
            // culture.
            get { return String.Format("{0:MMM yy}", _key); }
        }

        public DateTime Key
        {
            get { return _key; }
        }

        public double Investment
        {
            get { return _investment; }
            internal set { _investment = value; }
        }

        public double Proceeds
        {
            get { return _proceeds; }
            internal set { _proceeds = value; }
        }

        public double? MarketValue
        {
            get { return _marketValue; }
            internal set { _marketValue = value; }
        }

        public double? GainLoss
        {
            get { return _gainLoss; }
            internal set { _gainLoss = value; }
        }

        /// <summary>
        /// Drops the day and time, so every date in a month gives the same key.
        /// </summary>
        internal static DateTime GenerateBasketKey(DateTime aDateTime)
        {
            return GenerateBasketKey(aDateTime.Year, aDateTime.Month);
        }

        internal static DateTime GenerateBasketKey(int aYear, int aMonth)
        {
            // DateTime throws ArgumentOutOfRangeException for a month outside 1 to 12.
            return new DateTime(aYear, aMonth, 1);
        }
    }
}
