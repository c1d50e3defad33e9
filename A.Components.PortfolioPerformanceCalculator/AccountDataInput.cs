/*
 * Collects dated transaction amounts and market values for one account. Normalize picks a starting
 * and a finishing market value, drops transactions dated after the finish, and records which years
 * the data covers. Any exception inside Normalize is caught and kept in HasErrors and ErrorMessage
 * rather than thrown. CashFlow then turns the start value, the transactions and the finish value
 * into one signed series. That series is built and cached on first read, so the lists must be
 * filled and Normalize called before CashFlow is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace A.Components.PortfolioPerformanceCalculator
{
    public class AccountDataInput
    {
        #region Member Variables

        private DateNumberSortedList _transactionList = new DateNumberSortedList();
        private DateNumberSortedList _marketValueList = new DateNumberSortedList();
        /// <summary>
        /// Built once by CashFlow and never reset, so later changes to the lists or a repeated
        /// Normalize call do not reach it.
        /// </summary>
        private DateNumberSortedList _cashFlow;
        private DateTime _dateOfStartMarketValue;
        private DateTime _dateOfFinishMarketValue;
        private bool _isStartMarketValueExists = false;
        private bool _isFinishMarketValueExists = false;
        private double _startMarketValue = 0;
        private double _finishMarketValue = 0;
        /// <summary>
        /// Null means all years; only Normalize sets it.
        /// </summary>
        private int? _requestedYear = null;
        private List<int> _availableYears = new List<int>();
        private bool _hasErrors = false;
        private string _errorMessage;

        #endregion

        #region Public Properties

        public DateNumberSortedList TransactionList
        {
            get { return _transactionList; }
        }

        public DateNumberSortedList MarketValueList
        {
            get { return _marketValueList; }
        }

        public int? RequestedYear
        {
            get { return _requestedYear; }
        }

        public List<int> AvailableYears
        {
            get { return _availableYears; }
        }

        public double StartMarketValue
        {
            get { return _startMarketValue; }
        }

        public double FinishMarketValue
        {
            get { return _finishMarketValue; }
        }

        public bool HasErrors
        {
            get { return _hasErrors; }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A second call appends to AvailableYears again and keeps the start and finish flags set
        /// by the first call.
        /// </summary>
        public void Normalize(int? aYear)
        {
            try
            {
                _requestedYear = aYear;
                if (_transactionList.Count == 0)
                {
                    // With no transactions, at least two market values are needed, and the first
                    // and last become start and finish. For example, values on three dates use the
                    // earliest as start and the latest as finish and ignore the middle one.
                    if (_marketValueList.Count < 2)
                        throw new ApplicationException(string.Format("There is not enough data to calculate account performance metrics{0}.",
                                                                     aYear == null ? string.Empty : " for individual period " + aYear.ToString()));
                    else
                    {
                        // we got only market values. So all of them must be used
                        _isStartMarketValueExists = _isFinishMarketValueExists = true;
                        _dateOfStartMarketValue = _marketValueList.Keys[0];
                        _dateOfFinishMarketValue = _marketValueList.Keys[_marketValueList.Count - 1];
                        _startMarketValue = _marketValueList[_dateOfStartMarketValue];
                        _finishMarketValue = _marketValueList[_dateOfFinishMarketValue];
                    }
                }
                else
                {
                    // A start value exists only if the earliest market value is strictly earlier
                    // than the first transaction; one on the same date is not taken as the start.
                    if (_marketValueList.Count > 0 && _marketValueList.Keys[0] < _transactionList.Keys[0])
                    {
                        _isStartMarketValueExists = true;
                        _dateOfStartMarketValue = _marketValueList.Keys[0];
                        _startMarketValue = _marketValueList[_dateOfStartMarketValue];            
                    }
                    // With two or more market values the last one is the finish, even if later
                    // transactions exist; those are then dropped below. A single market value is
                    // the finish only if it was not taken as the start and falls after the last
                    // transaction. So a lone value before all transactions is a start only, and a
                    // lone value after them is a finish only.
                    if (_marketValueList.Count > 1 
                        || (_marketValueList.Count == 1 
                            && !_isStartMarketValueExists 
                            && _marketValueList.Keys[0] > _transactionList.Keys[_transactionList.Count - 1]))
                    {
                        _isFinishMarketValueExists = true;
                        _dateOfFinishMarketValue = _marketValueList.Keys[_marketValueList.Count - 1];
                        _finishMarketValue = _marketValueList[_dateOfFinishMarketValue];
                    }
                }
                // Removes from the end of TransactionList itself, so callers reading the list
                // afterwards see the trimmed data.
                if (_isFinishMarketValueExists)
                    while (_transactionList.Count > 0 && _transactionList.Keys[_transactionList.Count - 1] > _dateOfFinishMarketValue)
                        _transactionList.RemoveAt(_transactionList.Count - 1);
                // A requested year is listed as the only year without checking that any data falls
                // in it.
                if (aYear == null)
                    InferAvailableYears();
                else
                    _availableYears.Add(aYear.Value);
            }
            catch (Exception ex)
            {
                // Fields assigned before the exception keep their values.
                _hasErrors = true;
                _errorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Gathers the years of both lists into an ascending list without duplicates.
        /// </summary>
        private void InferAvailableYears()
        {
            foreach (DateTime dateTime in _marketValueList.Keys)
                AddYearIfNotInTheList(dateTime.Year);
            foreach (DateTime dateTime in _transactionList.Keys)
                AddYearIfNotInTheList(dateTime.Year);
        }

        private void AddYearIfNotInTheList(int aYear)
        {
            // BinarySearch needs a sorted list, which the Sort after every insert keeps.
            if (_availableYears.BinarySearch(aYear) < 0)
            {
                _availableYears.Add(aYear);
                _availableYears.Sort();
            }
        }

        #endregion

        #region internal properties

        /// <summary>
        /// Signs follow the convention that money going in is negative: the start value and every
        /// transaction are negated and the finish value stays positive. For example, start 1000,
        /// deposit 200 and finish 1300 give -1000, -200 and +1300. SortedList.Add throws if two
        /// entries share a date, such as a transaction on the finish date.
        /// </summary>
        internal DateNumberSortedList CashFlow
        {
            get
            {
                if (_cashFlow == null)
                {
                    _cashFlow = new DateNumberSortedList();
                    if (_isStartMarketValueExists)
                        _cashFlow.Add(_dateOfStartMarketValue, -_startMarketValue);
                    foreach (KeyValuePair<DateTime, double> pair in _transactionList)
                        _cashFlow.Add(pair.Key, -pair.Value);
                    if (_isFinishMarketValueExists)
                        _cashFlow.Add(_dateOfFinishMarketValue, _finishMarketValue);
                }
                return _cashFlow;
            }
        }

        #endregion
    }
}
