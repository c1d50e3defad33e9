/*
 * Describes one table of a database reached through its owning collection. The column and index
 * collections are created on first access and then reused. Row count and space figures come from a
 * single sp_spaceused call, made on the first read of any of them and cached.
 */
using System.Data;
using QualaLin.NonVisual.Data.Utils;
namespace QualaLin.NonVisual.Data.Utils
{
	public sealed class SchemaTable
	{
		private string					_name;
		private SchemaTableCollection	_containerCollection;
		//	Lazy initialized
		private SchemaColumnCollection	_columns;
		private SchemaIndexCollection	_indices;
		/// <summary>
		/// Set in a finally block, so the statistics query runs at most once even if it throws.
		/// </summary>
		private bool					_isTableStatisticsCached;
		private int						_rowCount;
		private string					_spaceReserved;
		private string					_spaceData;
		private string					_spaceIndices;
		private string					_spaceUnused;

		public string Name { get { return _name; } }
		public SchemaDatabase Database		{ get { return _containerCollection.Database; } }

		public SchemaColumnCollection Columns
		{
			get { return _columns ?? (_columns=new SchemaColumnCollection(this)); }
		}

		public SchemaIndexCollection Indices
		{
			get { return _indices ?? (_indices=new SchemaIndexCollection(this)); }
		}

		public int			RowCount			{ get { EnsureTableStatisticsCached(); return _rowCount; } }
		public string		SpaceReserved		{ get { EnsureTableStatisticsCached(); return _spaceReserved; } }
		public string		SpaceData			{ get { EnsureTableStatisticsCached(); return _spaceData; } }
		public string		SpaceIndices		{ get { EnsureTableStatisticsCached(); return _spaceIndices; } }
		public string		SpaceUnused			{ get { EnsureTableStatisticsCached(); return _spaceUnused; } }

		internal SchemaTable(SchemaTableCollection aContainerCollection, string aName) 
		{
			_containerCollection	=	aContainerCollection;
			_name					=	aName;
		}

		private void EnsureTableStatisticsCached()
		{
			if (!_isTableStatisticsCached)
			{
				try
				{
					// Names go inside square brackets, so a ] is doubled to ]]. The table name
					// also sits in a quoted literal, so its quotes are doubled too, e.g. a'b
					// becomes '[a''b]'.
					string lDatabaseName	= (Database.Name ?? string.Empty).Replace("]", "]]");
					string lTableName		= (Name ?? string.Empty).Replace("]", "]]").Replace("'", "''");
					DataTable lTable=Database.Server.GetSchemaObjects(string.Format("USE [{0}]; EXEC sp_spaceused '[{1}]'", lDatabaseName, lTableName));
					// Any other result leaves every statistic at its default: 0 rows and null
					// sizes.
					if (lTable != null && lTable.Rows.Count == 1)
					{
						// A rows value that does not parse leaves the count at 0.
						int.TryParse((string)lTable.Rows[0]["rows"], out _rowCount);
						_spaceReserved	= (string)lTable.Rows[0]["reserved"];
						_spaceData		= (string)lTable.Rows[0]["data"];
						_spaceIndices	= (string)lTable.Rows[0]["index_size"];
						_spaceUnused	= (string)lTable.Rows[0]["unused"];
					}
				}
				finally
				{
					// Later reads after a failed query return the defaults rather than trying
					// again.
					_isTableStatisticsCached = true;
				}
			}
		}
	}
}
