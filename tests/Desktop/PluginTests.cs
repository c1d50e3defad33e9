using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Core;
using QualaLin.Visual.Plugins.SystemPlugin;
using Xunit;

namespace QualaLin.Tests.Desktop
{
	/// <summary>
	/// Rules of the print preview plugin (012) and the system plugin (013), loaded by AppHostAdapter from
	/// the plugin list of the active application as the program loads them. They run in an application
	/// domain of their own, configured by PluginTests.config (application PluginTests, copies of the
	/// shipped databases in Data\PluginTests) with a user who has every right (SecurityPowerUserAll, as
	/// the program), so that the AppController of the other tests (InitializeForTest) stays as it is.
	/// </summary>
	public class PluginTests : IClassFixture<PluginTests.PluginDomain>
	{
		#region The plugin domain

		/// <summary>The plugin domain, configured by PluginTests.config, on the database copies in Data\PluginTests.</summary>
		public sealed class PluginDomain : ProgramDomain<PluginProgram>
		{
			public PluginDomain() : base("PluginTests", "PluginTests.config") { }
		}

		/// <summary>The program's part in the plugin domain: AppController, the host and its plugins.</summary>
		public sealed class PluginProgram : MarshalByRefObject
		{
			private readonly AppHostAdapter _host = new AppHostAdapter();
			private readonly List<Form> _forms = new List<Form>();

			public PluginProgram()
			{
				AppController.Initialize(typeof(AppSettingsXml), typeof(AppSettingsXml), typeof(LogNull), typeof(SecurityPowerUserAll),
					typeof(RemotingServiceNull), typeof(TaskSchedulerNull), typeof(ExceptionHandlerLogException),
					typeof(AnsweringMessageBox), typeof(AnsweringMessageBox));
				// Non-modal items are shown in a form of their own.
				_host.HostControlAcquire += (aSender, aArgs) =>
				{
					Form form = new Form { ShowInTaskbar = false, Size = new Size(800, 600) };
					_forms.Add(form);
					form.Show();
					return form;
				};
				_host.HostControlRelease += (aSender, aArgs) => { };
				_host.Initialize(null, null);
				_host.LoadPlugins();
			}

			/// <summary>Closes the open items and disposes the forms made, on the thread that made them.</summary>
			private void CloseAll()
			{
				_host.CloseAllPluginItems();
				_forms.ForEach(aForm => aForm.Dispose());
				_forms.Clear();
			}

			public override object InitializeLifetimeService() { return null; }

			public string[] PluginNames() { return _host.Plugins.Select(aPlugin => aPlugin.PluginName).ToArray(); }

			public string PluggableClassOf(Guid aPluginItemId) { return _host.GetPluginItemById(aPluginItemId).PluggableClassType; }

			public string[] Messages() { return AnsweringMessageBox.Messages.ToArray(); }

			/// <summary>Loads the plugin list into a second host twice; returns what the second load throws.</summary>
			public string LoadPluginsTwice()
			{
				AppHostAdapter host = new AppHostAdapter();
				host.Initialize(null, null);
				host.LoadPlugins();
				try
				{
					host.LoadPlugins();
					return null;
				}
				catch (ApplicationException exception)
				{
					return exception.Message;
				}
			}

			/// <summary>
			/// Saves the items to the favorites in turn while the start page is open; returns the stored
			/// favorites as "SortKey PluginGuid" and then the links the start page shows.
			/// </summary>
			public string[] SaveToFavorites(Guid[] aPluginItemIds)
			{
				PluginItem startPage = _host.GetPluginItemById(new Guid("3cff532b-959d-4e5b-80c9-2da701d4e48f"));
				_host.OpenPluginItem(startPage, null);
				try
				{
					foreach (Guid id in aPluginItemIds)
						PucStartPage.SavePluginItemToFavorites(_host.GetPluginItemById(id));
					using (DatabaseSession session = new DatabaseSession(AppController.AppSettings["AppSupport.SqlServerCe.ConnectionString"]))
						return ((FavoriteSet)new FavoriteManager(session).GetAll()).Cast<Favorite>().Select(aFavorite => aFavorite.SortKey + " " + aFavorite.PluginGuid)
							.Concat(Find<NavBarControl>((Control)startPage.PluggableObject).Groups[0].ItemLinks.Select(aLink => aLink.Caption)).ToArray();
				}
				finally
				{
					CloseAll();
				}
			}

			private static T Find<T>(Control aControl) where T : Control
			{
				if (aControl is T)
					return (T)aControl;
				foreach (Control child in aControl.Controls)
				{
					T found = Find<T>(child);
					if (found != null)
						return found;
				}
				return null;
			}
		}

		#endregion

		private readonly PluginDomain _domain;

		public PluginTests(PluginDomain aDomain)
		{
			_domain = aDomain;
		}

		[Fact]
		public void LoadPlugins_RegistersTheItemsTheCallersOpenById()
		{
			Assert.Equal(new[] { "DevExpress Print Preveiw", "System Plugin" }, _domain.Program.PluginNames());
			const string PrintPreview = "QualaLin.Visual.Plugins.PrintPreview.DeveloperExpress.";
			const string SystemPlugin = "QualaLin.Visual.Plugins.SystemPlugin.";
			Dictionary<string, string> classesById = new Dictionary<string, string>
			{
				{ "a30050b6-176b-4e65-9d91-511570f104f3", PrintPreview + "PucGenericPrintPreview" },
				{ "a3810c45-01d6-4dfe-be5a-1a76fa472cf2", PrintPreview + "PucGenericPrintPreview" },
				{ "11c41a34-fe2a-4072-b3ef-12fec00260e0", PrintPreview + "PucReportPrintPreview" },
				{ "0ddfb4fa-410e-4f36-93c6-f09e25261059", PrintPreview + "PucReportPrintPreview" },
				{ "3cff532b-959d-4e5b-80c9-2da701d4e48f", SystemPlugin + "PucStartPage" },
				{ "7c767503-058d-4099-b1a4-e689afab5ea2", SystemPlugin + "PucWebBrowser" },
				{ "8e7d0717-de83-403c-8d06-57ec9e63677c", SystemPlugin + "PucLogViewer" },
				{ "1eed8b03-0603-4e98-975e-b016aea2dd35", SystemPlugin + "PucLayoutManager" },
				{ "12f8924b-0760-47f8-8de5-f317be338bc8", SystemPlugin + "PucTaskControlPanel" },
			};
			foreach (KeyValuePair<string, string> pair in classesById)
				Assert.Equal(pair.Value, _domain.Program.PluggableClassOf(new Guid(pair.Key)));
		}

		[Fact]
		public void LoadPlugins_RefusesAnItemWhoseIdIsTakenAlready()
		{
			// Loading the list again without UnloadPlugins adds a second plugin whose items carry the first one's Ids.
			Assert.Contains("a30050b6-176b-4e65-9d91-511570f104f3", _domain.Program.LoadPluginsTwice());
		}

		[Fact]
		public void SavePluginItemToFavorites_NumbersFromOneInSavedOrderRefusesADuplicateAndTheStartPageListsThem()
		{
			const string LogViewer = "8e7d0717-de83-403c-8d06-57ec9e63677c", HelpViewer = "7c767503-058d-4099-b1a4-e689afab5ea2";
			string[] favoritesAndLinks = _domain.Program.SaveToFavorites(new[] { new Guid(LogViewer), new Guid(HelpViewer), new Guid(LogViewer) });
			Assert.Equal(new[] { "1 " + LogViewer, "2 " + HelpViewer, "System - Log Viewer", "System - Quick Start" }, favoritesAndLinks);
			Assert.Contains("This item is already in your favorites.", _domain.Program.Messages());
		}
	}
}
