using System;
using System.Collections.Generic;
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
	/// the program is, on copies of the shipped databases in Data\PerformanceJobs with the accounts below saved
	/// through AccountManager. The expected figures come from the project's calculator (003).
	/// </summary>
	public class PerformanceJobsTests : IClassFixture<PerformanceJobsTests.JobsDomain>
	{
		#region The program's domain

		private static readonly Guid AccountsId = new Guid("0e112eea-394d-4cff-88c5-c871fe766377");
		private static readonly Guid MatrixId = new Guid("df6722de-7161-4860-bd13-bb262d999f5e");
		private static readonly Guid AccountPerformanceId = new Guid("f6e8ecd2-2942-44fc-b309-953a357c062a");
		private static readonly Guid PrintPreviewId = new Guid("a30050b6-176b-4e65-9d91-511570f104f3");

		/// <summary>The program's domain, configured by PerformanceJobsTests.config, on the database copies in Data\PerformanceJobs.</summary>
		public sealed class JobsDomain : ProgramDomain<JobsProgram>
		{
			public JobsDomain() : base("PerformanceJobs", "PerformanceJobsTests.config") { }
		}

		/// <summary>The program's part in its domain: AppController, the host, its plugins and the screens opened.</summary>
		public sealed class JobsProgram : MarshalByRefObject, IDisposable
		{
			private readonly AppHostAdapter _host = new AppHostAdapter();
			private readonly List<Form> _forms = new List<Form>();
			private readonly HashSet<object> _shown = new HashSet<object>();
			private Func<PluggableUserControlBase, string[]> _readModal;
			private string[] _modalResult;

			public JobsProgram()
			{
				// As FrmMain.Main: Data\*.sdf (which Backup and Restore copy) from Data\Original if missing, then
				// AppController (a user with every right).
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
				// A closed non-modal screen's form goes with it, as FrmMain removes its tab page.
				_host.HostControlRelease += (aSender, aArgs) =>
				{
					Form form = _forms.Single(aForm => aForm.Tag == aArgs.PluginItem);
					_forms.Remove(form);
					form.Dispose();
				};
				_host.Initialize(null, null);
				_host.LoadPlugins();
			}

			public override object InitializeLifetimeService() { return null; }

			public void Dispose()
			{
				_forms.ForEach(aForm => aForm.Dispose());
			}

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

			/// <summary>
			/// Performance Matrix: the table as first shown, then with each choice a user makes in its task pane (the
			/// Monthly Return metric, the "Stocks" category unticked in the category drop-down, Investments Only
			/// tracking), each as "caption|caption|..." and a line per row; then clicks the cell of
			/// <paramref name="aPeriod"/> under <paramref name="aColumnCaption"/> and reads the Account Performance it opens.
			/// </summary>
			public string[] Matrix(string aPeriod, string aColumnCaption)
			{
				PucAccountPerformanceMatrix screen = Open<PucAccountPerformanceMatrix>(MatrixId, null);
				QualaLinGrid grid = Field<QualaLinGrid>(screen, "qualaLinGrid");
				List<string> result = new List<string>();
				result.AddRange(Table(grid));
				Field<QualaLinCheckEdit>(screen, "chkMonthlyReturn").Checked = true;
				result.AddRange(Table(grid));
				// The drop-down opens on its button; space ticks or unticks the focused row; the button closes it.
				QualaLinLookUpCheckEdit categories = Field<QualaLinLookUpCheckEdit>(screen, "lkpAccountCategorySet");
				Button dropDown = categories.Controls.OfType<Button>().Single();
				dropDown.PerformClick();
				QualaLinGrid categoryGrid = Field<QualaLinGrid>(categories, "_qualaLinGrid");
				categoryGrid.FocusedRowHandle = ((DataTable)categoryGrid.DataSource).Rows.IndexOf(((DataTable)categoryGrid.DataSource).Select("Name = 'Stocks'")[0]);
				Handle(categories, "GridView_KeyDown", categoryGrid.BandedGridView, new KeyEventArgs(Keys.Space));
				dropDown.PerformClick();
				result.Add("categories " + categories.Text);
				result.AddRange(Table(grid));
				Field<QualaLinCheckEdit>(screen, "rbrbInvestmentsOnly").Checked = true;
				result.AddRange(Table(grid));
				// A click on a value cell: the cell is focused, then its hyperlink editor raises Click.
				grid.FocusedRowHandle = ((DataTable)grid.DataSource).Rows.IndexOf(((DataTable)grid.DataSource).Select("Period = '" + aPeriod + "'")[0]);
				grid.BandedGridView.FocusedColumn = grid.BandedGridView.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Single(aColumn => aColumn.Caption == aColumnCaption);
				_readModal = ReadAccountPerformance;
				_modalResult = new[] { "no Account Performance" };
				Handle(screen, "riHyperLinkEdit_Click", null, EventArgs.Empty);
				result.AddRange(_modalResult);
				_host.ClosePluginItem(MatrixId);
				return result.ToArray();
			}

			/// <summary>The grid's shown columns as "caption|caption|..." and a line per row.</summary>
			private static string[] Table(QualaLinGrid aGrid)
			{
				DevExpress.XtraGrid.Columns.GridColumn[] columns = aGrid.BandedGridView.VisibleColumns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().ToArray();
				List<string> lines = new List<string> { string.Join("|", columns.Select(aColumn => aColumn.Caption)) };
				foreach (DataRow row in ((DataTable)aGrid.DataSource).Rows)
					lines.Add(string.Join("|", columns.Select(aColumn => row[aColumn.FieldName].ToString())));
				return lines.ToArray();
			}

			/// <summary>
			/// Account Performance opened with the metrics of the account's year (from the calculator, as the matrix
			/// opens it): header, labels, charts, cash flows, then Copy To Excel.
			/// </summary>
			public string[] AccountPerformance(string aAccountName, int aYear)
			{
				Account account = ((AccountSet)new AccountManager(PluginHost.DatabaseSession).GetAll()).Cast<Account>().Single(aAccount => aAccount.Name == aAccountName);
				return OpenModal(AccountPerformanceId, new PerformanceCalculatorSingleAccount(account)[aYear], ReadAccountPerformance);
			}

			private string[] ReadAccountPerformance(PluggableUserControlBase aScreen)
			{
				List<string> result = new List<string> { "header " + Field<QualaLinHeader>(aScreen, "qualaLinHeader").Caption };
				result.AddRange(Labels(aScreen, "shown"));
				result.Add("top " + string.Join(",", Points(Field<ChartControl>(aScreen, "chartTop"))));
				result.Add("bottom " + string.Join(",", Points(Field<ChartControl>(aScreen, "chartBottom"))));
				QualaLinGrid cashFlows = Field<QualaLinGrid>(aScreen, "qualaLinGridCashFlows");
				result.Add("cash flows " + string.Join(";", Enumerable.Range(0, cashFlows.BandedGridView.DataRowCount)
					.Select(aRow => string.Format("{0:yyyy-MM-dd} {1}", cashFlows.BandedGridView.GetRowCellValue(aRow, cashFlows.BandedGridView.Columns["Date"]), cashFlows.BandedGridView.GetRowCellValue(aRow, cashFlows.BandedGridView.Columns["Number"])))));
				result.Add("focused " + cashFlows.FocusedRowHandle);
				Handle(aScreen, "barItemCopyCashFlowsToExcel_ItemClick", Field<BarButtonItem>(aScreen, "barItemCopyCashFlowsToExcel"), null);
				result.Add("clipboard " + Clipboard.GetText());
				return result.ToArray();
			}

			/// <summary>
			/// The Performance Matrix grid's Print Preview command: the preview item (012) it opens, its page count,
			/// page number and zoom; then 200% typed in the zoom box and Next Page.
			/// </summary>
			public string[] PrintPreview()
			{
				PucAccountPerformanceMatrix screen = Open<PucAccountPerformanceMatrix>(MatrixId, null);
				Handle(Field<QualaLinGrid>(screen, "qualaLinGrid"), "barItemPrintPreview_ItemClick", null, null);
				PluggableUserControlBase preview = (PluggableUserControlBase)_host.GetPluginItemById(PrintPreviewId).PluggableObject;
				PrintControl viewer = Field<PrintControl>(preview, "viewer");
				Pump(() => _shown.Contains(preview) && viewer.Visible);
				QualaLinPrintPreview bar = Field<QualaLinPrintPreview>(preview, "qualaLinPrintPreview");
				BarEditItem pageNumber = Field<BarEditItem>(bar, "barItemPageNumber");
				BarEditItem zoom = Field<BarEditItem>(bar, "barItemZoomPercentage");
				List<string> result = new List<string> { "selected " + _host.SelectedPluginItem.PluggableClassType, "pages " + viewer.PrintingSystem.Document.PageCount };
				result.Add("page " + pageNumber.EditValue + ", zoom " + zoom.EditValue + ", " + string.Format("{0:0%}", viewer.Zoom));
				zoom.EditValue = "200%";
				Handle(bar, "barItemZoomPercentage_HiddenEditor", zoom, null);
				Handle(bar, "barItemNextPage_ItemClick", null, null);
				result.Add("page " + pageNumber.EditValue + ", zoom " + zoom.EditValue + ", " + string.Format("{0:0%}", viewer.Zoom));
				_host.ClosePluginItem(PrintPreviewId);
				_host.ClosePluginItem(MatrixId);
				return result.ToArray();
			}

			/// <summary>
			/// The Accounts grid's Export commands, each given the file the user picked in <paramref name="aFolder"/> (the
			/// save dialog hands the command its file name); returns the grid's column captions.
			/// </summary>
			public string[] Export(string aFolder)
			{
				PucAccounts screen = Open<PucAccounts>(AccountsId, null);
				QualaLinGrid grid = Field<QualaLinGrid>(screen, "qualaLinGrid");
				grid.ExportToCsv(Path.Combine(aFolder, "Report.csv"));
				grid.ExportToExcel(Path.Combine(aFolder, "Report.xls"));
				grid.ExportToHtml(Path.Combine(aFolder, "Report.html"));
				grid.ExportToXml(Path.Combine(aFolder, "Report.xml"));
				string[] captions = grid.BandedGridView.VisibleColumns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Select(aColumn => aColumn.Caption).ToArray();
				_host.ClosePluginItem(AccountsId);
				return captions;
			}

			/// <summary>
			/// Accounts screen: whether the task pane group of Backup and Restore shows (beside the Account group), then
			/// its Backup and Restore links' handlers; returns the messages shown and the accounts the grid lists after.
			/// </summary>
			public string[] BackupAndRestore()
			{
				PucAccounts screen = Open<PucAccounts>(AccountsId, null);
				QualaLinGrid grid = Field<QualaLinGrid>(screen, "qualaLinGrid");
				List<string> result = new List<string>
				{
					"account group shown " + Field<Control>(screen, "qualaLinTaskPaneGroupControl1").Visible,
					"backup group shown " + Field<Control>(screen, "qualaLinTaskPaneGroupControl3").Visible,
				};
				int messages = AnsweringMessageBox.Messages.Count;
				Handle(screen, "lnkBackup_LinkClicked", Field<QualaLinHyperLinkEdit>(screen, "lnkBackup"), null);
				Handle(screen, "lnkRestore_LinkClicked", Field<QualaLinHyperLinkEdit>(screen, "lnkRestore"), null);
				result.AddRange(AnsweringMessageBox.Messages.Skip(messages));
				result.Add("listed " + string.Join(",", ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(aRow => aRow["Name"])));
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
			// A point for the month of each withdrawal and deposit, a gain/loss and a market value for each month end valued.
			Assert.Equal("chart Withdrawals:1,Deposits:1,Gain/Loss:4,Market Value:4", shown[11]);
			Assert.Equal("clipboard " + calculator.TotalPerformance.GetCashFlowsInClipboardFormat(), shown[12]);
			Assert.Contains("=XIRR(C2:C5, A2:A5, 0.1)", shown[12]);
			Assert.Equal(Labels("2021", calculator[2021]), shown.Skip(13));
		}

		/// <summary>The matrix table of the accounts in the categories, as "caption|..." and a line per year and All Periods.</summary>
		private string[] MatrixTable(PerformanceTracking aTracking, string[] aCategories, Func<PerformanceMetricsBase, string> aMetric)
		{
			DatabaseSession session = new DatabaseSession(ProviderType.SqlServerCe, "Data Source = " + Path.Combine(_domain.DataFolder, "ApplicationData_1.sdf"));
			AccountSet accounts = new AccountManager(session).GetAllInCategories(aTracking, aCategories);
			PerformanceCalculatorMultiAccount calculator = new PerformanceCalculatorMultiAccount(aTracking, accounts);
			Func<PerformanceMetricsBase, string> cell = aMetrics => aMetrics == null ? string.Empty : aMetrics.HasErrors ? "N/A" : aMetric(aMetrics);
			List<string> lines = new List<string> { "Period|" + string.Join("|", accounts.Cast<Account>().Select(aAccount => aAccount.ToString())) + "|All Accounts" };
			foreach (int year in calculator.AvailableYears.Concat(new[] { -1 }))
				lines.Add((year == -1 ? "All Periods" : year.ToString()) + "|"
					+ string.Join("|", calculator.SingleAccountPerformanceCalculators.Select(aAccount => cell(aAccount[year]))) + "|" + cell(calculator[year]));
			return lines.ToArray();
		}

		[Fact]
		public void PerformanceMatrix_HasARowPerYearAndAColumnPerAccountForTheChosenMetricCategoriesAndTracking_AndOpensACellsPerformance()
		{
			string[] shown = _domain.Program.Matrix("All Periods", "All Accounts");
			string[] all = { "Cash", "Retirement", "Stocks" };
			string[] annual = MatrixTable(PerformanceTracking.TotalPerformance, all, aMetrics => string.Format("{0:P2}", aMetrics.AnnualReturn));
			Assert.Equal(new[] { "Period|Brokerage B-1|Savings S-1|All Accounts", "2020|N/A|N/A|N/A" }, annual.Take(2));
			Assert.Equal(annual, shown.Take(5));
			Assert.Equal(MatrixTable(PerformanceTracking.TotalPerformance, all, aMetrics => string.Format("{0:P2}", aMetrics.MonthlyReturn)), shown.Skip(5).Take(5));
			Assert.Equal("categories <2 Selected>", shown[10]);
			string[] cash = MatrixTable(PerformanceTracking.TotalPerformance, new[] { "Cash", "Retirement" }, aMetrics => string.Format("{0:P2}", aMetrics.MonthlyReturn));
			Assert.Equal("Period|Savings S-1|All Accounts", cash[0]);
			Assert.Equal(cash, shown.Skip(11).Take(5));
			string[] investments = MatrixTable(PerformanceTracking.InvestmentsOnly, new[] { "Cash", "Retirement" }, aMetrics => string.Format("{0:P2}", aMetrics.MonthlyReturn));
			Assert.Equal("Period|Pension P-1|All Accounts", investments[0]);
			Assert.Equal(investments, shown.Skip(16).Take(investments.Length));
			// The All Accounts cell of All Periods opens Account Performance with the metrics the matrix computed for it.
			PerformanceMetricsBase pension = new PerformanceCalculatorSingleAccount(StoredAccount("Pension")).TotalPerformance;
			Assert.Equal("header All Accounts (All Periods)", shown[16 + investments.Length]);
			Assert.Equal("shown lblAnnualReturn " + string.Format("{0:P}", pension.AnnualReturn), shown[18 + investments.Length]);
		}

		[Fact]
		public void AccountPerformance_ShowsBothChartsAndTheCashFlowsOfItsMetricsAndCopiesThemForExcel()
		{
			string[] shown = _domain.Program.AccountPerformance("Brokerage", 2021);
			PerformanceMetricsBase metrics = new PerformanceCalculatorSingleAccount(StoredAccount("Brokerage"))[2021];
			Assert.Equal("header Brokerage B-1 (2021)", shown[0]);
			Assert.Equal(Labels("shown", metrics), shown.Skip(1).Take(8));
			Assert.Equal("top Withdrawals:0,Deposits:1,Gain/Loss:3,Market Value:3", shown[9]);
			int smoothed = metrics.GetCompoundReturnData().Count(aDay => aDay.Value.IsPlot);
			Assert.Equal(string.Format("bottom Market Value:{0},Gain/Loss:{0}", smoothed), shown[10]);
			// Money paid in is negative, the closing market value positive; the last cash flow is focused.
			Assert.Equal("cash flows 2020-12-31 -10000;2021-03-15 -1000;2021-12-31 12000", shown[11]);
			Assert.Equal("focused 2", shown[12]);
			Assert.Equal("clipboard " + metrics.GetCashFlowsInClipboardFormat(), shown[13]);
		}

		[Fact]
		public void PrintPreview_OfAGrid_OpensThePrintPreviewItemWithItsPagesAndZoom()
		{
			string[] shown = _domain.Program.PrintPreview();
			Assert.Equal("selected QualaLin.Visual.Plugins.PrintPreview.DeveloperExpress.PucGenericPrintPreview", shown[0]);
			Assert.Equal("pages 1", shown[1]);
			// The page number and zoom boxes show the viewer's page and zoom (the whole page fits at first).
			Assert.Matches(@"^page 1, zoom (\d+%), \1$", shown[2]);
			// 200% typed in the zoom box; Next Page on the only page stays there.
			Assert.Equal("page 1, zoom 200%, 200%", shown[3]);
		}

		[Fact]
		public void Export_OfAGrid_WritesItsRowsToCsvXlsHtmlAndXmlFiles()
		{
			string folder = Path.Combine(_domain.DataFolder, "Export");
			Directory.CreateDirectory(folder);
			string[] captions = _domain.Program.Export(folder);
			Assert.Contains("Name", captions);
			string[] csv = File.ReadAllLines(Path.Combine(folder, "Report.csv")).Where(aLine => aLine.Length > 0).ToArray();
			Assert.Equal(string.Join(",", captions.Select(aCaption => "\"" + aCaption + "\"")), csv[0]);
			Assert.Equal(4, csv.Length);
			string html = File.ReadAllText(Path.Combine(folder, "Report.html"));
			System.Xml.Linq.XDocument xml = System.Xml.Linq.XDocument.Load(Path.Combine(folder, "Report.xml"));
			Assert.Equal(3, xml.Root.Elements("Row").Count());
			byte[] xls = File.ReadAllBytes(Path.Combine(folder, "Report.xls"));
			// An Excel worksheet: it starts with its BOF record (0009h) and ends with EOF (000Ah).
			Assert.Equal(new byte[] { 0x09, 0x00, 0x04, 0x00 }, xls.Take(4));
			Assert.Equal(new byte[] { 0x0A, 0x00, 0x00, 0x00 }, xls.Skip(xls.Length - 4));
			string xlsText = System.Text.Encoding.GetEncoding("iso-8859-1").GetString(xls);
			foreach (string[] account in new[] { new[] { "Brokerage", "B-1" }, new[] { "Savings", "S-1" }, new[] { "Pension", "P-1" } })
			{
				Assert.Contains(csv, aLine => aLine.Contains("\"" + account[0] + "\",\"" + account[1] + "\""));
				Assert.Contains("<td>" + account[0] + "</td>", html);
				Assert.Contains(xml.Root.Elements("Row"), aRow => aRow.Elements("Field").Any(aField => (string)aField.Attribute("Name") == "Name" && aField.Value == account[0]));
				Assert.Contains(account[0], xlsText);
			}
		}

		[Fact]
		public void BackupAndRestore_CopyBothDataFilesToTheBackupFolderAndBack_FromTheirHiddenTaskPaneGroup()
		{
			string[] shown = _domain.Program.BackupAndRestore();
			Assert.Equal("account group shown True", shown[0]);
			Assert.Equal("backup group shown False", shown[1]);
			// DatabaseBackup works on the program's Data folder beside its assembly (PortfolioTests checks what it copies).
			Assert.Equal(new[]
			{
				"Would you like to backup your account information and account data?", "Data has been susscessfully backed up.",
				"Would you like to restore your account information and account data from the latest backup?", "Data has been susscessfully restored.",
				"listed Brokerage,Savings,Pension",
			}, shown.Skip(2));
			foreach (string file in new[] { "ApplicationData_1.sdf", "AppSupport_1.sdf" })
				Assert.True(File.Exists(Path.Combine(_domain.DataFolder, "..", "Backup", file)), file);
		}
	}
}
