// Stand-in for SQL Server Compact's SqlCeRowUpdatedEventArgs: the standard RowUpdatedEventArgs.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
	/// <summary>The row, command and outcome of a SqlCeDataAdapter.RowUpdated event.</summary>
	public sealed class SqlCeRowUpdatedEventArgs : RowUpdatedEventArgs
	{
		public SqlCeRowUpdatedEventArgs(DataRow aDataRow, IDbCommand aCommand, StatementType aStatementType, DataTableMapping aTableMapping)
			: base(aDataRow, aCommand, aStatementType, aTableMapping)
		{
		}
	}
}
