using System;
using System.Data;
using System.Windows.Forms;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Core;
using Xunit;

namespace QualaLin.Tests.Desktop
{
	/// <summary>
	/// Rules of QualaLin.Visual.Core (011): the host loads the plugins App.config lists
	/// (DesktopTests/plugins: the test plugin in TestPlugin/, standing for 004) and opens their
	/// items; the integrator keeps its CurrencyManager on the host's current row.
	/// </summary>
	public class VisualCoreTests
	{
		#region Test entity set (built from a DataTable through the project's EntityService, no database)

		public class Row : Entity
		{
			public Row(EntitySet aEntitySet, DataRow aDataRow) : base(aEntitySet, aDataRow) { }
		}

		public class RowSet : EntitySet
		{
			public override Type EntityType { get { return typeof(Row); } }
		}

		public class RowService : EntityService
		{
			public RowService(EntityManager aEntityManager) : base(aEntityManager) { }

			public override Type EntitySetType { get { return typeof(RowSet); } }
		}

		public class RowManager : EntityManager
		{
			public RowManager() : base(null) { }

			protected override Type EntityServiceType { get { return typeof(RowService); } }

			public EntitySet CreateFrom(DataTable aDataTable) { return EntityService.CreateEntitySetFrom(aDataTable); }
		}

		#endregion

		private const string TestPluginFileName = "QualaLin.Tests.Desktop.TestPlugin.dll";
		private static readonly Guid TestScreenId = new Guid("9e2921cf-b8c3-4afb-bdea-f75f3cc60552");

		public VisualCoreTests()
		{
			AppController.InitializeForTest();
		}

		private static AppHostAdapter LoadedHost()
		{
			AppHostAdapter host = new AppHostAdapter();
			host.Initialize(null, null);
			host.LoadPlugins();
			return host;
		}

		[Fact]
		public void LoadPlugins_LoadsListedFileAndTakesThePluginOfItsPluginInfoType()
		{
			AppHostAdapter host = new AppHostAdapter();
			string loadedFileName = null;
			host.PluginLoading += (aSender, aArgs) => loadedFileName = aArgs.PluginFileName;
			host.Initialize(null, null);
			host.LoadPlugins();
			Assert.Equal(TestPluginFileName, loadedFileName);
			IPlugin plugin = Assert.Single(host.Plugins);
			Assert.Equal("Test Plugin", plugin.PluginName);
			Assert.Same(host, host.GetPluginItemById(TestScreenId).AppHost);
			Assert.Equal(AppHostState.Loaded, host.State);
		}

		[Fact]
		public void LoadPlugins_RefusesTwoItemsWithTheSameId()
		{
			// Loading the list again without UnloadPlugins adds a second plugin whose items carry
			// the Ids of the first one's.
			AppHostAdapter host = LoadedHost();
			ApplicationException exception = Assert.Throws<ApplicationException>(() => host.LoadPlugins());
			Assert.Contains(TestScreenId.ToString(), exception.Message);
		}

		[Fact]
		public void OpenPluginItem_CreatesItsPluggableClassTypeFromItsAssemblyInTheHostControl()
		{
			AppHostAdapter host = LoadedHost();
			Panel hostControl = new Panel();
			host.HostControlAcquire += (aSender, aArgs) => hostControl;
			PluginItem item = host.GetPluginItemById(TestScreenId);
			Assert.Null(host.OpenPluginItem(item, null));
			Assert.Equal(item.PluggableClassType, item.PluggableObject.GetType().FullName);
			Assert.Same(item, item.PluggableObject.PluginItem);
			Assert.Same(hostControl, ((Control)item.PluggableObject).Parent);
			Assert.Same(item, host.SelectedPluginItem);
			Assert.Equal(PluginItemState.Active, item.State);
		}

		[Fact]
		public void BusinessObjectIntegrator_PutsCurrencyManagerOnTheCurrentRowsPlaceInTheSortedView()
		{
			DataTable table = new DataSet().Tables.Add("Row");
			table.Columns.Add("Name", typeof(string));
			foreach (string name in new[] { "c", "a", "b" })
				table.Rows.Add(name);
			EntitySet rows = new RowManager().CreateFrom(table);
			rows.ApplySortOrder("Name");
			// "c": first in the table, third in the sorted view.
			DataRow current = rows.DataTable.Rows[0];
			BusinessObjectIntegrator integrator = new BusinessObjectIntegrator();
			integrator.IsLoadDataOnInitialize = true;
			integrator.GetEntitySet += (aSender, aArgs) => aArgs.EntitySet = rows;
			integrator.GetCurrentDataRow += (aSender, aArgs) => aArgs.DataRow = current;
			integrator.Initialize(null, null);
			Assert.Same(current, integrator.CurrentEntity.SourceDataRow);
			Assert.Equal(2, integrator.CurrencyManager.Position);
		}
	}
}
