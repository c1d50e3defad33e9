// Stand-in for SQL Server Compact's SqlCeRowUpdatingEventArgs: the standard RowUpdatingEventArgs.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
	/// <summary>The row and command of a SqlCeDataAdapter.RowUpdating event.</summary>
	public sealed class SqlCeRowUpdatingEventArgs : RowUpdatingEventArgs
	{
		public SqlCeRowUpdatingEventArgs(DataRow aDataRow, IDbCommand aCommand, StatementType aStatementType, DataTableMapping aTableMapping)
			: base(aDataRow, aCommand, aStatementType, aTableMapping)
		{
		}
	}
}
