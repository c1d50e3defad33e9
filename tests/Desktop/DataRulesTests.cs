/*
 * Exercises the entity data layer against a throwaway database file that each test instance
 * creates in its constructor and deletes in Dispose. RuleItem and its set, manager and service
 * classes bind one table to the EntitySet machinery, so LoadItems can reread what PersistChanges
 * actually wrote. Validation attributes on RuleItem drive the first test. A set-level
 * ExactlyOneInstance rule, row-state tracking and in-memory DataTable comparison are each checked
 * separately.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Data.Utils;
using QualaLin.NonVisual.Support;
using Xunit;

namespace QualaLin.Tests.Desktop
{
	/// <summary>
	/// Rules the data layers give the jobs: field validation of an EntitySet (007),
	/// row states after add/modify/delete, and table comparison for metrics (008). The sets live in
	/// a fresh SQLite file reached through the SqlServerCe stand-in.
	/// </summary>
	public class DataRulesTests : IDisposable
	{
		#region Test entity (declared as the project's entities declare theirs)

		/// <summary>
		/// Each property reads and writes its column by name through the indexer. The attribute
		/// above it is the only thing tying that column to a validation rule.
		/// </summary>
		public class RuleItem : EntitySql
		{
			public RuleItem(EntitySet aEntitySet, DataRow aDataRow) : base(aEntitySet, aDataRow) { }

			[RequiredField]
			public string Name { get { return CastAsString(this["Name"]); } set { this["Name"] = value; } }

			[NonZeroField]
			public int Quantity { get { return CastAs<int>(this["Quantity"]); } set { this["Quantity"] = value; } }

			[PositiveField]
			public decimal Price { get { return CastAs<decimal>(this["Price"]); } set { this["Price"] = value; } }

			/// <summary>
			/// Bounds are inclusive: the test rejects 9 and accepts 5.
			/// </summary>
			[MinMaxValueField(1, 5)]
			public int Rating { get { return CastAs<int>(this["Rating"]); } set { this["Rating"] = value; } }
		}

		public class RuleItemSet : EntitySet
		{
			public override Type EntityType { get { return typeof(RuleItem); } }
		}

		public class RuleItemManager : EntityManager
		{
			public RuleItemManager(EntitySession aEntitySession) : base(aEntitySession) { }

			/// <summary>
			/// The manager names its service, and the service names the set type and table. GetAll
			/// in LoadItems follows this chain to reach the RuleItem table.
			/// </summary>
			protected override Type EntityServiceType { get { return typeof(RuleItemService); } }
		}

		public class RuleItemService : EntityServiceSql
		{
			public RuleItemService(EntityManager aEntityManager) : base(aEntityManager) { }

			public override Type EntitySetType { get { return typeof(RuleItemSet); } }

			/// <summary>
			/// Must match the table name in the CREATE TABLE statement in the constructor.
			/// </summary>
			public override string ServiceTableName { get { return "RuleItem"; } }
		}

		#endregion

		private readonly string _databasePath;
		private readonly DatabaseSession _session;

		public DataRulesTests()
		{
			AppController.InitializeForTest();
			// An empty file is an empty SQLite database; the table is made through the session.
			_databasePath = Path.Combine(Path.GetTempPath(), "DataRulesTests_" + Guid.NewGuid().ToString("N") + ".sdf");
			File.WriteAllBytes(_databasePath, new byte[0]);
			_session = new DatabaseSession(ProviderType.SqlServerCe, "Data Source = " + _databasePath);
			_session.GetDbAccessObject(true).ExecuteNonQuery(CommandType.Text,
				"CREATE TABLE [RuleItem] ([Id] INTEGER PRIMARY KEY AUTOINCREMENT, [Name] NVARCHAR(50), [Quantity] INT, [Price] DECIMAL, [Rating] INT)", -1);
		}

		public void Dispose()
		{
			// The session is closed first so it no longer holds the file when it is deleted.
			_session.Dispose();
			File.Delete(_databasePath);
		}

		private RuleItemSet LoadItems()
		{
			// A new manager rereads the table, so counts reflect stored rows rather than the
			// in-memory set.
			return (RuleItemSet)new RuleItemManager(_session).GetAll(new[] { "Id" });
		}

		private static RuleItem Fill(RuleItem aItem, string aName, int aQuantity, decimal aPrice, int aRating)
		{
			aItem.Name = aName;
			aItem.Quantity = aQuantity;
			aItem.Price = aPrice;
			aItem.Rating = aRating;
			return aItem;
		}

		private static void AssertSaved(EntitySet aEntitySet)
		{
			// PersistChanges reports validation failures on the set instead of throwing, so
			// HasErrors must be checked; the message makes a failure readable.
			aEntitySet.PersistChanges();
			Assert.False(aEntitySet.HasErrors, aEntitySet.GetErrorsMessage());
		}

		[Fact]
		public void FieldRules_RejectBadRowWithTheirMessages_AndPassItOnceFixed()
		{
			RuleItemSet items = LoadItems();
			RuleItem item = Fill((RuleItem)items.AddNew(), " ", 0, 0m, 9);
			// All four rules fail: a blank name, zero quantity, zero price and rating 9.
			items.PersistChanges();

			Assert.True(items.HasErrors);
			string errors = items.GetErrorsMessage();
			Assert.Contains("Name is a required field.", errors);
			Assert.Contains("Quantity must not be equal to zero.", errors);
			Assert.Contains("Price must be greater than zero.", errors);
			Assert.Contains("Rating must be greater than or equal to '1' and less than or equal to '5'.", errors);
			// A rejected save writes nothing.
			Assert.Equal(0, LoadItems().Count);

			// Same row fixed in place: -3 is nonzero, 0.5 is positive, and 5 is the upper bound.
			Fill(item, "Bolt", -3, 0.5m, 5);
			AssertSaved(items);
			Assert.Equal(1, LoadItems().Count);

			// An empty field passes the value rules; only RequiredField forbids it.
			RuleItem empty = (RuleItem)items.AddNew();
			// Quantity, Price and Rating stay unset here, yet the save succeeds.
			empty.Name = "Nut";
			AssertSaved(items);
			Assert.Equal(2, LoadItems().Count);
		}

		[Fact]
		public void ExactlyOneInstance_FailsWhenNoRowMatches()
		{
			RuleItemSet items = LoadItems();
			Fill((RuleItem)items.AddNew(), "Bolt", 3, 0.5m, 2);

			// The only row has Rating 2, so zero rows match and the whole save is rejected.
			items.ValidationAttributes.Add(new ExactlyOneInstanceAttribute { Where = "Rating = 5" });
			items.PersistChanges();

			Assert.Equal(0, LoadItems().Count);
			Assert.Contains("One and only one row can match expression [Rating = 5]; 0 row(s) matched.", items.GetErrorsMessage());
		}

		[Fact]
		public void EntitySet_RowStatesFollowAddModifyDelete_AndSaveWritesThem()
		{
			RuleItemSet items = LoadItems();
			Fill((RuleItem)items.AddNew(), "Bolt", 3, 0.5m, 2);
			Fill((RuleItem)items.AddNew(), "Nut", 8, 0.1m, 3);
			AssertSaved(items);

			// Reloading resets states to Unchanged, so the changes below start from a clean set.
			items = LoadItems();
			Assert.All(items.GetCurrent(), aItem => Assert.Equal(DataRowState.Unchanged, aItem.State));
			RuleItem bolt = (RuleItem)items[0];
			RuleItem nut = (RuleItem)items[1];
			bolt.Quantity = 10;
			nut.Delete();
			RuleItem washer = Fill((RuleItem)items.AddNew(), "Washer", 50, 0.05m, 1);

			Assert.Equal(DataRowState.Modified, bolt.State);
			Assert.Equal(DataRowState.Deleted, nut.State);
			Assert.Equal(DataRowState.Added, washer.State);
			Assert.Same(bolt, Assert.Single(items.GetModifiedCurrent()));
			Assert.Same(washer, Assert.Single(items.GetAdded()));
			// A deleted row still exposes its values until the save.
			Assert.Equal("Nut", ((RuleItem)Assert.Single(items.GetDeleted())).Name);
			Assert.True(items.IsChanged);

			AssertSaved(items);
			Assert.False(items.IsChanged);
			// Nut's row is gone and Bolt carries its new quantity.
			Assert.Equal(new[] { "Bolt 10", "Washer 50" }, LoadItems().GetCurrent().Cast<RuleItem>().Select(aItem => aItem.Name + " " + aItem.Quantity));
		}

		/// <summary>
		/// Expects an even count of alternating Id and Price values; an odd count fails on the
		/// missing price.
		/// </summary>
		private static DataTable Prices(params object[] aIdPricePairs)
		{
			DataTable table = new DataTable("Prices");
			table.PrimaryKey = new[] { table.Columns.Add("Id", typeof(int)) };
			table.Columns.Add("Price", typeof(decimal));
			for (int i = 0; i < aIdPricePairs.Length; i += 2)
				table.Rows.Add(aIdPricePairs[i], aIdPricePairs[i + 1]);
			return table;
		}

		[Fact]
		public void TableComparison_TellsEqualFromDifferentTables()
		{
			DataTable version1 = Prices(1, 10m, 2, 20m, 3, 30m);

			RowComparisonResults same = TableComparison.Compare(version1, Prices(3, 30m, 1, 10m, 2, 20m));
			Assert.False(same.IsDifferencesExist);
			Assert.Equal(3, same.GetResultsCountByStatus(RowComparisonStatusFilter.InBothVersionsAndIdentical));

			// Id 1 unchanged, Id 2 repriced from 20 to 25, Id 3 dropped and Id 4 added, giving one
			// result of each status.
			RowComparisonResults changed = TableComparison.Compare(version1, Prices(1, 10m, 2, 25m, 4, 40m));
			Assert.True(changed.IsDifferencesExist);
			Assert.Equal(1, changed.GetResultsCountByStatus(RowComparisonStatusFilter.InBothVersionsAndIdentical));
			Assert.Equal(2, Assert.Single(changed.GetResultsByStatus(RowComparisonStatusFilter.InBothVersionsButDifferent)).RowVersion1["Id"]);
			Assert.Equal(3, Assert.Single(changed.GetResultsByStatus(RowComparisonStatusFilter.InVersion1Only)).RowVersion1["Id"]);
			Assert.Equal(4, Assert.Single(changed.GetResultsByStatus(RowComparisonStatusFilter.InVersion2Only)).RowVersion2["Id"]);
		}
	}
}
