/*
 * Builds a daily series from cash flows. AddCashFlow sums amounts per calendar day, and Calculate
 * fills every day from the first to the last with a running invested total, a market value grown
 * by a fixed daily return, and a gain or loss. Calculate results are reused until AddCashFlow is
 * called again.
 */
using System;
using System.Collections.Generic;

namespace A.Components.PortfolioPerformanceCalculator
{
    public class DayDataSortedList : SortedList<DateTime, DayDataBasket>
    {
        #region member variables

        private bool _isCalculated = false;

        #endregion

        public void AddCashFlow(DateTime aAsOfDate, double aValue)
        {
            // Dropping the time of day makes flows on the same date share one basket.
            DateTime key = aAsOfDate.Date;

            DayDataBasket basket;
            if (ContainsKey(key))
                basket = this[key];
            else
            {
                basket = new DayDataBasket();
                Add(key, basket);
            }
            basket.Invested += aValue;
            _isCalculated = false;
        }

        public void Calculate(double aDailyReturn)
        {
            // Skips a rerun when nothing was added since the last one.
            if (_isCalculated || Count == 0)
                return;

            DateTime start = Keys[0];
            DateTime finish = Keys[Keys.Count - 1];
            double lastInvested = 0;
            double lastMarketValue = 0;
            int days = (finish - start).Days + 1;
            // Thins the filler days so that about 200 of them are plotted. For example, 1000 days
            // gives divider 1000/200+1 = 6, so every sixth filler day is plotted, and under 200
            // days the divider is 1. Days with flows and the day before each are always plotted.
            int divider = Convert.ToInt32(days/200) + 1;
            int counter = 0;

            while (start <= finish)
            {
                DayDataBasket dayDataBasket;
                if (ContainsKey(start))
                {
                    dayDataBasket = this[start];
                    // The market value is yesterday's grown value plus today's flow.
                    lastMarketValue += dayDataBasket.Invested;
                    dayDataBasket.IsPlot = true;
                    if (start > Keys[0])
                        this[start.AddDays(-1)].IsPlot = true;
                }
                else 
                {
                    dayDataBasket = new DayDataBasket();
                    Add(start, dayDataBasket);
                    dayDataBasket.IsPlot = counter%divider == 0;
                }
                // On the last day the market value is the negated flow recorded for that day, and
                // gain or loss is minus the cumulative invested total.
                dayDataBasket.MarketValue = (start == finish) 
                    ? -dayDataBasket.Invested
                    : lastMarketValue;
                dayDataBasket.Invested += lastInvested;
                dayDataBasket.GainLoss = ((start == finish) 
                    ? 0 
                    : dayDataBasket.MarketValue) - dayDataBasket.Invested;
                // Compounds once per calendar day; for example, 100 at a rate of 0.001 becomes
                // 100.1 the next day.
                lastMarketValue = dayDataBasket.MarketValue*(1 + aDailyReturn);
                lastInvested = dayDataBasket.Invested;
                start = start.AddDays(1);
                counter++;
            }

            _isCalculated = true;
        }
    }
}
