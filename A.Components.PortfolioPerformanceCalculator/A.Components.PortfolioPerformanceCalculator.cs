/*
 * Builds performance metrics for one account or for a set of accounts, each per year or across all
 * years. A single-account calculator gathers dated transaction amounts and month-end market
 * values, then slices them by year into an AccountDataInput that feeds
 * PerformanceMetricsSingleAccount. The multi-account calculator wraps one single-account
 * calculator per account and takes the union of their years. Its metrics object sums each
 * account's year metrics, month baskets and cash flows. Every add or clear on a single account
 * changes the data those metrics read, so each add ends with ClearCache.
 */
using System;
using System.Collections.Generic;
using A.BusinessObjects.PortfolioPerformanceCalculator;
using QualaLin.NonVisual.Support;
using QualaLin.NonVisual.Data.BusinessObjects;

namespace A.Components.PortfolioPerformanceCalculator
{
	//=============================================================================
	//	class PerformanceCalculatorSingleAccount
	//=============================================================================
	public class PerformanceCalculatorSingleAccount : PerformanceCalculatorBase
	{
		/// <summary>
		/// Net transaction amount per day, keyed by that day at noon, so several transactions on
		/// one day share one entry.
		/// </summary>
		private DateNumberSortedList _transactionList = new DateNumberSortedList();
		/// <summary>
		/// Market value per month, keyed by the date Utils.ConvertToEndOfMonthDateTime returns.
		/// </summary>
		private DateNumberSortedList _marketValueList = new DateNumberSortedList();

		//-------------------------------------------------------------------------
		//	Constructor 1
		//-------------------------------------------------------------------------
		public PerformanceCalculatorSingleAccount(PerformanceTracking aPerformanceTracking)
			: base(aPerformanceTracking)
		{
		}
		//-------------------------------------------------------------------------
		//	Constructor 2
		//-------------------------------------------------------------------------
		public PerformanceCalculatorSingleAccount(Account aAccount)
			: base(aAccount.PerformanceTracking)
		{
			// The caption comes from the account, while the multi-account calculator uses a fixed
			// one.
			Caption = aAccount.ToString();
			foreach (Transaction transaction in aAccount.Transactions)
			{
				AddTransaction(transaction.AsOfDate, (double)transaction.Amount);
			}
			// Market values are loaded only for TotalPerformance accounts; an InvestmentsOnly
			// account is built from transactions alone.
			if (aAccount.PerformanceTracking == PerformanceTracking.TotalPerformance)
			{
				foreach (MarketValue marketValue in aAccount.MarketValues)
				{
					AddMarketValue(marketValue.AsOfDate, (double)marketValue.Amount);
				}
			}
		}
		//-------------------------------------------------------------------------
		//	AddTransaction
		//-------------------------------------------------------------------------
		public void AddTransaction(DateTime aDate, double aAmount)
		{
			// Dropping the time of day makes a 09:30 and a 17:00 transaction on the same day both
			// map to 12:00, so the ContainsKey branch below sums them.
			DateTime fixedDate = new DateTime(aDate.Year, aDate.Month, aDate.Day, 12, 0, 0);
			// Under InvestmentsOnly tracking the sign of every amount is flipped before storage;
			// TotalPerformance amounts keep the sign they were given. An amount of 100 is stored
			// as -100 under InvestmentsOnly.
			double fixedAmount = PerformanceTracking == PerformanceTracking.InvestmentsOnly ? -aAmount : aAmount;
			// A second amount on an existing key is added to the first rather than replacing it:
			// 100 and 50 on one day store 150.
			if (_transactionList.ContainsKey(fixedDate))
				_transactionList[fixedDate] += fixedAmount;
			else
				_transactionList.Add(fixedDate, fixedAmount);
			ClearCache();
		}
		//-------------------------------------------------------------------------
		//	AddMarketValue
		//-------------------------------------------------------------------------
		public void AddMarketValue(DateTime aDateEndOfMonth, double aAmount)
		{
			// Values in the same month are expected to land on one key, and a repeated key is
			// summed like transactions are.
			DateTime endOfMonthDate = Utils.ConvertToEndOfMonthDateTime(aDateEndOfMonth);
			if (_marketValueList.ContainsKey(endOfMonthDate))
				_marketValueList[endOfMonthDate] += aAmount;
			else
				_marketValueList.Add(endOfMonthDate, aAmount);
			ClearCache();
		}
		//-------------------------------------------------------------------------
		//	ClearData
		//-------------------------------------------------------------------------
		public override void ClearData()
		{
			// The base data is cleared first, then both lists this class owns.
			base.ClearData();
			_transactionList.Clear();
			_marketValueList.Clear();
		}
		//-------------------------------------------------------------------------
		//	InferAvailableYears
		//-------------------------------------------------------------------------
		protected override List<int> InferAvailableYears()
		{
			// We are using AccountDataInputForAYear(null) to infer all years.
			return AccountDataInputForAYear(null).AvailableYears;
		}
		//-------------------------------------------------------------------------
		//	AccountDataInputForAYear
		//-------------------------------------------------------------------------
		private AccountDataInput AccountDataInputForAYear(int? aYear)
		{
			// A null year copies every entry, which is how InferAvailableYears sees all years at
			// once; a year copies only that year's slice.
			AccountDataInput result = new AccountDataInput();
			foreach (KeyValuePair<DateTime, double> t in _transactionList)
			{
				if (!aYear.HasValue || t.Key.Year == aYear.Value)
					result.TransactionList.Add(t.Key, t.Value);
			}
			foreach (KeyValuePair<DateTime, double> t in _marketValueList)
			{
				// For a given year the prior December's market value is kept as well. For 2021,
				// entries in 2021 plus the 2020-12 entry are copied, while 2020-11 is dropped.
				if (!aYear.HasValue || ((t.Key.Year == aYear.Value) || ((t.Key.Year == aYear.Value - 1) && (t.Key.Month == 12))))
					result.MarketValueList.Add(t.Key, t.Value);
			}
			// Normalize receives the same filter, null when all years were requested.
			result.Normalize(aYear);
			return result;
		}
		//-------------------------------------------------------------------------
		//	CreatePerformanceMetrics
		//-------------------------------------------------------------------------
		protected override PerformanceMetricsBase CreatePerformanceMetrics(int aYear)
		{
			// -1 means all years combined. Any other year is built only when BinarySearch finds it
			// in AvailableYears, so an unlisted year returns null instead of empty metrics.
			if (aYear == -1)
				return new PerformanceMetricsSingleAccount(PerformanceTracking, Caption, AccountDataInputForAYear(null));
			else if (AvailableYears.BinarySearch(aYear) >= 0)
				return new PerformanceMetricsSingleAccount(PerformanceTracking, Caption, AccountDataInputForAYear(aYear));
			else
				return null;
		}
	}//class PerformanceCalculatorSingleAccount

	//=============================================================================
	//	class PerformanceCalculatorMultiAccount
	//=============================================================================
	public class PerformanceCalculatorMultiAccount : PerformanceCalculatorBase
	{
		/// <summary>
		/// One calculator per account passed to the constructor, in the order of the AccountSet,
		/// and shared by reference with every PerformanceMetricsMultiAccount this class creates.
		/// </summary>
		private List<PerformanceCalculatorSingleAccount> _singleAccountPerformanceCalculators =
			new List<PerformanceCalculatorSingleAccount>();

		//-------------------------------------------------------------------------
		//	Property SingleAccountPerformanceCalculators
		//-------------------------------------------------------------------------
		public List<PerformanceCalculatorSingleAccount> SingleAccountPerformanceCalculators
		{
			get { return this._singleAccountPerformanceCalculators; }
		}

		//-------------------------------------------------------------------------
		//	Constructor
		//-------------------------------------------------------------------------
		public PerformanceCalculatorMultiAccount(
			PerformanceTracking aPerformanceTracking,
			AccountSet aAccounts)
			: base(aPerformanceTracking)
		{
			foreach (Account account in aAccounts)
			{
				// Mixing tracking modes is rejected because AddTransaction flips signs only under
				// InvestmentsOnly, so mixed accounts would add amounts of opposite sign
				// conventions. The first mismatching account aborts the whole construction.
				if (account.PerformanceTracking != aPerformanceTracking) throw (
					new ApplicationException("The individual account Performance Tracking settings don't match the expected one.")
				);
				_singleAccountPerformanceCalculators.Add(new PerformanceCalculatorSingleAccount(account));
			}
			Caption = "All Accounts";
		}
		//-------------------------------------------------------------------------
		//	AddYearIfNotInTheList
		//-------------------------------------------------------------------------
		private void AddYearIfNotInTheList(List<int> aYearList, int aYear)
		{
			// BinarySearch is negative only when the year is absent, and it needs the list in
			// ascending order. Adding [2020] to [2019, 2021] appends it and re-sorts to [2019,
			// 2020, 2021], keeping that order for the next call.
			if (aYearList.BinarySearch(aYear) < 0)
			{
				aYearList.Add(aYear);
				aYearList.Sort();
			}
		}
		//-------------------------------------------------------------------------
		//	InferAvailableYears
		//-------------------------------------------------------------------------
		protected override List<int> InferAvailableYears()
		{
			// The union of the years of all accounts, each year once and in ascending order. With
			// no accounts it is empty.
			List<int> result = new List<int>();
			foreach (PerformanceCalculatorSingleAccount aPerformanceCalculator in _singleAccountPerformanceCalculators)
			{
				foreach (int y in aPerformanceCalculator.AvailableYears)
				{
					AddYearIfNotInTheList(result, y);
				}
			}
			return result;
		}
		//-------------------------------------------------------------------------
		//	CreatePerformanceMetrics
		//-------------------------------------------------------------------------
		protected override PerformanceMetricsBase CreatePerformanceMetrics(int aYear)
		{
			// Unlike the single-account version, this builds metrics for any year, including -1
			// and years no account has. Accounts without usable data for the year are skipped
			// later when the sums are filled.
			return new PerformanceMetricsMultiAccount(
				PerformanceTracking,
				_singleAccountPerformanceCalculators,
				Caption,
				aYear);
		}
	}//class PerformanceCalculatorMultiAccount

	//=============================================================================
	//	class PerformanceMetricsMultiAccount
	//=============================================================================
	public class PerformanceMetricsMultiAccount : PerformanceMetricsBase
	{
		/// <summary>
		/// The same list the multi-account calculator owns, so metrics are read from the
		/// calculators when filling, not when this object is constructed.
		/// </summary>
		private List<PerformanceCalculatorSingleAccount> _singleAccountPerformanceCalculators;

		//=============================================================================
		//	Private Properties
		//=============================================================================

		//-------------------------------------------------------------------------
		//	Property Year (Private)
		//-------------------------------------------------------------------------
		private int Year
		{
			// The constructor puts exactly one entry in _years, so this is the requested year,
			// possibly -1.
			get { return _years[0]; }
		}

		//=============================================================================
		//	Constructor
		//=============================================================================
		internal PerformanceMetricsMultiAccount(
			PerformanceTracking aPerformanceTracking, 
			List<PerformanceCalculatorSingleAccount> аSingleAccountPerformanceCalculators,
			string aAccountCaption,
			int aYear)
		{
			_performanceTracking = aPerformanceTracking;
			_singleAccountPerformanceCalculators = аSingleAccountPerformanceCalculators;
			_accountCaption = aAccountCaption;

			// -1 is the all-years request, passed on unchanged to each account's indexer through
			// Year.
			_isMultiYear = aYear == -1;

			// Add the year at the beginning of the list
			_years = new List<int>();
			_years.Add(aYear);
		}

		//-------------------------------------------------------------------------
		//	FillSupportDataStructures
		//-------------------------------------------------------------------------
		protected override void FillSupportDataStructures()
		{
			// Errors are assumed until FillMonthDataBaskets finds at least one account with
			// metrics free of errors. With no accounts, or none usable, the flag stays true.
			this._hasErrors = true;
			// Baskets are filled first, then gaps are filled, then cash flows are built, each from
			// the same per-account metrics.
			FillMonthDataBaskets();
			CreateMissingMonthDataBaskets();
			FillCashFlows();
		}
		//-------------------------------------------------------------------------
		//	FillCashFlows
		//-------------------------------------------------------------------------
		private void FillCashFlows()
		{
			// A fresh list is made on each fill, so repeated fills don't add the same flows twice.
			this._cashFlow = new DateNumberSortedList();
			foreach (PerformanceCalculatorSingleAccount aPerfCalculator in _singleAccountPerformanceCalculators)
			{
				PerformanceMetricsBase singleAccountPerfMetrics = aPerfCalculator[Year];
				// Only accounts that return metrics without errors contribute, the same filter
				// FillMonthDataBaskets applies.
				if ((singleAccountPerfMetrics != null) && !singleAccountPerfMetrics.HasErrors)
				{
					foreach (KeyValuePair<DateTime, double> aCashFlow in singleAccountPerfMetrics.CashFlow)
					{
						// Flows on the same date from different accounts are summed: 100 from one
						// account and -40 from another on one date give 60.
						if (this._cashFlow.ContainsKey(aCashFlow.Key))
							this._cashFlow[aCashFlow.Key] += aCashFlow.Value;
						else
							this._cashFlow.Add(aCashFlow.Key, aCashFlow.Value);
					}
				}
			}
			// Create separate keys and values vector
			_cashFlowDates = new DateTime[_cashFlow.Keys.Count];
			// Keys and Values are copied in the list's sorted order, so index i of _cashFlowDates
			// and of _cashFlowValues describe the same flow.
			_cashFlowValues = new double[_cashFlow.Keys.Count];
			_cashFlow.Keys.CopyTo(_cashFlowDates, 0);
			_cashFlow.Values.CopyTo(_cashFlowValues, 0);
		}
		//-------------------------------------------------------------------------
		//	FillMonthDataBaskets
		//-------------------------------------------------------------------------
		private void FillMonthDataBaskets()
		{
			foreach (PerformanceCalculatorSingleAccount aPerfCalculator in _singleAccountPerformanceCalculators)
			{
				PerformanceMetricsBase singleAccountPerfMetrics = aPerfCalculator[Year];
				if ((singleAccountPerfMetrics != null) && !singleAccountPerfMetrics.HasErrors)
				{
					// One usable account is enough to clear the error flag set in
					// FillSupportDataStructures.
					this._hasErrors = false;
					// The yearly totals are plain sums over usable accounts: investments of 1000
					// and 500 give 1500.
					this._investments += singleAccountPerfMetrics.Investments;
					this._proceeds += singleAccountPerfMetrics.Proceeds;
					this._gainOrLoss += singleAccountPerfMetrics.GainOrLoss;
					this._marketValueBeginning += singleAccountPerfMetrics.MarketValueBeginning;
					this._marketValueEnding += singleAccountPerfMetrics.MarketValueEnding;

					// Each account month is merged into the combined basket for the same month
					// key. Only Investment and Proceeds are summed; other basket values are left
					// to later steps.
					for (int i = 0; i < singleAccountPerfMetrics.MonthData.Keys.Count; i++)
					{
						DateTime singleAccountBasketKey = singleAccountPerfMetrics.MonthData.Keys[i];
						MonthDataBasket basket = base._monthData.GetBasketFor(singleAccountBasketKey);

						MonthDataBasket singleAccountBasket = singleAccountPerfMetrics.MonthData[singleAccountBasketKey];
						basket.Investment += singleAccountBasket.Investment;
						basket.Proceeds += singleAccountBasket.Proceeds;
					}
				}
			}
		}
	}//class PerformanceMetricsMultiAccount
}
