using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using A.Apps.PortfolioPerformanceCalculator;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraNavBar;
using DevExpress.XtraPrinting.Control;
using DevExpress.XtraTab;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Controls;
using QualaLin.Visual.Core;
using Xunit;

namespace QualaLin.Tests.Desktop
{
	/// <summary>
	/// The desktop program as a user starts it: FrmMain.Main with the shipped configuration, in an application
	/// domain whose base is a fresh copy of the program's folder (its DLLs, .exe.config and Data\Original), driven
	/// through its menus, explorer, screens and dialogs once the main window is shown (each step as a user
	/// takes it: a click on the link, the bar item, the row or the button), and left through File › Exit.
	/// </summary>
	public class StartupTests
	{
		#region The program's domain

		/// <summary>Runs the program from a fresh copy of its folder through the steps of <paramref name="aScenario"/>; returns what it saw and its log rows.</summary>
		private static string[] RunProgram(string aScenario)
		{
			string testFolder = Path.GetDirectoryName(typeof(StartupTests).Assembly.Location);
			string folder = Path.Combine(testFolder, "Startup", aScenario);
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
			Directory.CreateDirectory(Path.Combine(folder, "Data", "Original"));
			foreach (string file in Directory.GetFiles(testFolder, "*.dll").Concat(Directory.GetFiles(testFolder, "*.exe")))
				File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
			File.Copy(Path.Combine(testFolder, "A.Apps.PortfolioPerformanceCalculator.exe.config"), Path.Combine(folder, "A.Apps.PortfolioPerformanceCalculator.exe.config"));
			foreach (string file in Directory.GetFiles(Path.Combine(testFolder, "Data", "Original"), "*.sdf"))
				File.Copy(file, Path.Combine(folder, "Data", "Original", Path.GetFileName(file)));

			AppDomainSetup setup = new AppDomainSetup { ApplicationBase = folder, ConfigurationFile = Path.Combine(folder, "A.Apps.PortfolioPerformanceCalculator.exe.config") };
			AppDomain domain = AppDomain.CreateDomain(aScenario, null, setup);
			try
			{
				ProgramRun run = (ProgramRun)domain.CreateInstanceAndUnwrap(typeof(ProgramRun).Assembly.FullName, typeof(ProgramRun).FullName);
				run.Start(aScenario);
				// The program starts as a user starts it: its exe is the domain's entry assembly (the grids read it).
				Thread thread = new Thread(() => domain.ExecuteAssembly(Path.Combine(folder, "A.Apps.PortfolioPerformanceCalculator.exe")));
				thread.SetApartmentState(ApartmentState.STA);
				thread.Start();
				if (!thread.Join(TimeSpan.FromMinutes(3)))
					return run.Facts(false);
				return run.Facts(true);
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}

		/// <summary>
		/// The steps a user takes in the program's domain once the main window shows its start page, each on the
		/// program's thread. A step that waits gives up after 20 seconds.
		/// </summary>
		public sealed class ProgramRun : MarshalByRefObject
		{
			private readonly List<string> _facts = new List<string>();
			private readonly Queue<Func<bool>> _steps = new Queue<Func<bool>>();
			private FrmMain _main;
			private object[] _explorerTags;

			/// <summary>Takes the steps of <paramref name="aScenario"/> on a thread of its own, once the program has started.</summary>
			public void Start(string aScenario)
			{
				_steps.Enqueue(() => IsStarted(null));
				GetType().GetMethod(aScenario, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
				// A dialog a failed step left open is closed before File › Exit.
				_steps.Enqueue(() => { Dialogs().ToList().ForEach(aDialog => aDialog.Dispose()); return true; });
				_steps.Enqueue(() => ClickMenu("Exit"));
				new Thread(TakeSteps) { IsBackground = true }.Start();
			}

			/// <summary>What the steps saw, then (once the program has ended) the log rows.</summary>
			public string[] Facts(bool aIsEnded)
			{
				if (!aIsEnded)
					return _facts.Concat(new[] { "The program did not end." }).ToArray();
				_facts.Add("Closed " + _main.IsDisposed + " " + File.Exists(Path.Combine(AppController.ApplicationCurrentDirectory, "Data", "AppSupport_1.sdf")));
				using (DatabaseSession session = new DatabaseSession(AppController.AppSettings["AppSupport.SqlServerCe.ConnectionString"]))
				{
					session.Open();
					IDbCommand command = session.DbConnectionInterface.CreateCommand();
					command.CommandText = "SELECT UserName, Category1, Category2, Category3 FROM [QualaLin.LogData] ORDER BY Id";
					using (IDataReader reader = command.ExecuteReader())
						while (reader.Read())
							_facts.Add(string.Format("Log {0}: {1}/{2}/{3}", reader[0], reader[1], reader[2], reader[3]));
				}
				return _facts.ToArray();
			}

			public override object InitializeLifetimeService() { return null; }

			#region Scenarios (each enqueues its steps)

			private void Startup()
			{
				_steps.Enqueue(() => { _facts.AddRange(Explorer()); return true; });
			}

			private void Login()
			{
				Startup();
				_steps.Enqueue(() => ClickMenu("Administrator Login..."));
				_steps.Enqueue(() => LogIn("Admin"));
				_steps.Enqueue(() => IsStarted(Application.OpenForms.OfType<FrmLogin>().FirstOrDefault()));
				_steps.Enqueue(() =>
				{
					_facts.Add("User " + AppController.UserName);
					_facts.Add("Reloaded " + ExplorerItems().Any() + " " + ExplorerItems().All(aItem => !_explorerTags.Contains(aItem.Tag)));
					_facts.AddRange(Explorer());
					return true;
				});
			}

			private void Exit()
			{
				Startup();
			}

			/// <summary>System › Log Viewer; clicks the third, first and second row: "row, detail is the row's message, caption".</summary>
			private void LogViewerRows()
			{
				OpenFromExplorer("Log Viewer");
				foreach (int row in new[] { 2, 0, 1 })
				{
					_steps.Enqueue(() => ClickRow(Grid(Screen(), "qualaLinGrid"), row));
					_steps.Enqueue(() =>
					{
						object message = ((DataRowView)Cells(Grid(Screen(), "qualaLinGrid")).Rows[row].DataBoundItem)["Message"];
						_facts.Add(string.Format("{0} {1} {2}", row + 1, Find(Screen(), "txtMessage").Text == message.ToString(), RowsCaption(Screen())));
						return true;
					});
				}
			}

			/// <summary>System › Layout Manager; Add in the presentations of the first definition, a name, OK: notes the presentations.</summary>
			private void LayoutPresentation()
			{
				OpenFromExplorer("Layout Manager");
				_steps.Enqueue(() => ClickBar(Find(Screen(), "gridPresentations"), "Add"));
				_steps.Enqueue(() => Dialog("txtName") != null && Type(Dialog("txtName"), "txtName", "Wide") && Click(Dialog("txtName"), "btnOk"));
				_steps.Enqueue(() =>
				{
					if (Dialogs().Any()) return false;
					_facts.Add("Presentations " + string.Join(", ", Cells(Grid(Screen(), "gridPresentations")).Rows.Cast<DataGridViewRow>().Select(aRow => ((DataRowView)aRow.DataBoundItem)["Name"])));
					return true;
				});
			}

			/// <summary>
			/// System › Layout Manager; Add a definition, Edit its query: notes whether OK and Cancel show, types the query,
			/// OK; then the definition's OK: notes the query saved.
			/// </summary>
			private void QueryEditor()
			{
				OpenFromExplorer("Layout Manager");
				_steps.Enqueue(() => ClickBar(Find(Screen(), "gridDefinitions"), "Add"));
				_steps.Enqueue(() => Dialog("btnEditQuery") != null && Type(Dialog("btnEditQuery"), "txtName", "Queried") && Click(Dialog("btnEditQuery"), "btnEditQuery"));
				_steps.Enqueue(() =>
				{
					FrmQueryEditor editor = Application.OpenForms.OfType<FrmQueryEditor>().FirstOrDefault(aForm => aForm.Visible);
					if (editor == null) return false;
					foreach (QualaLinButton button in Controls(editor).OfType<QualaLinButton>())
						_facts.Add(button.Text.Trim() + " shown " + IsShown(button));
					Controls(editor).OfType<TextBox>().Single().Text = "SELECT Id, Name FROM Account";
					_main.BeginInvoke(new MethodInvoker(Controls(editor).OfType<QualaLinButton>().Single(aButton => aButton.Text.Trim() == "OK").PerformClick));
					return true;
				});
				_steps.Enqueue(() => !Application.OpenForms.OfType<FrmQueryEditor>().Any() && Click(Dialog("btnEditQuery"), "btnOk"));
				_steps.Enqueue(() =>
				{
					if (Dialogs().Any()) return false;
					using (DatabaseSession session = new DatabaseSession(AppController.ProviderType, AppController.ConnectionString()))
					{
						DbAccessBase dbAccess = session.GetDbAccessObject(true);
						dbAccess.SetParameter("@Name", DbType.String, "Queried", ParameterDirection.Input);
						_facts.Add("Saved query " + dbAccess.ExecuteScalar(CommandType.Text, "SELECT QueryStatement FROM [QualaLin.Layout.Definition] WHERE Name = @Name"));
					}
					return true;
				});
			}

			/// <summary>
			/// View › Log Viewer; two entries added as a task runner adds them; the panel's menu: Copy Selected Rows (the
			/// second), Copy All Rows, Clear: notes the clipboard and the entries left.
			/// </summary>
			private void LogPanel()
			{
				_steps.Enqueue(() => ClickMenu("Log Viewer"));
				_steps.Enqueue(() =>
				{
					_facts.Add("Panel " + Field<DockPanel>(_main, "dockPanelLogViewer").Visibility);
					IAppHost host = Field<IAppHost>(_main, "appHostAdapter");
					host.LogViewer.Add(LogEntryType.Info, "Import", "Started");
					host.LogViewer.Add(LogEntryType.Warning, "Import", "Row 7 skipped");
					ListView list = Field<ListView>(_main, "listLog");
					list.Items[1].Selected = true;
					return true;
				});
				foreach (string command in new[] { "Copy Selected Rows", "Copy All Rows", "Clear" })
					_steps.Enqueue(() =>
					{
						ListView list = Field<ListView>(_main, "listLog");
						Clipboard.Clear();
						list.ContextMenuStrip.Show(list, new Point(10, 10));
						list.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(aItem => aItem.Text == command).PerformClick();
						_facts.Add(command + ": " + list.Items.Count + " " + Clipboard.GetText().Replace(Environment.NewLine, "|"));
						return true;
					});
			}

			/// <summary>
			/// System › Log Viewer, Ctrl+F4; again, then Grid › Print Preview (full screen) and its Close; View › Navigation
			/// Control twice: notes the tabs, the full-screen state and the explorer.
			/// </summary>
			private void TabsAndPanels()
			{
				Func<string> state = () => string.Format("tabs [{0}] menu {1} explorer {2}",
					string.Join(", ", Field<XtraTabControl>(_main, "tabClientFormArea").TabPages.Cast<XtraTabPage>().Select(aPage => aPage.Text)),
					Field<Bar>(_main, "tbMenu").Visible, Field<DockPanel>(_main, "dockPanelExplorer").Visibility);
				OpenFromExplorer("Log Viewer");
				_steps.Enqueue(() =>
				{
					_facts.Add("Opened " + state());
					typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_main, new object[] { new KeyEventArgs(Keys.Control | Keys.F4) });
					return true;
				});
				_steps.Enqueue(() => { _facts.Add("Ctrl+F4 " + state()); return true; });
				OpenFromExplorer("Log Viewer");
				_steps.Enqueue(() => ClickBar(Screen(), "Print Preview"));
				_steps.Enqueue(() =>
				{
					Panel preview = Controls(_main).OfType<Panel>().LastOrDefault(aPanel => aPanel.Visible && aPanel.Parent == _main);
					if (Field<Bar>(_main, "tbMenu").Visible || preview == null || !Controls(preview).OfType<PrintControl>().Any(aViewer => aViewer.Visible)) return false;
					_facts.Add("Preview " + state());
					return ClickBar(preview, "Close");
				});
				_steps.Enqueue(() => { _facts.Add("Closed preview " + state()); return ClickMenu("Navigation Control"); });
				_steps.Enqueue(() => { _facts.Add("Navigation off " + state()); return ClickMenu("Navigation Control"); });
				_steps.Enqueue(() => { _facts.Add("Navigation on " + state()); return true; });
			}

			#endregion

			#region Steps and what they read

			/// <summary>Clicks the explorer link with <paramref name="aCaption"/> and waits until its screen is shown in the selected tab.</summary>
			private void OpenFromExplorer(string aCaption)
			{
				_steps.Enqueue(() =>
				{
					NavBarControl explorer = Controls(_main).OfType<NavBarControl>().Single();
					for (int y = 0; y < explorer.Height; y++)
					{
						NavBarHitInfo hit = explorer.CalcHitInfo(new Point(20, y));
						if (hit.InLink && hit.Link.Caption == aCaption)
						{
							typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(explorer, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 20, y, 0) });
							return true;
						}
					}
					return false;
				});
				_steps.Enqueue(() => Screen() != null && Screen().PluginItem.Caption == aCaption && Controls(Screen()).OfType<DataGridView>().Any(aGrid => aGrid.Rows.Count > 0));
			}

			/// <summary>
			/// Whether the program is in its own Application.DoEvents (a web browser re-enabling its toolbar does so while
			/// a dialog closes): a user's next step comes after that, so none is taken there.
			/// </summary>
			private static bool InDoEvents()
			{
				return new System.Diagnostics.StackTrace().GetFrames().Any(aFrame => aFrame.GetMethod().Name == "DoEvents");
			}

			/// <summary>The screen in the selected tab.</summary>
			private PluggableUserControlBase Screen()
			{
				XtraTabPage page = Field<XtraTabControl>(_main, "tabClientFormArea").SelectedTabPage;
				return page == null ? null : page.Controls.OfType<PluggableUserControlBase>().FirstOrDefault();
			}

			/// <summary>The dialogs open over the main window.</summary>
			private IEnumerable<Form> Dialogs()
			{
				return Application.OpenForms.Cast<Form>().Where(aForm => aForm != _main && aForm.Visible && aForm.Modal);
			}

			/// <summary>The dialog that holds the control named <paramref name="aName"/>.</summary>
			private Form Dialog(string aName)
			{
				return Dialogs().LastOrDefault(aForm => aForm.Controls.Find(aName, true).Length > 0);
			}

			private static Control Find(Control aParent, string aName) { return aParent.Controls.Find(aName, true)[0]; }

			private static QualaLinGrid Grid(Control aParent, string aName) { return (QualaLinGrid)Find(aParent, aName); }

			private static DataGridView Cells(QualaLinGrid aGrid) { return Controls(aGrid).OfType<DataGridView>().First(); }

			/// <summary>The grid bar's "n/m rows" caption.</summary>
			private static string RowsCaption(Control aScreen)
			{
				return Controls(aScreen).OfType<ToolStrip>().SelectMany(aStrip => MenuItems(aStrip.Items)).Select(aItem => aItem.Text).First(aText => aText != null && aText.EndsWith(" rows"));
			}

			/// <summary>A left click on the row's first shown cell (the grid takes the row on the mouse press).</summary>
			private static bool ClickRow(QualaLinGrid aGrid, int aRow)
			{
				DataGridView cells = Cells(aGrid);
				Rectangle cell = cells.GetCellDisplayRectangle(cells.Columns.Cast<DataGridViewColumn>().Where(aColumn => aColumn.Visible).OrderBy(aColumn => aColumn.DisplayIndex).First().Index, aRow, false);
				MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
				typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cells, new object[] { click });
				typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cells, new object[] { click });
				return true;
			}

			/// <summary>Clicks the bar item (on a bar of <paramref name="aParent"/> or in its menus), after this tick (a dialog may open).</summary>
			private bool ClickBar(Control aParent, string aCaption)
			{
				ToolStripItem item = Controls(aParent).OfType<ToolStrip>().SelectMany(aStrip => MenuItems(aStrip.Items)).First(aItem => aItem.Text != null && aItem.Text.Trim() == aCaption);
				_main.BeginInvoke(new MethodInvoker(item.PerformClick));
				return true;
			}

			/// <summary>Clicks the named button, after this tick (a dialog may open or close).</summary>
			private bool Click(Control aParent, string aButton)
			{
				_main.BeginInvoke(new MethodInvoker(((Button)Find(aParent, aButton)).PerformClick));
				return true;
			}

			/// <summary>Text typed into the named editor, which is then left (it validates, so its binding takes the value).</summary>
			private static bool Type(Control aParent, string aEditor, string aText)
			{
				Control editor = Find(aParent, aEditor);
				editor.Text = aText;
				typeof(Control).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { new CancelEventArgs() });
				return true;
			}

			/// <summary>Whether every container up to the form shows the whole control.</summary>
			private static bool IsShown(Control aControl)
			{
				for (Control control = aControl; !(control is Form); control = control.Parent)
					if (!control.Visible || !control.Parent.ClientRectangle.Contains(control.Bounds))
						return false;
				return true;
			}

			private static T Field<T>(object aObject, string aName)
			{
				return (T)aObject.GetType().GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aObject);
			}

			#endregion

			/// <summary>
			/// Takes the steps from this thread, each on the program's thread (in the message loop of the window or dialog
			/// shown), as a user's input is taken: a step that returns false is taken again 200 ms later.
			/// </summary>
			private void TakeSteps()
			{
				while (_main == null)
				{
					Thread.Sleep(200);
					_main = Application.OpenForms.OfType<FrmMain>().FirstOrDefault(aForm => aForm.IsHandleCreated);
				}
				DateTime stepStarted = DateTime.Now;
				while (_steps.Count > 0 && !_main.IsDisposed)
				{
					Thread.Sleep(200);
					try
					{
						if ((bool)_main.Invoke(new Func<bool>(() => !InDoEvents() && _steps.Peek()())))
							stepStarted = DateTime.Now;
						else if (DateTime.Now - stepStarted < TimeSpan.FromSeconds(20))
							continue;
						else
							_facts.Add("Gave up waiting; open: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(aForm => aForm.Text)));
					}
					catch (Exception exception)
					{
						_facts.Add("Step failed: " + exception.GetBaseException().Message);
					}
					_steps.Dequeue();
				}
			}

			/// <summary>Whether the main window shows its start page (and <paramref name="aDialog"/> has gone).</summary>
			private bool IsStarted(Form aDialog)
			{
				_main = Application.OpenForms.OfType<FrmMain>().FirstOrDefault();
				return (aDialog == null || !aDialog.Visible) && _main != null && _main.Visible
					&& Controls(_main).OfType<XtraTabControl>().Any(aTab => aTab.TabPages.Count > 0);
			}

			/// <summary>The visible explorer groups as "caption: item, item"; keeps the items' plugin items.</summary>
			private IEnumerable<string> Explorer()
			{
				NavBarControl explorer = Controls(_main).OfType<NavBarControl>().Single();
				_explorerTags = _explorerTags ?? ExplorerItems().Select(aItem => aItem.Tag).ToArray();
				return explorer.Groups.Where(aGroup => aGroup.Visible)
					.Select(aGroup => aGroup.Caption + ": " + string.Join(", ", aGroup.ItemLinks.Select(aLink => aLink.Caption))).ToArray();
			}

			private IEnumerable<NavBarItem> ExplorerItems()
			{
				return Controls(_main).OfType<NavBarControl>().Single().Items;
			}

			/// <summary>Opens the menu of the item with <paramref name="aCaption"/> and clicks the item, after this step (a dialog may open).</summary>
			private bool ClickMenu(string aCaption)
			{
				Func<ToolStripItem> item = () => Controls(_main).OfType<ToolStrip>().Where(aStrip => !IsInTabPage(aStrip))
					.SelectMany(aStrip => MenuItems(aStrip.Items)).First(aItem => aItem.Text.Replace("&", "") == aCaption);
				((ToolStripDropDownItem)item().OwnerItem).ShowDropDown();
				_main.BeginInvoke(new MethodInvoker(item().PerformClick));
				return true;
			}

			/// <summary>Types the login name into FrmLogin and presses OK, once it shows.</summary>
			private bool LogIn(string aLoginName)
			{
				FrmLogin login = Application.OpenForms.OfType<FrmLogin>().FirstOrDefault();
				if (login == null || !login.Visible)
					return false;
				Find(login, "txtLoginName").Text = aLoginName;
				((Button)Find(login, "btnOk")).PerformClick();
				return true;
			}

			/// <summary>Whether <paramref name="aControl"/> belongs to a screen in a tab rather than to the main window.</summary>
			private static bool IsInTabPage(Control aControl)
			{
				for (Control control = aControl; control != null; control = control.Parent)
					if (control is TabPage)
						return true;
				return false;
			}

			private static IEnumerable<ToolStripItem> MenuItems(ToolStripItemCollection aItems)
			{
				foreach (ToolStripItem item in aItems)
				{
					yield return item;
					if (item is ToolStripDropDownItem)
						foreach (ToolStripItem subItem in MenuItems(((ToolStripDropDownItem)item).DropDownItems))
							yield return subItem;
				}
			}

			private static IEnumerable<Control> Controls(Control aParent)
			{
				foreach (Control control in aParent.Controls)
				{
					yield return control;
					foreach (Control child in Controls(control))
						yield return child;
				}
			}
		}

		#endregion

		[Fact]
		public void Startup_CopiesTheDatabasesAndFillsTheExplorerWithThePortfolioItems()
		{
			string[] facts = RunProgram("Startup");

			Assert.Contains("Main: Accounts, Performance Matrix, Help", facts);
			Assert.Contains(facts, aFact => aFact.StartsWith("System: "));
			Assert.Contains("Closed True True", facts);
			Assert.Contains(facts, aFact => aFact.StartsWith("Log ") && aFact.Contains(": ApplicationStartup/Started/"));
		}

		[Fact]
		public void AdministratorLogin_ReinitializesAndReloadsThePlugins()
		{
			string[] facts = RunProgram("Login");

			Assert.Contains("User admin", facts);
			Assert.Contains("Reloaded True True", facts);
			Assert.Equal(2, facts.Count(aFact => aFact == "Main: Accounts, Performance Matrix, Help"));
			Assert.Contains("Log admin: Login/Logout/Login/", facts);
		}

		[Fact]
		public void Exit_ClosesWithoutThePluginsRefusing()
		{
			string[] facts = RunProgram("Exit");

			Assert.Contains("Closed True True", facts);
			Assert.EndsWith(": Login/Logout/Logout/Regular application shutdown. ExitCode=0", facts.Last());
		}

		[Fact]
		public void LogViewer_AClickedRowShowsItsMessageAndPlaceAtOnce()
		{
			string[] facts = RunProgram("LogViewerRows");

			Assert.Equal(new[] { "3 True 3/3 rows", "1 True 1/3 rows", "2 True 2/3 rows" }, facts.Take(3));
		}

		[Fact]
		public void LayoutManager_AddedPresentationIsSavedAndListed()
		{
			string[] facts = RunProgram("LayoutPresentation");

			Assert.Equal("Presentations Wide", facts[0]);
		}

		[Fact]
		public void QueryEditor_ShowsOkAndCancel_AndOkReturnsTheEditedQuery()
		{
			string[] facts = RunProgram("QueryEditor");

			Assert.Equal(new[] { "Run shown True", "Cancel shown True", "OK shown True", "Saved query SELECT Id, Name FROM Account" }, facts.Take(4));
		}

		[Fact]
		public void LogPanel_CopiesTheSelectedOrAllEntriesAndClears()
		{
			string[] facts = RunProgram("LogPanel");

			Assert.Equal("Panel Visible", facts[0]);
			Assert.Matches(@"^Copy Selected Rows: 2 Time\tType\tCategory\tMessage\t\|[0-9:APM ]+\tWarning\tImport\tRow 7 skipped\t\|$", facts[1]);
			Assert.Matches(@"^Copy All Rows: 2 Time.*\|.*\tInfo\tImport\tStarted\t\|.*\tWarning\tImport\tRow 7 skipped\t\|$", facts[2]);
			Assert.Equal("Clear: 0 ", facts[3]);
		}

		[Fact]
		public void Tabs_CtrlF4Closes_PreviewIsFullScreen_NavigationToggles()
		{
			string[] facts = RunProgram("TabsAndPanels");

			Assert.Equal(new[]
			{
				"Opened tabs [Quick Start, Log Viewer] menu True explorer Visible",
				"Ctrl+F4 tabs [Quick Start] menu True explorer Visible",
				"Preview tabs [Quick Start, Log Viewer] menu False explorer Hidden",
				"Closed preview tabs [Quick Start, Log Viewer] menu True explorer Visible",
				"Navigation off tabs [Quick Start, Log Viewer] menu True explorer Hidden",
				"Navigation on tabs [Quick Start, Log Viewer] menu True explorer Visible",
			}, facts.Take(6));
		}
	}
}
