/*
 * Abstract base that caches one metrics object per year; the subclass creates each one and it is
 * calculated once on first access. Index -1 holds the total for all periods. Available years are
 * also produced once by the subclass and cached. ClearCache drops both caches so they are rebuilt
 * on the next read.
 */
using System;
using System.Collections.Generic;
using A.BusinessObjects.PortfolioPerformanceCalculator;

namespace A.Components.PortfolioPerformanceCalculator
{
    public abstract class PerformanceCalculatorBase
    {
        public const int TOTAL_FOR_ALL_PERIODS_INDEX = -1;
        public const string TOTAL_FOR_ALL_PERIODS_CAPTION = "All Periods";

        private SortedList<int, PerformanceMetricsBase> _performanceMetricsList = new SortedList<int, PerformanceMetricsBase>();
        private List<int> _availableYears;
        private String _caption;
        private PerformanceTracking _performanceTracking;

        public PerformanceCalculatorBase(PerformanceTracking aPerformanceTracking)
        {
            _performanceTracking = aPerformanceTracking;
        }

        protected abstract List<int> InferAvailableYears();
        protected abstract PerformanceMetricsBase CreatePerformanceMetrics(int aYear);

        protected void ClearCache()
        {
            _availableYears = null;
            _performanceMetricsList.Clear();
        }
        
        public virtual void ClearData()
        {
            ClearCache();
        }

        #region public properties

        public PerformanceTracking PerformanceTracking
        {
            get { return _performanceTracking; }
        }

        public List<int> AvailableYears
        {
            // Asks the subclass only when the cache is empty, which is on first read or after
            // ClearCache.
            get {  return _availableYears == null ? (_availableYears = InferAvailableYears()) : _availableYears; }
        }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        /// <summary>
        /// The result is stored before Calculate runs, and a null result is stored too. Because of
        /// this, the subclass is not asked again for that year until the cache is cleared.
        /// </summary>
        public PerformanceMetricsBase this[int aYear]
        {
            get
            {   if (!_performanceMetricsList.ContainsKey(aYear))
                {
                    PerformanceMetricsBase result = CreatePerformanceMetrics(aYear);
                    _performanceMetricsList.Add(aYear, result);
                    if (result != null) result.Calculate();
                }
                return _performanceMetricsList[aYear];
            }
        }

        public PerformanceMetricsBase this[string aYear]
        {
            // A case-insensitive match on the caption maps to -1. Any other text goes through
            // Convert.ToInt32, which throws FormatException for non-numeric text and turns null
            // into year 0.
            get
            {   return String.Compare(aYear, TOTAL_FOR_ALL_PERIODS_CAPTION, true) == 0 ? this[TOTAL_FOR_ALL_PERIODS_INDEX] : this[Convert.ToInt32(aYear)];
            }
        }

        public PerformanceMetricsBase TotalPerformance
        {
            get { return this[TOTAL_FOR_ALL_PERIODS_INDEX]; }
        }

        #endregion
    }
}
