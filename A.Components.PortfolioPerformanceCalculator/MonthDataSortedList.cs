/*
 * Keeps month baskets ordered by month key and creates them on demand through GetBasketFor. The
 * gap-filling and trimming methods give a continuous month range. BackfillGainsAndLosses then
 * derives each month's gain or loss from the cumulative flows.
 */
using System;
using System.Collections.Generic;

namespace A.Components.PortfolioPerformanceCalculator
{
    public class MonthDataSortedList : SortedList<DateTime, MonthDataBasket>
    {
        #region internal methods

        /// <summary>
        /// The base Add throws ArgumentException if the month is already present, which is why
        /// GetBasketFor checks first.
        /// </summary>
        internal void Add(int aYear, int aMonth)
        {
            base.Add(MonthDataBasket.GenerateBasketKey(aYear, aMonth), new MonthDataBasket(aYear, aMonth));
        }

        internal MonthDataBasket GetBasketFor(DateTime aDateTime)
        {
            return GetBasketFor(aDateTime.Year, aDateTime.Month);
        }

        internal MonthDataBasket GetBasketFor(int aYear, int aMonth)
        {
            DateTime key = MonthDataBasket.GenerateBasketKey(aYear, aMonth);
            if (!ContainsKey(key))
                Add(aYear, aMonth);
            return this[key];
        }

        /// <summary>
        /// Trims only the ends; empty months between non-empty ones stay.
        /// </summary>
        internal void PurgeEmptyBasketsFromHeadAndTail()
        {
            while (Count > 0 && Values[0].IsEmpty)
                Remove(Keys[0]);
            while (Count > 0 && Values[Count - 1].IsEmpty)
                Remove(Keys[Count - 1]);
        }

        /// <summary>
        /// The loop stops before the last key, which already exists. For example, keys for January
        /// and April get February and March added.
        /// </summary>
        internal void CreateMissingMonthBasketsForEachYear()
        {
            if (Keys.Count == 0) return;

            DateTime start = Keys[0];
            DateTime finish = Keys[Keys.Count - 1];
            while (start < finish)
            {
                if (!ContainsKey(MonthDataBasket.GenerateBasketKey(start)))
                    Add(start.Year, start.Month);
                start = start.AddMonths(1);
            }
        }

        /// <summary>
        /// The running sum includes the current month's flows. For example, beginning 1000, an
        /// investment of 200 in month one and a market value of 1300 in month two give
        /// 1300-1000-200 = 100. The first month is always 0. Other months without a market value
        /// keep their gain or loss, except the last, which treats its market value as zero.
        /// </summary>
        internal void BackfillGainsAndLosses(double aBeginningMarketValue)
        {
            double investmentProceeds = 0;

            for (int i = 0; i < Count; i++)
            {
                MonthDataBasket basket = Values[i];
                investmentProceeds += basket.Investment + basket.Proceeds;
                if (i == 0)
                    basket.GainLoss = 0;
                else if (basket.MarketValue != null)
                    basket.GainLoss = basket.MarketValue.Value - aBeginningMarketValue - investmentProceeds;
                else if (i == Count - 1)
                    basket.GainLoss = 0 - aBeginningMarketValue - investmentProceeds;
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Index of the first basket with a market value or gain or loss set; null when there is
        /// none.
        /// </summary>
        private int? IndexOfFirstNonEmptyBasket
        {
            get
            {
                for (int i = 0; i < Count; i++)
                    if (Values[i].MarketValue != null || Values[i].GainLoss != null)
                        return i;
                return null;
            }
        }

        /// <summary>
        /// Same test as above, scanning from the end.
        /// </summary>
        private int? IndexOfLastNonEmptyBasket
        {
            get
            {
                for (int i = Count - 1; i >= 0; i--)
                    if (Values[i].MarketValue != null || Values[i].GainLoss != null)
                        return i;
                return null;
            }
        }

        #endregion
    }
}
