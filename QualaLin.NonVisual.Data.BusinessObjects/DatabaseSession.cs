/*
 * Database-backed entity session holding a provider type and connection string, from which it
 * lazily builds one connection and one shared data-access object. Callers open the session or
 * begin a transaction. GetDbAccessObject then hands out the access object bound to whatever
 * transaction is current, and CommitTransaction or RollbackTransaction ends it. Only one
 * transaction at a time is allowed. Disposing closes the connection if one was ever created but
 * leaves the transaction to its owner.
 */
using System;
using System.Data;

using QualaLin.NonVisual.Support;
using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public class DatabaseSession: EntitySession
	{
		private ProviderType _providerType;
		private string _connectionString;
		private object _connectionObject;
		private DbAccessBase _dbAccessObject;
		private IDbTransaction _transaction;

		#region Construction/Destruction

		public DatabaseSession(): this(DbAccessFactory.GetProviderType(), DbAccessFactory.GetConnectionString())
		{}

		/// <summary>
		/// Copies only the provider and connection string, so the new session builds its own
		/// connection and access object and starts outside any transaction.
		/// </summary>
		public DatabaseSession(DatabaseSession aDatabaseSession)
		{
			_providerType = aDatabaseSession.ProviderType;
			_connectionString = aDatabaseSession.ConnectionString;
		}

		public DatabaseSession(ProviderType aProviderType, string aConnectionString)
		{
			_providerType = aProviderType;
			_connectionString = aConnectionString;
		}

		public DatabaseSession(string aConnectionString)
		{
			_connectionString = aConnectionString;
			_providerType = DbAccessFactory.InferProviderType(_connectionString);
		}

		#endregion

		#region Clone

		public override EntitySession Clone()
		{
			return new DatabaseSession(this);
		}

		#endregion

		#region Connection Properties

		public ProviderType ProviderType
		{
			get { return _providerType; }
		}

		public string ConnectionString
		{
			get { return _connectionString; }
		}

		public IDbConnection DbConnectionInterface
		{
			get { return (IDbConnection)ConnectionObject; }
		}

		public object ConnectionObject
		{
			get
			{
				// Created on first access and reused afterwards; State, Open and GetDbAccessObject
				// all trigger creation.
				return _connectionObject == null ? _connectionObject = DbAccessFactory.CreateConnectionObject(_providerType, _connectionString) : _connectionObject;
			}
		}

		#endregion

		#region Access Exposure

		public DbAccessBase GetDbAccessObject(bool aIsClearParameters)
		{
			if (_dbAccessObject != null)
			{
				if (aIsClearParameters)
					_dbAccessObject.ClearParameters();
			}
			else
			{
				_dbAccessObject = DbAccessFactory.CreateDbAccessObject(this.ConnectionObject, true);
			}

			// The transaction is rebound on every call, so commands follow begin, commit and
			// rollback on the shared object; with aIsClearParameters false, parameters from
			// earlier commands remain.
			_dbAccessObject.Transaction = this.Transaction;

			return _dbAccessObject;
		}

		#endregion

		public override void Open()
		{
			DbConnectionInterface.Open();
		}

		public void BeginTransaction(IsolationLevel aTransactionIsolationLevel)
		{
			if (IsInTransaction)
				throw new ApplicationException("Nested transactions are not supported.");

			// Opens the connection only when needed, so a session already opened with Open is
			// reused.
			if (DbConnectionInterface.State != ConnectionState.Open)
				DbConnectionInterface.Open();

			_transaction = DbConnectionInterface.BeginTransaction(aTransactionIsolationLevel);
		}

		public void BeginTransaction()
		{
			BeginTransaction(IsolationLevel.ReadCommitted);
		}

		public void CommitTransaction()
		{
			if (IsInTransaction)
			{
				Transaction.Commit();
				Transaction = null;
			}
		}

		public void RollbackTransaction()
		{
			if (IsInTransaction)
			{
				Transaction.Rollback();
				Transaction = null;
			}
		}

		public IDbTransaction Transaction
		{
			get
			{
				return _transaction;
			}
			set
			{
				// Assignment only takes effect while a transaction is held; assigning null then
				// disposes it, which is how commit and rollback release it.
				if (_transaction != null)
				{
					if (value == null)
						_transaction.Dispose();

					_transaction = value;
				}
			}
		}

		public bool IsInTransaction
		{
			get { return _transaction != null; }
		}

		public override ConnectionState State
		{
			get { return DbConnectionInterface.State; }
		}

		protected override void FreeManagedResources()
		{
			if (this._connectionObject != null)
			{
				this.DbConnectionInterface.Close();
				this.DbConnectionInterface.Dispose();
			}
			
			// May leave the transaction out here because whoes object ever
			// prepared the connection should take care of the transaction.
		}
	}
}
