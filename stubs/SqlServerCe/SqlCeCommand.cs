// Stand-in for SQL Server Compact's SqlCeCommand: runs the project's SQL on SQLite through
// Mono.Data.Sqlite, after ToSqlite (the one place that does it) has turned the T-SQL forms the
// project sends into SQLite's.
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	/// <summary>A SQL statement against an .sdf database.</summary>
	public sealed class SqlCeCommand : DbCommand
	{
		#region Data Members

		private const RegexOptions OPTIONS = RegexOptions.IgnoreCase | RegexOptions.Singleline;
		private const string PARENTHESES = @"\((?>[^()]+|\((?<d>)|\)(?<-d>))*(?(d)(?!))\)";
		private static readonly Regex _literal = new Regex("'(?:[^']|'')*'");
		private static readonly Regex _ifNotExists = new Regex(@"^\s*IF\s+NOT\s+EXISTS\s*(?<exists>" + PARENTHESES + @")\s*(?<insert>INSERT\s+INTO\s.*?)\s*VALUES\s*(?<values>" + PARENTHESES + @")\s*(?:ELSE\s+(?<else>.*?))?\s*$", OPTIONS);

		private readonly SqliteCommand _sqlite = new SqliteCommand();
		private SqlCeConnection _connection;
		private string _commandText = string.Empty;

		#endregion

		#region Properties

		public override string CommandText
		{
			get { return _commandText; }
			set { _commandText = value ?? string.Empty; }
		}

		public override int CommandTimeout
		{
			get { return _sqlite.CommandTimeout; }
			set { _sqlite.CommandTimeout = value; }
		}

		public override CommandType CommandType
		{
			get { return _sqlite.CommandType; }
			set { _sqlite.CommandType = value; }
		}

		public override bool DesignTimeVisible { get; set; }

		public override UpdateRowSource UpdatedRowSource
		{
			get { return _sqlite.UpdatedRowSource; }
			set { _sqlite.UpdatedRowSource = value; }
		}

		protected override DbConnection DbConnection
		{
			get { return _connection; }
			set
			{
				_connection = (SqlCeConnection)value;
				_sqlite.Connection = _connection == null ? null : _connection.Sqlite;
			}
		}

		protected override DbParameterCollection DbParameterCollection { get { return _sqlite.Parameters; } }

		protected override DbTransaction DbTransaction
		{
			get { return _sqlite.Transaction; }
			set { _sqlite.Transaction = (SqliteTransaction)value; }
		}

		#endregion

		#region Methods

		public override void Cancel()
		{
			_sqlite.Cancel();
		}

		public override void Prepare()
		{
		}

		protected override DbParameter CreateDbParameter()
		{
			return _sqlite.CreateParameter();
		}

		public override int ExecuteNonQuery()
		{
			return ToSqliteCommand().ExecuteNonQuery();
		}

		/// <summary>The first column of the first row, typed as the data reader types it.</summary>
		public override object ExecuteScalar()
		{
			using (DbDataReader reader = ExecuteDbDataReader(CommandBehavior.Default))
				return reader.Read() ? reader.GetValue(0) : null;
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior aBehavior)
		{
			return new SqlCeDataReader(ToSqliteCommand().ExecuteReader(aBehavior));
		}

		private SqliteCommand ToSqliteCommand()
		{
			_sqlite.CommandText = ToSqlite(_commandText);
			return _sqlite;
		}

		#endregion

		#region T-SQL to SQLite

		/// <summary>
		/// Turns the T-SQL forms the project sends into SQLite: <c>IF NOT EXISTS (s) INSERT INTO t (c) VALUES (v)
		/// [ELSE UPDATE ...]</c>, <c>SELECT TOP n</c>, <c>GETDATE()</c>, <c>@@IDENTITY</c>, <c>ISNULL(</c>,
		/// <c>db..[table]</c>, and date literals ('yyyyMMdd') as SQLite's 'yyyy-MM-dd HH:mm:ss' text. Other text in literals stays as it is.
		/// </summary>
		internal static string ToSqlite(string aTransactSql)
		{
			List<string> literals = new List<string>();
			string sql = _literal.Replace(aTransactSql, aMatch =>
			{
				literals.Add(ToSqliteDate(aMatch.Value));
				return "\u0001" + (literals.Count - 1) + "\u0001";
			});

			Match ifNotExists = _ifNotExists.Match(sql);
			if (ifNotExists.Success)
			{
				string exists = ifNotExists.Groups["exists"].Value;
				string values = ifNotExists.Groups["values"].Value;
				string insert = ifNotExists.Groups["insert"].Value + " SELECT " + values.Substring(1, values.Length - 2) + " WHERE NOT EXISTS " + exists;
				string update = ifNotExists.Groups["else"].Value;
				// The ELSE statement runs first and only where the row existed: then the insert adds nothing.
				Match where = Regex.Match(update, @"\bWHERE\b", RegexOptions.IgnoreCase);
				if (update.Length == 0)
					sql = insert;
				else if (where.Success)
					sql = update.Substring(0, where.Index) + "WHERE (" + update.Substring(where.Index + 5) + ") AND EXISTS " + exists + "; " + insert;
				else
					sql = update + " WHERE EXISTS " + exists + "; " + insert;
			}

			sql = Regex.Replace(sql, @"^\s*SELECT\s+TOP\s+(?<n>\d+)\s+(?<rest>.*?)\s*$", "SELECT ${rest} LIMIT ${n}", OPTIONS);
			sql = Regex.Replace(sql, @"\bGETDATE\s*\(\s*\)", "strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"@@IDENTITY\b", "last_insert_rowid()", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"(?:\[[^\]]*\]|\w+)?\.\.(?=[\[\w])", string.Empty);

			return Regex.Replace(sql, "\u0001(\\d+)\u0001", aMatch => literals[int.Parse(aMatch.Groups[1].Value)]);
		}

		/// <summary>A date literal as the text SQLite stores dates in; any other literal as it is.</summary>
		private static string ToSqliteDate(string aLiteral)
		{
			string text = aLiteral.Substring(1, aLiteral.Length - 2);
			DateTime date;
			if (DateTime.TryParseExact(text, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
				return "'" + date.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture) + "'";
			return aLiteral;
		}

		#endregion
	}
}
