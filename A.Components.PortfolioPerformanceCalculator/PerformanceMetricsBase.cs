/*
 * Holds the performance results for one account and period, computed from a cash flow series that
 * a subclass supplies. Calculate runs once per instance: the subclass's FillSupportDataStructures
 * fills the cash flow list and arrays, then CalculateXirr derives the annual rate by
 * irregular-date IRR and converts it into daily, monthly and total returns plus a text for the
 * span. Failures are recorded through ErrorHandling instead of being thrown, so callers check
 * HasErrors and ErrorMessage. After calculation, GetCompoundReturnData builds chart data from the
 * daily rate and GetCashFlowsInClipboardFormat exports the flows with matching XIRR formulas.
 */
using System;
using System.Collections.Generic;
using System.Text;
using A.BusinessObjects.PortfolioPerformanceCalculator;
using QualaLin.NonVisual.Support;

namespace A.Components.PortfolioPerformanceCalculator
{
    public abstract class PerformanceMetricsBase
    {
        #region member variables
        
        /// <summary>
        /// Filled by subclasses. CreateMissingMonthDataBaskets adds the months missing within each
        /// year.
        /// </summary>
        protected MonthDataSortedList _monthData = new MonthDataSortedList();
        
        private double _totalReturn;
        private double _annualReturn;
        private double _monthlyReturn;
        private double _dailyReturn;
        private string _dateRangeDescription;
        private DateTime _dateStart;
        private DateTime _dateFinish;
        /// <summary>
        /// Set before any work starts, so even a failed run blocks reuse of the instance.
        /// </summary>
        private bool _isCalculated;

        private string _errorMessage;
        private Exception _exception;
        /// <summary>
        /// A subclass may set this before Calculate, which then returns without computing anything.
        /// </summary>
        protected bool _hasErrors = false;
        
        protected PerformanceTracking _performanceTracking;
        protected string _accountCaption;
        /// <summary>
        /// Caption reads the first entry when the period is not multi-year, so at least one year
        /// must be present in that case.
        /// </summary>
        protected List<int> _years;
        protected bool _isMultiYear;
        /// <summary>
        /// Source for GetCompoundReturnData. The two arrays below are what the IRR and the
        /// clipboard export read, paired by index.
        /// </summary>
        protected DateNumberSortedList _cashFlow;
        protected DateTime[] _cashFlowDates;
        protected double[] _cashFlowValues;

        protected double _marketValueBeginning;
        protected double _investments;
        protected double _proceeds;
        protected double _gainOrLoss;
        protected double _marketValueEnding;
        
        #endregion

        #region construction

        protected PerformanceMetricsBase()
        {
        }

        #endregion

        #region public properties

        internal DateNumberSortedList CashFlow
        {
            get { return _cashFlow; }
        }

        public string AccountCaption
        {
            get { return _accountCaption; } 
        }

        public string Caption
        {
            // A multi-year instance shows "All Periods" in brackets after the account caption;
            // otherwise the first year is shown.
            get { return String.Format("{0} ({1})", _accountCaption, _isMultiYear ? "All Periods" : _years[0].ToString()); }
        }

        public PerformanceTracking PerformanceTracking
        {
            get { return _performanceTracking; }
        }

        public MonthDataSortedList MonthData
        {
            get { return _monthData; }
        }

        public DateTime[] CashFlowDates
        {
            get { return _cashFlowDates; }
        }

        public double[] CashFlowValues
        {
            get { return _cashFlowValues; }
        }

        public double MarketValueBeginning
        {
            get { return _marketValueBeginning; }
        }

        public double Investments
        {
            get { return _investments; }
        }

        public double Proceeds
        {
            get { return _proceeds; }
        }

        public double GainOrLoss
        {
            get { return _gainOrLoss; }
        }

        public double MarketValueEnding
        {
            get { return _marketValueEnding; }
        }

        public double TotalReturn
        {
            get { return _totalReturn; }
        }

        public double AnnualReturn
        {
            get { return _annualReturn; }
        }

        public double MonthlyReturn
        {
            get { return _monthlyReturn; }
        }

        public double DailyReturn
        {
            get { return _dailyReturn; }
        }

        public string DateRangeDescription
        {
            get { return _dateRangeDescription; }
        }

        public DateTime DateStart
        {
            get { return _dateStart; }
        }

        public DateTime DateFinish
        {
            get { return _dateFinish; }
        }

        public bool IsMultiYear
        {
            get { return _isMultiYear; }
        }

        /// <summary>
        /// Calculate checks this virtual property rather than the field, so an override can also
        /// stop the calculation.
        /// </summary>
        public virtual bool HasErrors
        {
            get { return _hasErrors; }
        }

        public virtual string ErrorMessage
        {
            get {  return _errorMessage; }
        }

        #endregion

        #region internal methods

        /// <summary>
        /// An instance can be calculated only once. Errors are recorded, not thrown, and the two
        /// XIRR failure types are not logged.
        /// </summary>
        internal void Calculate()
        {
            try
            {
                // Errors already present, for example from input normalization in a subclass, skip
                // the calculation.
                if (HasErrors) return;
                // This exception is caught by the handler below, so a second call records it as an
                // error and logs it rather than throwing to the caller.
                if (_isCalculated) throw new ApplicationException("System Error. Same instance of Performance Calculator can't be used multiple times.");
                _isCalculated = true;
                // Must run first, because CalculateXirr reads the arrays it fills.
                FillSupportDataStructures();
                CalculateXirr();
            }
            catch (Exception ex)
            {
                // The two XIRR failures come from the cash flows themselves and are only reported
                // to the user. Every other exception is also written to the log.
                if (!(ex is IrrCalculationsDoNotConverge)
                    && !(ex is NpvFirstCashFlowMustBeNegative))
                    AppController.Log.WriteException(ex);
                _hasErrors = true;
                _exception = ex;
                // The PerformanceTracking value chooses the wording of the message.
                _errorMessage = ErrorHandling.TransalateToHumanReadable(PerformanceTracking, ex);
            }
        }

        #endregion

        #region protected methods

        protected void CreateMissingMonthDataBaskets()
        {
            _monthData.CreateMissingMonthBasketsForEachYear();
        }

        #endregion

        #region protected methods

        protected abstract void FillSupportDataStructures();

        protected void PurgeEmptyBasketsFromHeadAndTail()
        {
        }

        #endregion

        #region private methods

        /// <summary>
        /// If the second guess also fails, the exception reaches Calculate and is recorded there.
        /// In that case no dates or returns are set.
        /// </summary>
        private void CalculateXirr()
        {
            try
            {
                // The guess of 0.1 is tried first and then -0.1. The error text and the clipboard
                // XIRR formulas use the same two guesses, so keep them in line.
                _annualReturn = Financial.InternalRateOfReturnIrregular(_cashFlowValues, _cashFlowDates, 0.1);
            }
            catch (IrrCalculationsDoNotConverge)
            {
                // try once again reversing the guess
                _annualReturn = Financial.InternalRateOfReturnIrregular(_cashFlowValues, _cashFlowDates, -0.1);
            }
            // The period is bounded by the first and last array elements.
            _dateStart = _cashFlowDates[0];
            _dateFinish = _cashFlowDates[_cashFlowDates.Length - 1];
            // The same span drives both the description and the total return. At 10% a year over
            // 730 days, the total is 1.1^2 - 1 = 0.21.
            TimeSpan timeSpan = _dateFinish - _dateStart;
            // The year and day text uses 365-day years: 400 days reads "1 year 35 days".
            int totalDays = Convert.ToInt32(timeSpan.TotalDays);
            int years = totalDays/365;
            int days = totalDays%365;
            // A zero-day span leaves the description empty.
            string yearsWord = years == 0 ? string.Empty : (years == 1 ? "1 year " : String.Format("{0} years ", years));
            string daysWord = days == 0 ? string.Empty : (days == 1 ? "1 day" : String.Format("{0} days", days));
            _dateRangeDescription = yearsWord + daysWord;

            // The annual rate is spread geometrically: at 10% a year the daily return is about
            // 0.000261 and the monthly about 0.00797.
            _dailyReturn = Math.Pow(1 + _annualReturn, (double)1/365) - 1;
            _monthlyReturn = Math.Pow(1 + _annualReturn, (double)1/12) - 1;
            // Compounds the daily rate over the exact span, fractional days included.
            _totalReturn = Math.Pow(1 + _dailyReturn, timeSpan.TotalDays) - 1;
        }

        #endregion

        /// <summary>
        /// Uses the daily rate set by Calculate. Before a successful calculation that rate is 0.
        /// </summary>
        public DayDataSortedList GetCompoundReturnData()
        {
            DayDataSortedList result =  new DayDataSortedList();
            // Signs are flipped back so that money paid in is positive in the chart data.
            foreach (KeyValuePair<DateTime, double> cashFlowPair in _cashFlow)
                result.AddCashFlow(cashFlowPair.Key, -cashFlowPair.Value);
            result.Calculate(_dailyReturn);
            return result;
        }

        public string GetCashFlowsInClipboardFormat()
        {
            StringBuilder sb = new StringBuilder();
            if (CashFlowDates != null)
            {
                // The third column holds the XIRR-signed flows that the formulas below read from
                // column C.
                sb.AppendLine("Date\tCash Flows\tXIRRCash Flows");
                // The second column shows stored values as they are for InvestmentsOnly and
                // sign-flipped otherwise. The third column always holds the raw values.
                for (int i = 0; i < CashFlowDates.Length; i++)
                    sb.AppendLine(string.Format("{0:d}\t{1:F2}\t{2:F2}", 
                                                CashFlowDates[i], 
                                                (_performanceTracking == PerformanceTracking.InvestmentsOnly ? 1 : -1)*CashFlowValues[i],
                                                CashFlowValues[i]));
                // Data starts on row 2 below the header, so the last row is Length + 1.
                sb.AppendLine(string.Format("XIRR\t\t=XIRR(C2:C{0}, A2:A{0}, 0.1)", CashFlowDates.Length + 1));
                // Mirrors the -0.1 fallback in CalculateXirr, so a spreadsheet check follows the
                // same two attempts.
                sb.AppendLine(string.Format("XIRR\t\t=XIRR(C2:C{0}, A2:A{0}, -0.1)", CashFlowDates.Length + 1));
            }
            // Empty when the cash flow dates were never filled.
            return sb.ToString();
        }
    }
}
