// Stand-in for SQL Server Compact's SqlCeCommandBuilder: the standard DbCommandBuilder, making
// insert, update and delete commands from a SqlCeDataAdapter's select command.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
	/// <summary>Makes a single table's insert, update and delete commands for a SqlCeDataAdapter.</summary>
	public sealed class SqlCeCommandBuilder : DbCommandBuilder
	{
		#region Constructors

		public SqlCeCommandBuilder(SqlCeDataAdapter aDataAdapter)
		{
			DataAdapter = aDataAdapter;
		}

		#endregion

		#region DbCommandBuilder

		protected override void ApplyParameterInfo(DbParameter aParameter, DataRow aSchemaRow, StatementType aStatementType, bool aIsWhereClause)
		{
			aParameter.DbType = (DbType)Convert.ToInt32(aSchemaRow[SchemaTableColumn.ProviderType]);
		}

		protected override string GetParameterName(int aParameterOrdinal)
		{
			return "@p" + aParameterOrdinal;
		}

		protected override string GetParameterName(string aParameterName)
		{
			return "@" + aParameterName;
		}

		protected override string GetParameterPlaceholder(int aParameterOrdinal)
		{
			return GetParameterName(aParameterOrdinal);
		}

		/// <summary>Called once with the adapter being set (hook) and once with the adapter being replaced (unhook).</summary>
		protected override void SetRowUpdatingHandler(DbDataAdapter aAdapter)
		{
			if (aAdapter == DataAdapter)
				((SqlCeDataAdapter)aAdapter).RowUpdating -= OnRowUpdating;
			else
				((SqlCeDataAdapter)aAdapter).RowUpdating += OnRowUpdating;
		}

		private void OnRowUpdating(object aSender, SqlCeRowUpdatingEventArgs aEventArgs)
		{
			RowUpdatingHandler(aEventArgs);
		}

		#endregion
	}
}
