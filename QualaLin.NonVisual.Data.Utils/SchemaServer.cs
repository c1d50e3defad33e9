using System;
using QualaLin.NonVisual.Support;
using System.Data;

namespace QualaLin.NonVisual.Data.Utils
{
	public sealed class SchemaServer : IDisposable
	{
		private string _name;
		private SchemaDatabaseCollection _databases;

		#region Db Access Objects
		private DbAccessBase _dbAccessObject;
		private DbAccessBase DbAccessObject
		{
			get
			{
				// Created on first use, always for the SqlClient provider, so constructing the server
				// opens no connection.
				if (_dbAccessObject == null)
					_dbAccessObject = AppController.CreateDbAccessObject(ProviderType.SqlClient, _name);

				return _dbAccessObject;
			}
		}
		#endregion

		/// <summary>
		/// Server Name
		/// </summary>
		public string Name
		{
			get { return _name; }
		}
		/// <summary>
		/// Databases Collection
		/// </summary>
		public SchemaDatabaseCollection Databases
		{
			get
			{
				if (_databases == null)
					_databases = new SchemaDatabaseCollection(this);

				return _databases;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aServerName">Server's Name</param>
		public SchemaServer(string aServerName)
		{
			_name = aServerName;
		}

		#region Internal Methods
		/// <summary>
		/// Creates and Retuns a Data Table for sent SELECT SQL.
		/// </summary>
		/// <param name="aSelectSql">SELECT SQL</param>
		/// <returns>Returns a DataTable for sent SELECT SQL</returns>
		internal DataTable GetSchemaObjects(string aSelectSql)
		{
			DataSet ds = DbAccessObject.ExecuteDataSet(CommandType.Text, aSelectSql);
			// Returns null, not an empty table, when the query yields no result set, so callers
			// must check.
			return (ds.Tables.Count == 0) ? null : ds.Tables[0];
		}
		#endregion

		#region Dispose
		private bool _isDisposed = false;

		~SchemaServer()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool aIsDisposingByUser)
		{
			if (!this._isDisposed)
			{
				// Only an explicit Dispose releases the access object; from the finalizer it may
				// already have been finalized, so it is left alone.
				if (aIsDisposingByUser && _dbAccessObject != null)
				{
					_dbAccessObject.Dispose();
					_dbAccessObject = null;
				}

				_isDisposed = true;
			}
		}
		#endregion
	}
}
