using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using A.Apps.PortfolioPerformanceCalculator;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;
using Xunit;

namespace QualaLin.Tests.Desktop
{
	/// <summary>
	/// The desktop program as a user starts it: FrmMain.Main with the shipped configuration, in an application
	/// domain whose base is a fresh copy of the program's folder (its DLLs, .exe.config and Data\Original), driven
	/// through its menus and forms once the main window is shown, and left through File › Exit.
	/// </summary>
	public class StartupTests
	{
		#region The program's domain

		/// <summary>Runs the program from a fresh copy of its folder; returns what it saw and its log rows.</summary>
		private static string[] RunProgram(string aFolderName, bool aIsAdministratorLogin)
		{
			string testFolder = Path.GetDirectoryName(typeof(StartupTests).Assembly.Location);
			string folder = Path.Combine(testFolder, "Startup", aFolderName);
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
			Directory.CreateDirectory(Path.Combine(folder, "Data", "Original"));
			foreach (string file in Directory.GetFiles(testFolder, "*.dll").Concat(Directory.GetFiles(testFolder, "*.exe")))
				File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
			File.Copy(Path.Combine(testFolder, "A.Apps.PortfolioPerformanceCalculator.exe.config"), Path.Combine(folder, "A.Apps.PortfolioPerformanceCalculator.exe.config"));
			foreach (string file in Directory.GetFiles(Path.Combine(testFolder, "Data", "Original"), "*.sdf"))
				File.Copy(file, Path.Combine(folder, "Data", "Original", Path.GetFileName(file)));

			AppDomainSetup setup = new AppDomainSetup { ApplicationBase = folder, ConfigurationFile = Path.Combine(folder, "A.Apps.PortfolioPerformanceCalculator.exe.config") };
			AppDomain domain = AppDomain.CreateDomain(aFolderName, null, setup);
			try
			{
				ProgramRun run = (ProgramRun)domain.CreateInstanceAndUnwrap(typeof(ProgramRun).Assembly.FullName, typeof(ProgramRun).FullName);
				return run.Run(aIsAdministratorLogin);
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}

		/// <summary>
		/// The program in its domain: FrmMain.Main on a thread of its own; a timer on that thread takes the steps a
		/// user would once the main window shows its start page.
		/// </summary>
		public sealed class ProgramRun : MarshalByRefObject
		{
			private readonly List<string> _facts = new List<string>();
			private readonly Queue<Func<bool>> _steps = new Queue<Func<bool>>();
			private System.Windows.Forms.Timer _timer;
			private FrmMain _main;
			private object[] _explorerTags;

			public string[] Run(bool aIsAdministratorLogin)
			{
				_steps.Enqueue(() => IsStarted(null));
				_steps.Enqueue(() => { _facts.AddRange(Explorer()); return true; });
				if (aIsAdministratorLogin)
				{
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
				_steps.Enqueue(() => ClickMenu("Exit"));

				Thread thread = new Thread(() =>
				{
					Application.Idle += StartSteps;
					FrmMain.Main();
				});
				thread.SetApartmentState(ApartmentState.STA);
				thread.Start();
				if (!thread.Join(TimeSpan.FromMinutes(3)))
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

			/// <summary>Starts the step timer on the program's thread, once its message loop runs.</summary>
			private void StartSteps(object aSender, EventArgs aEventArgs)
			{
				Application.Idle -= StartSteps;
				_timer = new System.Windows.Forms.Timer { Interval = 200 };
				bool busy = false;
				_timer.Tick += delegate
				{
					if (busy || _steps.Count == 0) return;
					busy = true;
					try
					{
						if (_steps.Peek()())
							_steps.Dequeue();
					}
					finally
					{
						busy = false;
					}
				};
				_timer.Start();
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

			/// <summary>Clicks the menu item with <paramref name="aCaption"/>, after this tick (a dialog may open).</summary>
			private bool ClickMenu(string aCaption)
			{
				ToolStripItem item = Controls(_main).OfType<ToolStrip>().Where(aStrip => !IsInTabPage(aStrip))
					.SelectMany(aStrip => MenuItems(aStrip.Items)).First(aItem => aItem.Text.Replace("&", "") == aCaption);
				_main.BeginInvoke(new MethodInvoker(item.PerformClick));
				return true;
			}

			/// <summary>Types the login name into FrmLogin and presses OK, once it shows.</summary>
			private bool LogIn(string aLoginName)
			{
				FrmLogin login = Application.OpenForms.OfType<FrmLogin>().FirstOrDefault();
				if (login == null || !login.Visible)
					return false;
				login.Controls.Find("txtLoginName", true)[0].Text = aLoginName;
				((Button)login.Controls.Find("btnOk", true)[0]).PerformClick();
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
			string[] facts = RunProgram("Startup", false);

			Assert.Contains("Main: Accounts, Performance Matrix, Help", facts);
			Assert.Contains(facts, aFact => aFact.StartsWith("System: "));
			Assert.Contains("Closed True True", facts);
			Assert.Contains(facts, aFact => aFact.StartsWith("Log ") && aFact.Contains(": ApplicationStartup/Started/"));
		}

		[Fact]
		public void AdministratorLogin_ReinitializesAndReloadsThePlugins()
		{
			string[] facts = RunProgram("Login", true);

			Assert.Contains("User admin", facts);
			Assert.Contains("Reloaded True True", facts);
			Assert.Equal(2, facts.Count(aFact => aFact == "Main: Accounts, Performance Matrix, Help"));
			Assert.Contains("Log admin: Login/Logout/Login/", facts);
		}

		[Fact]
		public void Exit_ClosesWithoutThePluginsRefusing()
		{
			string[] facts = RunProgram("Exit", false);

			Assert.Contains("Closed True True", facts);
			Assert.EndsWith(": Login/Logout/Logout/Regular application shutdown. ExitCode=0", facts.Last());
		}
	}
}
