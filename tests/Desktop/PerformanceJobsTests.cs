using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using A.BusinessObjects.PortfolioPerformanceCalculator;
using A.Components.PortfolioPerformanceCalculator;
using A.Plugins.PortfolioPerformanceCalculator;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting.Control;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Controls;
using QualaLin.Visual.Core;
using Xunit;

namespace QualaLin.Tests.Desktop
{
	/// <summary>
	/// The performance jobs of the portfolio screens (004), opened through AppHostAdapter from the plugin list
	/// of the active application as the program opens them, with the screens' handlers called as their buttons
	/// call them. They run in an application domain of their own, configured by PerformanceJobsTests.config as
	/// the program is (its Data\ApplicationData_1.sdf and AppSupport_1.sdf, copied from Data\Original by
	/// DatabaseBackup as at the program's start), with the accounts below saved through AccountManager. The
	/// expected figures come from the project's calculator (003).
	/// </summary>
	public class PerformanceJobsTests : IClassFixture<PerformanceJobsTests.JobsDomain>
	{
		#region The program's domain

		private static readonly Guid AccountsId = new Guid("0e112eea-394d-4cff-88c5-c871fe766377");
		private static readonly Guid MatrixId = new Guid("df6722de-7161-4860-bd13-bb262d999f5e");
		private static readonly Guid AccountPerformanceId = new Guid("f6e8ecd2-2942-44fc-b309-953a357c062a");
		private static readonly Guid PrintPreviewId = new Guid("a30050b6-176b-4e65-9d91-511570f104f3");

		/// <summary>Makes the program's data folder afresh and the application domain the program runs in.</summary>
		public sealed class JobsDomain : IDisposable
		{
			private readonly AppDomain _domain;

			public JobsDomain()
			{
				string folder = Path.GetDirectoryName(typeof(JobsDomain).Assembly.Location);
				DataFolder = Path.Combine(folder, "Data");
				foreach (string file in new[] { "ApplicationData_1.sdf", "AppSupport_1.sdf" })
					File.Delete(Path.Combine(DataFolder, file));
				AppDomainSetup setup = new AppDomainSetup { ApplicationBase = folder, ConfigurationFile = Path.Combine(folder, "PerformanceJobsTests.config") };
				_domain = AppDomain.CreateDomain("PerformanceJobs", null, setup);
				Program = (JobsProgram)_domain.CreateInstanceAndUnwrap(typeof(JobsProgram).Assembly.FullName, typeof(JobsProgram).FullName);
			}

			/// <summary>The program's Data folder (beside the test assembly).</summary>
			public string DataFolder { get; private set; }

			/// <summary>The host with the plugins loaded, in the program's domain.</summary>
			public JobsProgram Program { get; private set; }

			public void Dispose()
			{
				Program.Close();
				AppDomain.Unload(_domain);
			}
		}

		/// <summary>Message box of the program's domain: keeps each message and answers Yes.</summary>
		public class AnsweringMessageBox : MessageBoxBase
		{
			public static readonly List<string> Messages = new List<string>();

			public AnsweringMessageBox() { }

			public AnsweringMessageBox(ISynchronizeInvoke aSynchronizationControl) { }

			public override QualaLinDialogResult Show(string aMessageText, string aMessageCaption, QualaLinMessageBoxButtons aMessageBoxButtons, QualaLinMessageBoxIcon aMessageBoxIcon, QualaLinMessageBoxDefaultButton aMessageBoxDefaultButton)
			{
				Messages.Add(aMessageText);
				return QualaLinDialogResult.Yes;
			}
		}

		/// <summary>The program's part in its domain: AppController, the host, its plugins and the screens opened.</summary>
		public sealed class JobsProgram : MarshalByRefObject
		{
			private readonly AppHostAdapter _host = new AppHostAdapter();
			private readonly List<Form> _forms = new List<Form>();
			private readonly HashSet<object> _shown = new HashSet<object>();
			private Func<PluggableUserControlBase, string[]> _readModal;
			private string[] _modalResult;

			public JobsProgram()
			{
				// As FrmMain.Main: the data files first, then AppController (a user with every right).
				DatabaseBackup.CopyFromOriginalToDataFolderIfNecessaryAndBackup();
				AppController.Initialize(typeof(AppSettingsXml), typeof(AppSettingsXml), typeof(LogNull), typeof(SecurityPowerUserAll),
					typeof(RemotingServiceNull), typeof(TaskSchedulerNull), typeof(ExceptionHandlerLogException),
					typeof(AnsweringMessageBox), typeof(AnsweringMessageBox));
				using (DatabaseSession session = new DatabaseSession(AppController.ProviderType, AppController.ConnectionString()))
				{
					AccountSet accounts = (AccountSet)new AccountManager(session).GetAll();
					AddAccount(accounts, "Brokerage", "B-1", "Stocks", PerformanceTracking.TotalPerformance,
						new[] { "2020-12-31 10000", "2021-06-30 11500", "2021-12-31 12000", "2022-12-31 13500" }, new[] { "2021-03-15 1000", "2022-05-10 -500" });
					AddAccount(accounts, "Savings", "S-1", "Cash", PerformanceTracking.TotalPerformance,
						new[] { "2020-12-31 5000", "2021-12-31 5200", "2022-12-31 5500" }, new[] { "2022-01-15 100" });
					AddAccount(accounts, "Pension", "P-1", "Retirement", PerformanceTracking.InvestmentsOnly,
						new string[0], new[] { "2021-01-10 -2000", "2022-06-30 2300" });
					accounts.PersistChanges();
				}
				// Screens open in a form of their own; a modal one is read and closed once it is shown.
				_host.HostControlAcquire += (aSender, aArgs) =>
				{
					Form form = new Form { ShowInTaskbar = false, Size = new Size(1000, 700) };
					_forms.Add(form);
					PluggableUserControlBase screen = (PluggableUserControlBase)aArgs.PluginItem.PluggableObject;
					screen.Shown += aScreen => _shown.Add(aScreen);
					if (new PluginItemCategoryType(aArgs.PluginItem.Category).IsModalForm)
						screen.Shown += aScreen =>
						{
							_modalResult = _readModal(screen);
							form.BeginInvoke(new MethodInvoker(form.Close));
						};
					else
						form.Show();
					return form;
				};
				_host.Initialize(null, null);
				_host.LoadPlugins();
			}

			public override object InitializeLifetimeService() { return null; }

			public void Close()
			{
				_forms.ForEach(aForm => aForm.Dispose());
			}

			public string[] Messages() { return AnsweringMessageBox.Messages.ToArray(); }

			#region Helpers

			/// <summary>An account with market values and transactions given as "yyyy-MM-dd amount".</summary>
			private static void AddAccount(AccountSet aAccounts, string aName, string aNumber, string aCategory, PerformanceTracking aTracking, string[] aMarketValues, string[] aTransactions)
			{
				Account account = (Account)aAccounts.AddNew();
				account.Name = aName;
				account.Number = aNumber;
				account.Category = aCategory;
				account.PerformanceTracking = aTracking;
				foreach (string value in aMarketValues)
				{
					MarketValue marketValue = (MarketValue)account.MarketValues.AddNew();
					marketValue.AsOfDate = DateTime.Parse(value.Split(' ')[0]);
					marketValue.Amount = decimal.Parse(value.Split(' ')[1]);
				}
				foreach (string value in aTransactions)
				{
					Transaction transaction = (Transaction)account.Transactions.AddNew();
					transaction.AsOfDate = DateTime.Parse(value.Split(' ')[0]);
					transaction.Amount = decimal.Parse(value.Split(' ')[1]);
				}
			}

			/// <summary>Runs the message loop until <paramref name="aUntil"/> holds (at most 10 seconds).</summary>
			private static void Pump(Func<bool> aUntil)
			{
				DateTime until = DateTime.Now.AddSeconds(10);
				do Application.DoEvents();
				while (!aUntil() && DateTime.Now < until);
			}

			/// <summary>Opens a non-modal item as its explorer link does and waits until it is shown.</summary>
			private T Open<T>(Guid aPluginItemId, object aParameters) where T : PluggableUserControlBase
			{
				_host.OpenPluginItem(aPluginItemId, aParameters);
				T screen = (T)_host.GetPluginItemById(aPluginItemId).PluggableObject;
				Pump(() => _shown.Contains(screen));
				return screen;
			}

			/// <summary>Opens a modal item and returns what <paramref name="aRead"/> read from it once it was shown.</summary>
			private string[] OpenModal(Guid aPluginItemId, object aParameters, Func<PluggableUserControlBase, string[]> aRead)
			{
				_readModal = aRead;
				_modalResult = null;
				_host.OpenPluginItem(aPluginItemId, aParameters);
				return _modalResult;
			}

			private static T Field<T>(object aObject, string aName)
			{
				return (T)aObject.GetType().GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(aObject);
			}

			/// <summary>Calls a screen's handler as its control calls it.</summary>
			private static void Handle(object aObject, string aHandler, object aSender, EventArgs aArgs)
			{
				aObject.GetType().GetMethod(aHandler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(aObject, new[] { aSender, aArgs });
			}

			private static string[] Points(ChartControl aChart)
			{
				return aChart.Series.Cast<Series>().Select(aSeries => aSeries.Name + ":" + aSeries.Points.Count).ToArray();
			}

			#endregion

			/// <summary>
			/// Accounts screen: focuses the account, turns Show Performance off and on as its bar button does, reads the
			/// bottom panel for All Periods, copies the cash flows and picks <paramref name="aYear"/> in the period combo.
			/// </summary>
			public string[] ShowPerformance(string aAccountName, string aYear)
			{
				PucAccounts screen = Open<PucAccounts>(AccountsId, null);
				QualaLinGrid grid = Field<QualaLinGrid>(screen, "qualaLinGrid");
				grid.FocusedRowHandle = ((DataTable)grid.DataSource).Rows.IndexOf(((DataTable)grid.DataSource).Select("Name = '" + aAccountName + "'")[0]);
				BarButtonItem toggle = Field<BarButtonItem>(screen, "barItemShowPerformanceMetrics");
				QualaLinSplitContainer split = Field<QualaLinSplitContainer>(screen, "qualaLinSplitContainer");
				List<string> result = new List<string>();
				toggle.Down = false;
				Handle(screen, "barItemShowPerformanceMetrics_ItemClick", toggle, null);
				result.Add("hidden " + split.Panel2Collapsed);
				toggle.Down = true;
				Handle(screen, "barItemShowPerformanceMetrics_ItemClick", toggle, null);
				result.Add("shown " + !split.Panel2Collapsed);
				QualaLinComboBoxEdit periods = Field<QualaLinComboBoxEdit>(screen, "cbReportingPeriods");
				result.Add("periods " + string.Join(",", periods.Properties.Items.Cast<object>()));
				result.AddRange(Labels(screen, periods.Text));
				result.Add("chart " + string.Join(",", Points(Field<ChartControl>(screen, "chartPerformance"))));
				Field<QualaLinButton>(screen, "btnCopyCashFlowsToClipboard").PerformClick();
				result.Add("clipboard " + Clipboard.GetText());
				periods.SelectedIndex = periods.Properties.Items.IndexOf(aYear);
				result.AddRange(Labels(screen, periods.Text));
				_host.ClosePluginItem(AccountsId);
				return result.ToArray();
			}

			private static string[] Labels(Control aScreen, string aPeriod)
			{
				return new[] { "lblTotalReturn", "lblAnnualReturn", "lblMonthlylReturn", "lblBeginningMarketValue", "lblInvestments", "lblProceeds", "lblGainOrLoss", "lblEndingMarketValue" }
					.Select(aName => aPeriod + " " + aName + " " + Field<Label>(aScreen, aName).Text).ToArray();
			}
		}

		#endregion

		private readonly JobsDomain _domain;

		public PerformanceJobsTests(JobsDomain aDomain)
		{
			AppController.InitializeForTest();
			_domain = aDomain;
		}

		/// <summary>The account saved in the program's data file, read back through AccountManager.</summary>
		private Account StoredAccount(string aName)
		{
			DatabaseSession session = new DatabaseSession(ProviderType.SqlServerCe, "Data Source = " + Path.Combine(_domain.DataFolder, "ApplicationData_1.sdf"));
			return ((AccountSet)new AccountManager(session).GetAll()).Cast<Account>().Single(aAccount => aAccount.Name == aName);
		}

		/// <summary>The labels PucAccounts and PucAccountPerformance show for <paramref name="aMetrics"/> (total tracking).</summary>
		private static string[] Labels(string aPeriod, PerformanceMetricsBase aMetrics)
		{
			return new[]
			{
				aPeriod + " lblTotalReturn " + string.Format("{0:P}", aMetrics.TotalReturn),
				aPeriod + " lblAnnualReturn " + string.Format("{0:P}", aMetrics.AnnualReturn),
				aPeriod + " lblMonthlylReturn " + string.Format("{0:P}", aMetrics.MonthlyReturn),
				aPeriod + " lblBeginningMarketValue " + string.Format("{0:N0}", aMetrics.MarketValueBeginning),
				aPeriod + " lblInvestments " + string.Format("{0:'+'#,##0;'-'#,##0;0}", aMetrics.Investments),
				aPeriod + " lblProceeds " + string.Format("{0:'+'#,##0;'-'#,##0;0}", aMetrics.Proceeds),
				aPeriod + " lblGainOrLoss " + string.Format("{0:'+'#,##0;'-'#,##0;0}", aMetrics.GainOrLoss),
				aPeriod + " lblEndingMarketValue " + string.Format("{0:N0}", aMetrics.MarketValueEnding),
			};
		}

		[Fact]
		public void ShowPerformance_ShowsPeriodsMetricsAndMonthlyChartOfTheFocusedAccountAndCopiesItsCashFlows()
		{
			string[] shown = _domain.Program.ShowPerformance("Brokerage", "2021");
			PerformanceCalculatorSingleAccount calculator = new PerformanceCalculatorSingleAccount(StoredAccount("Brokerage"));
			Assert.Equal("hidden True", shown[0]);
			Assert.Equal("shown True", shown[1]);
			Assert.Equal("periods All Periods,2020,2021,2022", shown[2]);
			Assert.Equal(Labels("All Periods", calculator.TotalPerformance), shown.Skip(3).Take(8));
			Assert.Equal("All Periods lblAnnualReturn 13.11 %", shown[4]);
			// Deposits and withdrawals per month (one each), gain/loss and market value per month end.
			Assert.Equal("chart Withdrawals:1,Deposits:1,Gain/Loss:25,Market Value:25", shown[11]);
			Assert.Equal("clipboard " + calculator.TotalPerformance.GetCashFlowsInClipboardFormat(), shown[12]);
			Assert.Contains("=XIRR(C2:C5, A2:A5, 0.1)", shown[12]);
			Assert.Equal(Labels("2021", calculator[2021]), shown.Skip(13));
		}
	}
}
