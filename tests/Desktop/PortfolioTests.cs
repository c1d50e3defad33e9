/*
 * Tests the portfolio business objects and the performance calculator. Each test gets its own
 * instance, so the constructor copies the shipped database to a new temporary file and Dispose
 * deletes it. Tests that touch storage open sessions on that copy with OpenSession, save through
 * SaveAccount and read back with ReadAccount. The calculator tests stay in memory and never use
 * the file.
 */
using System;
using System.IO;
using A.BusinessObjects.PortfolioPerformanceCalculator;
using A.Components.PortfolioPerformanceCalculator;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;
using Xunit;

namespace QualaLin.Tests.Desktop
{
	/// <summary>
	/// Portfolio business objects (002) and calculator (003), on a fresh copy of the
	/// ApplicationData_1.sdf the build makes from the shipped schema.
	/// </summary>
	public class PortfolioTests : IDisposable
	{
		/// <summary>
		/// Unique per instance through a Guid, so no test sees rows another test saved.
		/// </summary>
		private readonly string _databasePath;

		public PortfolioTests()
		{
			AppController.InitializeForTest();
			// The "N" format gives 32 hex digits without hyphens, which keeps the file name plain.
			_databasePath = Path.Combine(Path.GetTempPath(), "PortfolioTests_" + Guid.NewGuid().ToString("N") + ".sdf");
			File.Copy(OriginalPath("ApplicationData_1.sdf"), _databasePath);
		}

		public void Dispose()
		{
			// Every session is opened in a using block and closed before this runs, so the file is
			// no longer held open.
			File.Delete(_databasePath);
		}

		private static string OriginalPath(string aFileName)
		{
			// The copy source is Data\Original under the test output folder.
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Original", aFileName);
		}

		/// <summary>The session the portfolio plugin builds from its provider type and connection string.</summary>
		private static DatabaseSession OpenSession(string aDatabasePath)
		{
			return new DatabaseSession(ProviderType.SqlServerCe, "Data Source = " + aDatabasePath);
		}

		/// <summary>Saves an account with a market value, a deposit and a withdrawal; returns the saved set.</summary>
		private static AccountSet SaveAccount(DatabaseSession aSession, string aName, string aNumber)
		{
			// The new account joins the set that GetAll loaded. One PersistChanges call then
			// writes it with its child market value and both transactions.
			AccountSet accounts = (AccountSet)new AccountManager(aSession).GetAll();
			Account account = (Account)accounts.AddNew();
			account.Name = aName;
			account.Number = aNumber;
			MarketValue marketValue = (MarketValue)account.MarketValues.AddNew();
			marketValue.AsOfDate = new DateTime(2021, 4, 10);
			marketValue.Amount = 1000m;
			Transaction deposit = (Transaction)account.Transactions.AddNew();
			deposit.AsOfDate = new DateTime(2021, 2, 1);
			deposit.Amount = 1200m;
			Transaction withdrawal = (Transaction)account.Transactions.AddNew();
			withdrawal.AsOfDate = new DateTime(2021, 3, 1);
			// The sign gives the type: the positive amount is read back as Deposit and this
			// negative one as Withdrawal.
			withdrawal.Amount = -300m;
			accounts.PersistChanges();
			// If saving fails, the set's error text becomes the assertion message.
			Assert.False(accounts.HasErrors, accounts.GetErrorsMessage());
			return accounts;
		}

		private static Account ReadAccount(DatabaseSession aSession)
		{
			AccountSet accounts = (AccountSet)new AccountManager(aSession).GetAll();
			// This relies on the fresh copy holding no accounts before SaveAccount adds one.
			Assert.Equal(1, accounts.Count);
			return (Account)accounts[0];
		}

		[Fact]
		public void MarketValue_DateMovesToMonthEnd()
		{
			using (DatabaseSession session = OpenSession(_databasePath))
			{
				MarketValueSet marketValues = (MarketValueSet)new MarketValueManager(session).BlankEntitySet;
				MarketValue marketValue = (MarketValue)marketValues.AddNew();
				// A new market value starts at the month end of today.
				Assert.Equal(Utils.ConvertToEndOfMonthDate(DateTime.Today), marketValue.AsOfDate);

				marketValue.AsOfDate = new DateTime(2024, 2, 10);
				marketValue.Amount = 500m;
				// Validate moves the date to the month end: 2024-02-10 becomes 2024-02-29 because
				// 2024 is a leap year.
				marketValues.Validate();
				Assert.Equal(new DateTime(2024, 2, 29), marketValue.AsOfDate);
			}
		}

		[Fact]
		public void Transactions_ReadWithTheirTransactionTypeColumns()
		{
			// Saving and reading use separate sessions, so the type columns come from the database
			// and not from the set in memory.
			using (DatabaseSession session = OpenSession(_databasePath))
				SaveAccount(session, "Broker", "123");

			using (DatabaseSession session = OpenSession(_databasePath))
			{
				TransactionSet transactions = ReadAccount(session).Transactions;
				// This assumes the transactions come back deposit first, as they were added.
				Transaction deposit = (Transaction)transactions[0];
				Transaction withdrawal = (Transaction)transactions[1];
				Assert.Equal(FinancialTransactionType.Deposit, deposit.FinancialTransactionType);
				Assert.Equal(FinancialTransactionType.Withdrawal, withdrawal.FinancialTransactionType);
				Assert.Equal("Withdrawal", withdrawal["FinancialTransactionTypeName"]);
				Assert.Equal("Proceeds/Income", deposit["TradingTransactionTypeName"]);
				Assert.Equal("Investment/Expense", withdrawal["TradingTransactionTypeName"]);
			}
		}

		[Fact]
		public void SingleAccount_AnnualReturnIsTheIrrOfTheCashFlows()
		{
			// 1000 at the start, a deposit of 1000 365 days later and 2310 at the end 730 days
			// after the start: 1000 * 1.1^2 + 1000 * 1.1 = 2310, so the rate is 10% a year.
			PerformanceCalculatorSingleAccount calculator = new PerformanceCalculatorSingleAccount(PerformanceTracking.TotalPerformance);
			calculator.AddMarketValue(new DateTime(2020, 12, 31), 1000);
			calculator.AddTransaction(new DateTime(2022, 1, 1), 1000);
			calculator.AddMarketValue(new DateTime(2022, 12, 31), 2310);

			PerformanceMetricsBase metrics = calculator.TotalPerformance;
			Assert.False(metrics.HasErrors, metrics.ErrorMessage);
			Assert.Equal(0.1, metrics.AnnualReturn, 4);
			// TotalReturn is 1.1² − 1 = 0.21. GainOrLoss is 2310 − 1000 − 1000 = 310.
			Assert.Equal(0.21, metrics.TotalReturn, 4);
			Assert.Equal(310, metrics.GainOrLoss, 6);
			// The expected text keeps its trailing space.
			Assert.Equal("2 years ", metrics.DateRangeDescription);
		}

		[Fact]
		public void SingleAccount_FirstCashFlowNotPaidIn_ReportsWhatToFix()
		{
			// A withdrawal before any market value: the first cash flow is money coming out.
			PerformanceCalculatorSingleAccount total = new PerformanceCalculatorSingleAccount(PerformanceTracking.TotalPerformance);
			total.AddTransaction(new DateTime(2021, 3, 15), -500);
			total.AddMarketValue(new DateTime(2021, 12, 31), 600);
			Assert.True(total.TotalPerformance.HasErrors);
			Assert.StartsWith("Cannot calculate performance metrics from current transactions and market values." + Environment.NewLine, total.TotalPerformance.ErrorMessage);
			Assert.Contains("Ensure the first transaction in the period is a Deposit transaction" + Environment.NewLine + "or the very first market value precedes the first transaction.", total.TotalPerformance.ErrorMessage);

			// Proceeds before any investment.
			PerformanceCalculatorSingleAccount investments = new PerformanceCalculatorSingleAccount(PerformanceTracking.InvestmentsOnly);
			investments.AddTransaction(new DateTime(2021, 3, 15), 500);
			// No market value is added here. In this mode only transactions are checked, so the
			// message names transactions alone.
			Assert.True(investments.TotalPerformance.HasErrors);
			Assert.StartsWith("Cannot calculate performance metrics from current transactions." + Environment.NewLine, investments.TotalPerformance.ErrorMessage);
			Assert.Contains("Ensure the first transaction in the period is an Investment/Expense transaction.", investments.TotalPerformance.ErrorMessage);
		}
	}
}
