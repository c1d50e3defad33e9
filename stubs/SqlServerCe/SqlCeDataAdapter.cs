// Stand-in for SQL Server Compact's SqlCeDataAdapter: fills and updates DataSets over SQLite
// through the standard DbDataAdapter, raising its RowUpdating/RowUpdated events with the SqlCe
// event argument types.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
	/// <summary>Raised before the adapter sends a row's insert, update or delete.</summary>
	public delegate void SqlCeRowUpdatingEventHandler(object aSender, SqlCeRowUpdatingEventArgs aEventArgs);

	/// <summary>Raised after the adapter has sent a row's insert, update or delete.</summary>
	public delegate void SqlCeRowUpdatedEventHandler(object aSender, SqlCeRowUpdatedEventArgs aEventArgs);

	/// <summary>Moves rows between a DataSet and an .sdf database.</summary>
	public sealed class SqlCeDataAdapter : DbDataAdapter
	{
		#region Events

		public event SqlCeRowUpdatingEventHandler RowUpdating;

		public event SqlCeRowUpdatedEventHandler RowUpdated;

		#endregion

		#region Row update events

		protected override RowUpdatingEventArgs CreateRowUpdatingEvent(DataRow aDataRow, IDbCommand aCommand, StatementType aStatementType, DataTableMapping aTableMapping)
		{
			return new SqlCeRowUpdatingEventArgs(aDataRow, aCommand, aStatementType, aTableMapping);
		}

		protected override RowUpdatedEventArgs CreateRowUpdatedEvent(DataRow aDataRow, IDbCommand aCommand, StatementType aStatementType, DataTableMapping aTableMapping)
		{
			return new SqlCeRowUpdatedEventArgs(aDataRow, aCommand, aStatementType, aTableMapping);
		}

		protected override void OnRowUpdating(RowUpdatingEventArgs aEventArgs)
		{
			if (RowUpdating != null) RowUpdating(this, (SqlCeRowUpdatingEventArgs)aEventArgs);
		}

		protected override void OnRowUpdated(RowUpdatedEventArgs aEventArgs)
		{
			if (RowUpdated != null) RowUpdated(this, (SqlCeRowUpdatedEventArgs)aEventArgs);
		}

		#endregion
	}
}
