/*
 * Builds an in-memory entity set from a DataTable through the nested manager, service and set
 * types, with no database, sorts it by Name, and checks that BusinessObjectIntegrator moves its
 * CurrencyManager to the current row's place in the sorted view rather than its place in the
 * table.
 */
using System;
using System.Data;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Core;
using Xunit;

namespace QualaLin.Tests.Desktop
{
	/// <summary>
	/// Rules of QualaLin.Visual.Core (011): the integrator keeps its CurrencyManager on the host's
	/// current row.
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

			/// <summary>
			/// EntityServiceType names RowService, whose EntitySetType names RowSet, so the
			/// returned set is a RowSet whose entities are Row.
			/// </summary>
			public EntitySet CreateFrom(DataTable aDataTable) { return EntityService.CreateEntitySetFrom(aDataTable); }
		}

		#endregion

		public VisualCoreTests()
		{
			// Runs before each test, so AppController is set up before any integrator is built.
			AppController.InitializeForTest();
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
			// Both handlers are attached first, so the set and the current row are there when
			// Initialize runs.
			integrator.Initialize(null, null);
			Assert.Same(current, integrator.CurrentEntity.SourceDataRow);
			// Position is zero-based: the sorted order a, b, c puts "c" at 2, while its table
			// index is 0.
			Assert.Equal(2, integrator.CurrencyManager.Position);
		}
	}
}
