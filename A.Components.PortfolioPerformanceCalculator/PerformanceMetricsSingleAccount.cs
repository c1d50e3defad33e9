/*
 * Computes metrics for one account from an AccountDataInput. It fills the inherited month baskets
 * and totals from market values and transactions, then copies the account's cash-flow series into
 * parallel date and value arrays. Errors the input recorded during Normalize take precedence over
 * the base's own error state.
 */
using System;
using System.Collections.Generic;
using A.BusinessObjects.PortfolioPerformanceCalculator;

namespace A.Components.PortfolioPerformanceCalculator
{
	public class PerformanceMetricsSingleAccount : PerformanceMetricsBase
	{
        #region member variables

        private AccountDataInput _dataInput;

        #endregion

        #region public properties

        public override string ErrorMessage
        {
            get { return _dataInput.HasErrors ? _dataInput.ErrorMessage : base.ErrorMessage; }
        }

        public override bool HasErrors
        {
            get { return _dataInput.HasErrors || base.HasErrors; }
        }

        #endregion

        #region constriction

        /// <summary>
        /// Years come straight from the input, so Normalize must have run before construction; more
        /// than one year sets multi-year mode.
        /// </summary>
        internal PerformanceMetricsSingleAccount(PerformanceTracking aPerformanceTracking, string aAccountCaption, AccountDataInput aDataInput) : base()
        {
            _performanceTracking = aPerformanceTracking;
            _accountCaption = aAccountCaption;
            _dataInput = aDataInput;
            _years = aDataInput.AvailableYears;
            _isMultiYear = _years.Count > 1;
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Baskets must be filled before the missing months between them can be created; cash flows
        /// come last.
        /// </summary>
        protected override void FillSupportDataStructures()
        {
            FillMonthDataBaskets();
            CreateMissingMonthDataBaskets();
            FillCashFlows();
        }
        
        #endregion

        #region private methods

        private void FillMonthDataBaskets()
        {
            foreach (KeyValuePair<DateTime, double> pair in _dataInput.MarketValueList)
                _monthData.GetBasketFor(pair.Key).MarketValue = pair.Value;
            foreach (KeyValuePair<DateTime, double> pair in _dataInput.TransactionList)
            {
                MonthDataBasket basket = _monthData.GetBasketFor(pair.Key);
                // Positive amounts count as investments, while zero or negative ones count as
                // proceeds, so proceeds sum to a negative number. For example, begin 1000, invest
                // 500, withdraw -200 and end 1400 give a gain of 1400-1000-500-(-200) = 100.
                if (pair.Value > 0)
                {
                    basket.Investment += pair.Value;
                    _investments += pair.Value;
                }
                else
                {
                    basket.Proceeds += pair.Value;
                    _proceeds += pair.Value;
                }
            }
            _marketValueBeginning = _dataInput.StartMarketValue;
            _marketValueEnding = _dataInput.FinishMarketValue;
            _gainOrLoss = MarketValueEnding - MarketValueBeginning - Investments - Proceeds;
            _monthData.BackfillGainsAndLosses(_marketValueBeginning);
        }

        private void FillCashFlows()
        {
            // Reading CashFlow builds and caches the series inside the input on first use.
            _cashFlow = _dataInput.CashFlow;
            _cashFlowDates = new DateTime[_cashFlow.Keys.Count];
            _cashFlowValues = new double[_cashFlow.Values.Count];
            for (int i = 0; i < _cashFlow.Keys.Count; i++)
            {
                _cashFlowDates[i] = _cashFlow.Keys[i];
                _cashFlowValues[i] = _cashFlow.Values[i];
            }
        }

        #endregion
    }
}
