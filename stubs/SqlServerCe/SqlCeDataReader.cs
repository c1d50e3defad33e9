// Stand-in for SQL Server Compact's SqlCeDataReader: reads SQLite results through Mono.Data.Sqlite.
// SQLite's integers are 64-bit; a column declared INTEGER (an identity column must be declared so
// in SQLite) or an integer expression comes back as T-SQL's int, as the project's code reads it.
using System.Collections;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	/// <summary>Forward-only reader over the rows a command returns.</summary>
	internal sealed class SqlCeDataReader : DbDataReader
	{
		#region Data Members

		private readonly SqliteDataReader _sqlite;

		#endregion

		#region Constructors

		internal SqlCeDataReader(SqliteDataReader aSqliteDataReader)
		{
			_sqlite = aSqliteDataReader;
		}

		#endregion

		#region Int32 columns

		/// <summary>Whether a column holds T-SQL ints: SQLite integers declared INTEGER or not declared (expressions).</summary>
		private static bool IsInt32(Type aSqliteType, string aDeclaredType)
		{
			return aSqliteType == typeof(long) && (aDeclaredType == string.Empty || string.Equals(aDeclaredType, "INTEGER", StringComparison.OrdinalIgnoreCase));
		}

		private bool IsInt32(int aOrdinal)
		{
			return IsInt32(_sqlite.GetFieldType(aOrdinal), _sqlite.GetDataTypeName(aOrdinal));
		}

		public override Type GetFieldType(int aOrdinal)
		{
			return IsInt32(aOrdinal) ? typeof(int) : _sqlite.GetFieldType(aOrdinal);
		}

		public override object GetValue(int aOrdinal)
		{
			object value = _sqlite.GetValue(aOrdinal);
			// A long from a column declared INTEGER, or from an expression, comes back as int
			// here, so a value beyond int's range throws OverflowException; SQL Server Compact
			// instead returns each column's value in the type the column was declared with.
			return value is long && IsInt32(aOrdinal) ? (object)checked((int)(long)value) : value;
		}

		public override int GetValues(object[] aValues)
		{
			int count = Math.Min(aValues.Length, FieldCount);
			for (int i = 0; i < count; i++) aValues[i] = GetValue(i);
			return count;
		}

		public override DataTable GetSchemaTable()
		{
			DataTable schemaTable = _sqlite.GetSchemaTable();
			foreach (DataRow row in schemaTable.Rows)
			{
				if (IsInt32((Type)row[SchemaTableColumn.DataType], Convert.ToString(row["DataTypeName"])))
				{
					row[SchemaTableColumn.DataType] = typeof(int);
					row[SchemaTableColumn.ProviderType] = (int)DbType.Int32;
				}
			}
			return schemaTable;
		}

		#endregion

		#region Handed on to SQLite

		public override object this[int aOrdinal] { get { return GetValue(aOrdinal); } }
		public override object this[string aName] { get { return GetValue(GetOrdinal(aName)); } }
		public override int Depth { get { return _sqlite.Depth; } }
		public override int FieldCount { get { return _sqlite.FieldCount; } }
		public override bool HasRows { get { return _sqlite.HasRows; } }
		public override bool IsClosed { get { return _sqlite.IsClosed; } }
		public override int RecordsAffected { get { return _sqlite.RecordsAffected; } }

		public override bool GetBoolean(int aOrdinal) { return _sqlite.GetBoolean(aOrdinal); }
		public override byte GetByte(int aOrdinal) { return _sqlite.GetByte(aOrdinal); }
		public override long GetBytes(int aOrdinal, long aDataOffset, byte[] aBuffer, int aBufferOffset, int aLength) { return _sqlite.GetBytes(aOrdinal, aDataOffset, aBuffer, aBufferOffset, aLength); }
		public override char GetChar(int aOrdinal) { return _sqlite.GetChar(aOrdinal); }
		public override long GetChars(int aOrdinal, long aDataOffset, char[] aBuffer, int aBufferOffset, int aLength) { return _sqlite.GetChars(aOrdinal, aDataOffset, aBuffer, aBufferOffset, aLength); }
		public override string GetDataTypeName(int aOrdinal) { return _sqlite.GetDataTypeName(aOrdinal); }
		public override DateTime GetDateTime(int aOrdinal) { return _sqlite.GetDateTime(aOrdinal); }
		public override decimal GetDecimal(int aOrdinal) { return _sqlite.GetDecimal(aOrdinal); }
		public override double GetDouble(int aOrdinal) { return _sqlite.GetDouble(aOrdinal); }
		public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
		public override float GetFloat(int aOrdinal) { return _sqlite.GetFloat(aOrdinal); }
		public override Guid GetGuid(int aOrdinal) { return _sqlite.GetGuid(aOrdinal); }
		public override short GetInt16(int aOrdinal) { return _sqlite.GetInt16(aOrdinal); }
		public override int GetInt32(int aOrdinal) { return _sqlite.GetInt32(aOrdinal); }
		public override long GetInt64(int aOrdinal) { return _sqlite.GetInt64(aOrdinal); }
		public override string GetName(int aOrdinal) { return _sqlite.GetName(aOrdinal); }
		public override int GetOrdinal(string aName) { return _sqlite.GetOrdinal(aName); }
		public override string GetString(int aOrdinal) { return _sqlite.GetString(aOrdinal); }
		public override bool IsDBNull(int aOrdinal) { return _sqlite.IsDBNull(aOrdinal); }
		public override bool NextResult() { return _sqlite.NextResult(); }
		public override bool Read() { return _sqlite.Read(); }
		public override void Close() { _sqlite.Close(); }

		protected override void Dispose(bool aIsDisposing)
		{
			if (aIsDisposing) _sqlite.Dispose();
			base.Dispose(aIsDisposing);
		}

		#endregion
	}
}
