using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using A.BusinessObjects.PortfolioPerformanceCalculator;
using A.Components.PortfolioPerformanceCalculator;
using A.Plugins.PortfolioPerformanceCalculator;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Controls;
using QualaLin.Visual.Core;
using Xunit;

namespace QualaLin.Tests.Desktop
{
	/// <summary>
	/// The account jobs of the portfolio screens (004): the Accounts screen opened through AppHostAdapter from the
	/// plugin list of the active application as the program opens it, its task pane links, keys and grid actions
	/// called as they call them, and the modal screens they open (setup wizard, account settings, account data
	/// entry) filled in and confirmed through their own controls and handlers. They run in an application domain
	/// of their own, configured by AccountJobsTests.config as the program is, on copies of the shipped databases
	/// in Data\AccountJobs; what was saved is read back from that .sdf file through AccountManager.
	/// </summary>
	public class AccountJobsTests : IClassFixture<AccountJobsTests.AccountsDomain>
	{
		#region The program's domain

		private static readonly Guid AccountsId = new Guid("0e112eea-394d-4cff-88c5-c871fe766377");

		/// <summary>The program's domain, configured by AccountJobsTests.config, on the database copies in Data\AccountJobs.</summary>
		public sealed class AccountsDomain : ProgramDomain<AccountsProgram>
		{
			public AccountsDomain() : base("AccountJobs", "AccountJobsTests.config") { }
		}

		/// <summary>The program's part in its domain: AppController, the host, its plugin and the screens opened.</summary>
		public sealed class AccountsProgram : MarshalByRefObject, IDisposable
		{
			private readonly AppHostAdapter _host = new AppHostAdapter();
			private readonly List<Form> _forms = new List<Form>();
			private readonly HashSet<object> _shown = new HashSet<object>();
			private readonly List<string> _result = new List<string>();
			private Action<PluggableUserControlBase> _onModal;
			private int _messages;
			private Form _owner;

			/// <summary>Starts the program's UI thread (a test may call in from any thread) and the host on it.</summary>
			public AccountsProgram()
			{
				using (ManualResetEvent started = new ManualResetEvent(false))
				{
					Thread thread = new Thread(() =>
					{
						Start();
						started.Set();
						Application.Run();
					}) { IsBackground = true };
					thread.SetApartmentState(ApartmentState.STA);
					thread.Start();
					started.WaitOne();
				}
			}

			/// <summary>Runs <paramref name="aWork"/> on the program's UI thread.</summary>
			private T On<T>(Func<T> aWork)
			{
				if (!_owner.InvokeRequired)
					return aWork();
				T result = default(T);
				Exception error = null;
				using (ManualResetEvent done = new ManualResetEvent(false))
				{
					_owner.BeginInvoke(new MethodInvoker(() =>
					{
						try { result = aWork(); }
						catch (Exception exception) { error = exception; }
						finally { done.Set(); }
					}));
					if (!done.WaitOne(TimeSpan.FromMinutes(1)))
						throw new TimeoutException("A screen is still open.");
				}
				if (error != null)
					throw new ApplicationException(error.ToString());
				return result;
			}

			private void Start()
			{
				// As FrmMain.Main: AppController with a user who has every right.
				AppController.Initialize(typeof(AppSettingsXml), typeof(AppSettingsXml), typeof(LogNull), typeof(SecurityPowerUserAll),
					typeof(RemotingServiceNull), typeof(TaskSchedulerNull), typeof(WinFormsExceptionHandler),
					typeof(AnsweringMessageBox), typeof(AnsweringMessageBox));
				// Screens open in a form of their own; a modal one is worked by _onModal once it is shown. A non-modal
				// screen's form is not put on screen: a dialog disables and enables again the forms on screen, and
				// QualaLinGrid takes itself to be in the designer in a domain without an entry assembly, so it would
				// not have saved its toolbar state to restore.
				_host.HostControlAcquire += (aSender, aArgs) =>
				{
					Form form = new Form { ShowInTaskbar = false, Size = new Size(1000, 700), Tag = aArgs.PluginItem };
					_forms.Add(form);
					PluggableUserControlBase screen = (PluggableUserControlBase)aArgs.PluginItem.PluggableObject;
					screen.Shown += aScreen => _shown.Add(aScreen);
					// The work starts once Shown is over (until then the screen refuses to close).
					if (new PluginItemCategoryType(aArgs.PluginItem.Category).IsModalForm)
						screen.Shown += aScreen =>
						{
							Action<PluggableUserControlBase> work = _onModal;
							_onModal = null;
							if (work != null) form.BeginInvoke(new MethodInvoker(() => work(screen)));
						};
					return form;
				};
				// A closed non-modal screen's form goes with it, as FrmMain removes its tab page.
				_host.HostControlRelease += (aSender, aArgs) =>
				{
					Form form = _forms.Last(aForm => aForm.Tag == aArgs.PluginItem);
					_forms.Remove(form);
					form.Dispose();
				};
				// The host's owner form stands for FrmMain (the integrator shows its wait cursor on it).
				_owner = new Form { ShowInTaskbar = false };
				// Its handle, which BeginInvoke needs.
				_owner.Handle.ToString();
				_host.Initialize(_owner, null);
				_host.LoadPlugins();
			}

			public override object InitializeLifetimeService() { return null; }

			public void Dispose()
			{
				On(() =>
				{
					_forms.ForEach(aForm => aForm.Dispose());
					Application.ExitThread();
					return 0;
				});
			}

			#region Helpers

			/// <summary>Saves an account (and "yyyy-MM-dd amount" market values and transactions) as data already in the file.</summary>
			public void Save(string aName, string aNumber, string aCategory, PerformanceTracking aTracking, string[] aMarketValues, string[] aTransactions)
			{
				On(() =>
				{
					using (DatabaseSession session = new DatabaseSession(AppController.ProviderType, AppController.ConnectionString()))
					{
						AccountSet accounts = (AccountSet)new AccountManager(session).GetAll();
						Account account = (Account)accounts.AddNew();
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
						accounts.PersistChanges();
					}
					return 0;
				});
			}

			/// <summary>Opens Accounts as its explorer link does, waits until it is shown and focuses the row of <paramref name="aName"/>.</summary>
			private PucAccounts OpenAccounts(string aName)
			{
				_result.Clear();
				_messages = AnsweringMessageBox.Messages.Count;
				_host.OpenPluginItem(AccountsId, null);
				PucAccounts screen = (PucAccounts)_host.GetPluginItemById(AccountsId).PluggableObject;
				DateTime until = DateTime.Now.AddSeconds(10);
				do Application.DoEvents();
				while (!_shown.Contains(screen) && DateTime.Now < until);
				if (aName != null)
				{
					QualaLinGrid grid = Field<QualaLinGrid>(screen, "qualaLinGrid");
					grid.FocusedRowHandle = ((DataTable)grid.DataSource).Rows.IndexOf(((DataTable)grid.DataSource).Select("Name = '" + aName + "'")[0]);
				}
				return screen;
			}

			/// <summary>Closes Accounts; returns what was noted and the messages shown since it was opened.</summary>
			private string[] CloseAccounts()
			{
				_host.ClosePluginItem(AccountsId);
				return _result.Concat(AnsweringMessageBox.Messages.Skip(_messages).Select(aMessage => "message " + aMessage.Trim())).ToArray();
			}

			/// <summary>The Accounts grid's rows as "name|number|tracking as shown|category", once the messages the last step left are handled.</summary>
			private static string[] Rows(QualaLinGrid aGrid)
			{
				DateTime until = DateTime.Now.AddMilliseconds(500);
				while (DateTime.Now < until)
					Application.DoEvents();
				GridView view = aGrid.GridView;
				return Enumerable.Range(0, view.DataRowCount).Select(aRow => string.Join("|", new[] { "Name", "Number", "PerformanceTrackingId", "Category" }
					.Select(aField => view.GetRowCellDisplayText(aRow, view.Columns[aField])))).ToArray();
			}

			private static T Field<T>(object aObject, string aName)
			{
				return (T)aObject.GetType().GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(aObject);
			}

			/// <summary>Calls a handler as its control calls it.</summary>
			private static void Handle(object aObject, string aHandler, object aSender, EventArgs aArgs)
			{
				aObject.GetType().GetMethod(aHandler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(aObject, new[] { aSender, aArgs });
			}

			/// <summary>A key pressed in the Accounts grid (its grid control raises the key to the grid).</summary>
			private static void Key(PucAccounts aScreen, Keys aKey)
			{
				QualaLinGrid grid = Field<QualaLinGrid>(aScreen, "qualaLinGrid");
				Handle(grid, "gridControl_ProcessGridKey", Field<Control>(grid, "gridControl"), new KeyEventArgs(aKey));
			}

			/// <summary>A click on the button (its OnClick: the button's dialog result, then its Click handlers).</summary>
			private static void Click(Control aScreen, string aButton)
			{
				typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<QualaLinButton>(aScreen, aButton), new object[] { EventArgs.Empty });
			}

			/// <summary>Text typed into the editor, then the editor left (it validates, so its binding takes the value).</summary>
			private static void Type(Control aScreen, string aEditor, string aText)
			{
				Control editor = Field<Control>(aScreen, aEditor);
				editor.Text = aText;
				typeof(Control).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { new CancelEventArgs() });
			}

			#endregion

			/// <summary>Saves <paramref name="aName"/> (investments only) and opens Accounts: its layout, then its rows.</summary>
			public string[] Accounts(string aName)
			{
				return On(() =>
				{
					Save(aName, "L-1", "Pension", PerformanceTracking.InvestmentsOnly, new string[0], new string[0]);
					PucAccounts screen = OpenAccounts(null);
					QualaLinGrid grid = Field<QualaLinGrid>(screen, "qualaLinGrid");
					_result.Add("layout " + Field<WinControlLayoutAdapterBase>(grid, "gridLayoutAdapter").LayoutDefinition.Name);
					_result.AddRange(Rows(grid));
					return CloseAccounts();
				});
			}

			/// <summary>
			/// Task pane Add, three times: page 1 Investments Only, Next, Back, Next, page 2 filled in, OK; then an empty Name,
			/// OK; then the first Name and Number again, OK (a refused dialog is left with Cancel). Notes the pages and the
			/// rows after each.
			/// </summary>
			public string[] Add(string aName, string aNumber, string aCategory)
			{
				return On(() =>
				{
					PucAccounts screen = OpenAccounts(null);
					QualaLinGrid grid = Field<QualaLinGrid>(screen, "qualaLinGrid");
					Action<Control> page = aWizard => _result.Add(string.Format("page {0} next {1} back {2} ok {3}", Field<XtraTabControl>(aWizard, "tabControl").SelectedTabPageIndex,
						Field<Control>(aWizard, "btnNext").Enabled, Field<Control>(aWizard, "btnBack").Enabled, Field<Control>(aWizard, "btnOk").Enabled));
					Action<string, string, string> add = (aAddedName, aAddedNumber, aAddedCategory) =>
					{
						_onModal = aWizard =>
						{
							page(aWizard);
							Field<QualaLinCheckEdit>(aWizard, "rbrbInvestmentsOnly").Checked = true;
							Click(aWizard, "btnNext");
							Click(aWizard, "btnBack");
							page(aWizard);
							Click(aWizard, "btnNext");
							page(aWizard);
							_result.Add("categories " + string.Join(",", Field<QualaLinComboBoxEdit>(aWizard, "cbCategory").Properties.Items.Cast<object>()));
							Type(aWizard, "txtName", aAddedName);
							Type(aWizard, "txtNumber", aAddedNumber);
							Type(aWizard, "cbCategory", aAddedCategory);
							Type(aWizard, "memDescription", "Opened " + aAddedNumber);
							Click(aWizard, "btnOk");
							if (aWizard.FindForm().DialogResult == DialogResult.None)
							{
								_result.Add("refused");
								Click(aWizard, "btnCancel");
							}
						};
						Handle(screen, "lnkAddNewAccount_LinkClicked", Field<Control>(screen, "lnkAddNewAccount"), null);
						_result.AddRange(Rows(grid));
					};
					add(aName, aNumber, aCategory);
					add(string.Empty, "E-1", aCategory);
					add(aName, aNumber, "Other");
					return CloseAccounts();
				});
			}

			/// <summary>F2 on the row of <paramref name="aName"/>: notes the editor and its Name, types the new Name and Category, OK.</summary>
			public string[] EditSettings(string aName, string aNewName, string aNewCategory)
			{
				return On(() =>
				{
					PucAccounts screen = OpenAccounts(aName);
					_onModal = aEditor =>
					{
						_result.Add(aEditor.GetType().Name + " " + Field<Control>(aEditor, "txtName").Text + " " + Field<Control>(aEditor, "lkpAccountPerformanceTracking").Text);
						Type(aEditor, "txtName", aNewName);
						Type(aEditor, "cbCategory", aNewCategory);
						Click(aEditor, "btnOk");
					};
					Key(screen, Keys.F2);
					_result.AddRange(Rows(Field<QualaLinGrid>(screen, "qualaLinGrid")));
					return CloseAccounts();
				});
			}

			/// <summary>Task pane Copy on the row of <paramref name="aName"/>: notes the Name the editor proposes, OK.</summary>
			public string[] Copy(string aName)
			{
				return On(() =>
				{
					PucAccounts screen = OpenAccounts(aName);
					_onModal = aEditor =>
					{
						_result.Add(aEditor.GetType().Name + " " + Field<Control>(aEditor, "txtName").Text);
						Click(aEditor, "btnOk");
					};
					Handle(screen, "lnkCopyAccount_LinkClicked", Field<Control>(screen, "lnkCopyAccount"), null);
					_result.AddRange(Rows(Field<QualaLinGrid>(screen, "qualaLinGrid")));
					return CloseAccounts();
				});
			}

			/// <summary>Ctrl+Del on the row of <paramref name="aName"/> (the question is answered Yes).</summary>
			public string[] Remove(string aName)
			{
				return On(() =>
				{
					PucAccounts screen = OpenAccounts(aName);
					Key(screen, Keys.Control | Keys.Delete);
					_result.AddRange(Rows(Field<QualaLinGrid>(screen, "qualaLinGrid")));
					return CloseAccounts();
				});
			}

			/// <summary>Ctrl+Del on every row from that of <paramref name="aName"/> on, then <paramref name="aYear"/> picked in the period combo: its Total Return.</summary>
			public string RemoveAllThenPickYear(string aName, string aYear)
			{
				return On(() =>
				{
					PucAccounts screen = OpenAccounts(aName);
					QualaLinGrid grid = Field<QualaLinGrid>(screen, "qualaLinGrid");
					QualaLinComboBoxEdit periods = Field<QualaLinComboBoxEdit>(screen, "cbReportingPeriods");
					Rows(grid);
					int year = periods.Properties.Items.IndexOf(aYear);
					while (Rows(grid).Length > 0)
						Key(screen, Keys.Control | Keys.Delete);
					periods.SelectedIndex = year;
					string totalReturn = Field<Label>(screen, "lblTotalReturn").Text;
					CloseAccounts();
					return totalReturn;
				});
			}

			/// <summary>
			/// Enter on the row of <paramref name="aName"/> (an account without data) opens the data entry: a market value
			/// added in its grid (date and amount set in the cells' editors), one pasted; three transactions pasted, the
			/// second removed, then all removed and two pasted again; the metrics panel noted after each step; OK.
			/// </summary>
			public string[] DataEntry(string aName, string aMarketValueDate, string aMarketValuesFromExcel, string aTransactionsFromExcel, string aTransactionsAgain)
			{
				return On(() =>
				{
					PucAccounts screen = OpenAccounts(aName);
					_onModal = aEntry =>
					{
						QualaLinGrid marketValues = Field<QualaLinGrid>(aEntry, "qualaLinGridMarketValues");
						QualaLinGrid transactions = Field<QualaLinGrid>(aEntry, "qualaLinGridTransactions");
						Action note = () => _result.Add(string.Format("{0} market values, {1} transactions, {2}: {3} {4} {5}", marketValues.GridView.DataRowCount, transactions.GridView.DataRowCount,
							Field<QualaLinComboBoxEdit>(aEntry, "cbReportingPeriods").EditValue, Field<Label>(aEntry, "lblTotalReturn").Text, Field<Label>(aEntry, "lblInvestments").Text, Field<Label>(aEntry, "lblEndingMarketValue").Text));
						// Add in the grid's bar, then each cell edited as F2 edits it: its editor takes the value, the grid commits it.
						Handle(marketValues, "barItemAddRow_ItemClick", Field<BarItem>(marketValues, "barItemAddRow"), null);
						DataGridView cells = Field<Control>(marketValues, "gridControl").Controls.OfType<DataGridView>().Single();
						foreach (KeyValuePair<string, object> cell in new Dictionary<string, object> { { "AsOfDate", DateTime.Parse(aMarketValueDate) }, { "Amount", "1000" } })
						{
							marketValues.GridView.FocusedColumn = marketValues.GridView.Columns[cell.Key];
							cells.BeginEdit(true);
							marketValues.GridView.ActiveEditor.EditValue = cell.Value;
							marketValues.CloseEditorAndCommitRowChanges();
						}
						note();
						Clipboard.SetText(aMarketValuesFromExcel);
						Handle(aEntry, "barItemPasteMarketValuesFromExcel_ItemClick", null, null);
						Clipboard.SetText(aTransactionsFromExcel);
						Handle(aEntry, "barItemPasteTransactionsFromExcel_ItemClick", null, null);
						note();
						transactions.FocusedRowHandle = 1;
						Handle(transactions, "barItemRemove_ItemClick", Field<BarItem>(transactions, "barItemRemoveRow"), null);
						note();
						Handle(aEntry, "barItemRemoveAllTransactions_ItemClick", null, null);
						note();
						Clipboard.SetText(aTransactionsAgain);
						Handle(aEntry, "barItemPasteTransactionsFromExcel_ItemClick", null, null);
						note();
						Click(aEntry, "btnOk");
					};
					Key(screen, Keys.Return);
					return CloseAccounts();
				});
			}
		}

		#endregion

		private readonly AccountsDomain _domain;

		public AccountJobsTests(AccountsDomain aDomain)
		{
			AppController.InitializeForTest();
			_domain = aDomain;
		}

		/// <summary>The accounts saved in the program's data file, read back through AccountManager.</summary>
		private Account[] StoredAccounts(string aName)
		{
			DatabaseSession session = new DatabaseSession(ProviderType.SqlServerCe, "Data Source = " + Path.Combine(_domain.DataFolder, "ApplicationData_1.sdf"));
			return ((AccountSet)new AccountManager(session).GetAll()).Cast<Account>().Where(aAccount => aAccount.Name == aName).ToArray();
		}

		private static string[] Values(EntitySet aEntities)
		{
			return aEntities.Cast<Entity>().Select(aEntity => string.Format("{0:yyyy-MM-dd} {1:0.##} {2}", aEntity["AsOfDate"], aEntity["Amount"], aEntity is Transaction ? ((Transaction)aEntity).Description : null).TrimEnd()).ToArray();
		}

		[Fact]
		public void Accounts_ListsTheAccountsOfTheFileWithTheirTrackingByTheAccountsLayout()
		{
			string[] shown = _domain.Program.Accounts("Listed");
			Assert.Equal("layout Accounts", shown[0]);
			Assert.Contains("Listed|L-1|Investments Only|Pension", shown);
		}

		[Fact]
		public void Add_WizardSavesTheAccount_RefusesAnEmptyNameAndAnAccountWithTheSameNameAndNumber()
		{
			string[] shown = _domain.Program.Add("Added", "A-1", "Stocks");
			Assert.Equal(new[] { "page 0 next True back False ok False", "page 0 next True back False ok False", "page 1 next False back True ok True" }, shown.Take(3));
			Assert.Contains("Added|A-1|Investments Only|Stocks", shown);
			Assert.Equal(2, shown.Count(aLine => aLine == "refused"));
			Assert.Equal(new[] { "message Name is a required field.", "message Name ['Added'], Number ['A-1'] is not unique." }, shown.Where(aLine => aLine.StartsWith("message")));
			Account added = Assert.Single(StoredAccounts("Added"));
			Assert.Equal(new object[] { "A-1", "Stocks", "Opened A-1", PerformanceTracking.InvestmentsOnly }, new object[] { added.Number, added.Category, added.Description, added.PerformanceTracking });
			Assert.Empty(StoredAccounts(string.Empty));
		}

		[Fact]
		public void EditSettings_F2OpensTheAccountSettingsAndOkSavesThem()
		{
			_domain.Program.Save("Settings", "S-1", "Cash", PerformanceTracking.TotalPerformance, new string[0], new string[0]);
			string[] shown = _domain.Program.EditSettings("Settings", "Settings Renamed", "Savings");
			Assert.Equal("PucAccountEdit Settings Investments & Cash", shown[0]);
			Assert.Contains("Settings Renamed|S-1|Investments & Cash|Savings", shown);
			Assert.Empty(StoredAccounts("Settings"));
			Assert.Equal("Savings", Assert.Single(StoredAccounts("Settings Renamed")).Category);
		}

		[Fact]
		public void Copy_SavesACopyNamedCopyOfWithTheMarketValuesAndTransactions()
		{
			_domain.Program.Save("Copied", "C-1", "Stocks", PerformanceTracking.TotalPerformance, new[] { "2021-01-31 1000", "2021-12-31 1100" }, new[] { "2021-05-03 200" });
			string[] shown = _domain.Program.Copy("Copied");
			Assert.Equal("PucAccountEdit Copy of: Copied", shown[0]);
			Assert.Contains("Copy of: Copied|C-1|Investments & Cash|Stocks", shown);
			Account original = Assert.Single(StoredAccounts("Copied"));
			Account copy = Assert.Single(StoredAccounts("Copy of: Copied"));
			Assert.NotEqual(original.Id, copy.Id);
			Assert.Equal(new[] { "2021-01-31 1000", "2021-12-31 1100" }, Values(copy.MarketValues));
			Assert.Equal(Values(original.Transactions), Values(copy.Transactions));
			Assert.Equal(new[] { "2021-05-03 200" }, Values(copy.Transactions));
		}

		[Fact]
		public void Remove_CtrlDelAsksAndDeletesTheAccountWithItsData()
		{
			_domain.Program.Save("Removed", "R-1", "Stocks", PerformanceTracking.TotalPerformance, new[] { "2021-01-31 500" }, new[] { "2021-02-01 50" });
			int id = Assert.Single(StoredAccounts("Removed")).Id;
			string[] shown = _domain.Program.Remove("Removed");
			Assert.Equal("message Remove this account including all related transactions and market data values?", shown.Last());
			Assert.DoesNotContain(shown, aLine => aLine.StartsWith("Removed|"));
			Assert.Empty(StoredAccounts("Removed"));
			using (DatabaseSession session = new DatabaseSession(ProviderType.SqlServerCe, "Data Source = " + Path.Combine(_domain.DataFolder, "ApplicationData_1.sdf")))
			{
				DbAccessBase dbAccess = session.GetDbAccessObject(true);
				dbAccess.SetParameter("@AccountId", DbType.Int32, id, ParameterDirection.Input);
				Assert.Equal(0, dbAccess.ExecuteDataSet(CommandType.Text, "SELECT Id FROM MarketValue WHERE AccountId = @AccountId UNION SELECT Id FROM [Transaction] WHERE AccountId = @AccountId").Tables[0].Rows.Count);
			}
			// With the last account gone no row is focused, and a year still listed shows no metrics.
			_domain.Program.Save("Last", "R-2", "Stocks", PerformanceTracking.TotalPerformance, new[] { "2021-01-31 500", "2021-12-31 600" }, new[] { "2021-02-01 50" });
			Assert.Equal(string.Empty, _domain.Program.RemoveAllThenPickYear("Last", "2021"));
		}

		/// <summary>The metrics panel line for the rows ("yyyy-MM-dd amount"), as the project's calculator computes the whole term.</summary>
		private static string Panel(string[] aMarketValues, string[] aTransactions)
		{
			PerformanceCalculatorSingleAccount calculator = new PerformanceCalculatorSingleAccount(PerformanceTracking.TotalPerformance);
			foreach (string value in aTransactions)
				calculator.AddTransaction(DateTime.Parse(value.Split(' ')[0]), double.Parse(value.Split(' ')[1]));
			foreach (string value in aMarketValues)
				calculator.AddMarketValue(DateTime.Parse(value.Split(' ')[0]), double.Parse(value.Split(' ')[1]));
			PerformanceMetricsBase metrics = calculator.TotalPerformance;
			return string.Format("{0} market values, {1} transactions, All Periods: {2:P} {3:'+'#,##0;'-'#,##0;0} {4:N0}", aMarketValues.Length, aTransactions.Length, metrics.TotalReturn, metrics.Investments, metrics.MarketValueEnding);
		}

		[Fact]
		public void DataEntry_AddsPastesAndRemovesMarketValuesAndTransactionsWithLiveMetrics_AndOkSavesBoth()
		{
			_domain.Program.Save("Entered", "D-1", "Stocks", PerformanceTracking.TotalPerformance, new string[0], new string[0]);
			string[] shown = _domain.Program.DataEntry("Entered", "2021-01-10", "2021-12-05\t1,200\r\n",
				"2021-03-15\t100\tDeposit\r\n2021-06-30\t-50\tFee\r\n2021-09-15\t250\tBonus\r\n", "2021-03-15\t100\tDeposit\r\n2021-09-15\t250\tBonus\r\n");
			Account stored = Assert.Single(StoredAccounts("Entered"));
			// Dates of market values move to the month's end, in the grid's editor and when pasted.
			string[] marketValues = { "2021-01-31 1000", "2021-12-31 1200" };
			Assert.Equal(marketValues, Values(stored.MarketValues));
			Assert.Equal(new[] { "2021-03-15 100 Deposit", "2021-09-15 250 Bonus" }, Values(stored.Transactions));
			// The metrics panel follows the grids: one market value gives no period; then the whole term as computed.
			Assert.Equal(new[]
			{
				"1 market values, 0 transactions, Select Period...:   ",
				Panel(marketValues, new[] { "2021-03-15 100", "2021-06-30 -50", "2021-09-15 250" }),
				Panel(marketValues, new[] { "2021-03-15 100", "2021-09-15 250" }),
				Panel(marketValues, new string[0]),
				Panel(marketValues, new[] { "2021-03-15 100", "2021-09-15 250" }),
				"message Remove this row?",
				"message Remove all rows?",
			}, shown);
			Assert.Equal("2 market values, 2 transactions, All Periods: -12.79 % +350 1,200", shown[4]);
		}
	}
}
