// Stand-in for SQL Server Compact's SqlCeConnection: the .sdf file it names is a SQLite file,
// opened through Mono.Data.Sqlite.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	/// <summary>A connection to one .sdf database file.</summary>
	public sealed class SqlCeConnection : DbConnection
	{
		#region Data Members

		private string _connectionString = string.Empty;

		/// <summary>The SQLite connection that does the work.</summary>
		internal readonly SqliteConnection Sqlite = new SqliteConnection();

		#endregion

		#region Properties

		/// <summary>"Data Source = path\to\file.sdf"; the path may use backslashes.</summary>
		public override string ConnectionString
		{
			get { return _connectionString; }
			set
			{
				_connectionString = value ?? string.Empty;
				DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
				builder.ConnectionString = _connectionString;
				object dataSource;
				builder.TryGetValue("Data Source", out dataSource);
				// Like SQL Server Compact, a missing file is an error rather than a new empty database.
				SqliteConnectionStringBuilder sqliteBuilder = new SqliteConnectionStringBuilder();
				sqliteBuilder.DataSource = Convert.ToString(dataSource).Replace('\\', Path.DirectorySeparatorChar);
				sqliteBuilder.FailIfMissing = true;
				sqliteBuilder.BinaryGUID = false;
				Sqlite.ConnectionString = sqliteBuilder.ToString();
			}
		}

		public override string Database { get { return Sqlite.Database; } }

		public override string DataSource { get { return Sqlite.DataSource; } }

		public override string ServerVersion { get { return Sqlite.ServerVersion; } }

		public override ConnectionState State { get { return Sqlite.State; } }

		#endregion

		#region Methods

		public override void Open()
		{
			Sqlite.Open();
		}

		public override void Close()
		{
			Sqlite.Close();
		}

		public override void ChangeDatabase(string aDatabaseName)
		{
			Sqlite.ChangeDatabase(aDatabaseName);
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel aIsolationLevel)
		{
			return Sqlite.BeginTransaction(aIsolationLevel);
		}

		protected override DbCommand CreateDbCommand()
		{
			SqlCeCommand command = new SqlCeCommand();
			command.Connection = this;
			return command;
		}

		protected override void Dispose(bool aIsDisposing)
		{
			if (aIsDisposing) Sqlite.Dispose();
			base.Dispose(aIsDisposing);
		}

		#endregion
	}
}
