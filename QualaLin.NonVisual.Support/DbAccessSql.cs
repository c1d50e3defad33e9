/*
 * Supplies the SqlClient type and assembly names, the SQL Server system database names and a pool
 * reset for DbAccessBase. It also routes SqlDataAdapter row-update events to per-DataSet
 * callbacks. One handler pair is attached when the first DataSet registers, a counter tracks
 * registrations, and each handler looks up the row's DataSet to find its callback.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace QualaLin.NonVisual.Support
{
	internal sealed class DbAccessSql : DbAccessBase
	{
		private	Hashtable								_rowUpdatingDelegates = new Hashtable();
		private	Hashtable								_rowUpdatedDelegates = new Hashtable();
		private	SqlRowUpdatingEventHandler	_sqlRowUpdatingEventHandler;
		private	SqlRowUpdatedEventHandler		_sqlRowUpdatedEventHandler;
		/// <summary>
		/// Number of DataSets with registered callbacks; the shared handlers are attached only
		/// while it is above zero.
		/// </summary>
		private	int													_rowUpdateCallbackCount;

		internal DbAccessSql(bool aIsAutoCloseConnection) : base(aIsAutoCloseConnection)
		{
		}
		
		internal DbAccessSql(object aConnectionObject, bool aIsAutoCloseConnection) : base(aConnectionObject, aIsAutoCloseConnection)
		{
		}

		#region DbAccessBase Properties

		protected override string AssemblyName { get { return "System.Data, Version=1.0.5000.0, PublicKeyToken=b77a5c561934e089, Culture=neutral"; } }
		protected override string ConnectionType { get { return "System.Data.SqlClient.SqlConnection"; } }
		protected override string CommandType { get { return "System.Data.SqlClient.SqlCommand"; } }
		protected override string DataAdapterType { get { return "System.Data.SqlClient.SqlDataAdapter"; } }
		protected override string CommandBuilderType { get { return "System.Data.SqlClient.SqlCommandBuilder";	} }
		protected override string[] SystemDatabaseList { get { return new string[] {"master", "msdb", "tempdb", "model"}; } }
		#endregion

		#region DbAccessBase methods

		internal override void ClearConnectionPool()
		{
			base.ClearConnectionPool();
			// After the base call, every SqlClient connection pool in the process is emptied, not
			// only this connection's pool.
			SqlConnection.ClearAllPools();
		}

		protected override void ClearRowUpdateCallbacks(DbDataAdapter aDbDataAdapter, DataSet aDataSet)
		{
			bool	isDone;

			// Each clear undoes one set: going from 1 to 0 detaches both handlers from the adapter
			// passed here, a count still above 0 keeps them, and a count below 0 throws before the
			// DataSet's callbacks are removed.
			_rowUpdateCallbackCount--;

			if((isDone = (_rowUpdateCallbackCount == 0)) == true)
			{
				((SqlDataAdapter)aDbDataAdapter).RowUpdating -= _sqlRowUpdatingEventHandler;
				((SqlDataAdapter)aDbDataAdapter).RowUpdated -= _sqlRowUpdatedEventHandler;
			}
			else if((isDone = _rowUpdateCallbackCount > 0) == false)
				throw new ApplicationException(" DbAccessSql.RowUpdateCallbackCount is less than zero.");

			_rowUpdatingDelegates.Remove(aDataSet);
			_rowUpdatedDelegates.Remove(aDataSet);
		}

		protected override void SetRowUpdateCallbacks(DbDataAdapter aDbDataAdapter, DataSet aDataSet, OnRowUpdatingDelegate aOnRowUpdatingDelegate, OnRowUpdatedDelegate aOnRowUpdatedDelegate)
		{
			// Handlers are created and attached only on the first registration and shared
			// afterwards, so three registered DataSets need three clears before they are detached.
			if(_rowUpdateCallbackCount == 0)
			{
				_sqlRowUpdatingEventHandler = new SqlRowUpdatingEventHandler(OnRowUpdating);
				_sqlRowUpdatedEventHandler = new SqlRowUpdatedEventHandler(OnRowUpdated);
				((SqlDataAdapter)aDbDataAdapter).RowUpdating += _sqlRowUpdatingEventHandler;
				((SqlDataAdapter)aDbDataAdapter).RowUpdated += _sqlRowUpdatedEventHandler;
			}

			// Keep adding delegates, one for each dataset.
			_rowUpdateCallbackCount++;
			// Hashtable.Add throws if this DataSet is already registered, so each DataSet holds
			// one callback pair at a time.
			_rowUpdatingDelegates.Add(aDataSet, aOnRowUpdatingDelegate);
			_rowUpdatedDelegates.Add(aDataSet, aOnRowUpdatedDelegate);
		}

		#endregion

		internal static string				ConnectionStringConfigurationKey { get { return "DbAccess.SqlClient.ConnectionString"; } }

		#region Row update event handlers

		private	void OnRowUpdating(object aSender, SqlRowUpdatingEventArgs aEventArgs)
		{
			// The row's owning DataSet selects the callback; a DataSet with no entry gives null
			// and the event is ignored.
			OnRowUpdatingDelegate onRowUpdatingDelegate = (OnRowUpdatingDelegate)_rowUpdatingDelegates[aEventArgs.Row.Table.DataSet];

			if(onRowUpdatingDelegate != null)
				onRowUpdatingDelegate(aEventArgs);
		}

		private	void OnRowUpdated(object aSender, SqlRowUpdatedEventArgs aEventArgs)
		{
			OnRowUpdatedDelegate onRowUpdatedDelegate = (OnRowUpdatedDelegate)_rowUpdatedDelegates[aEventArgs.Row.Table.DataSet];

			if(onRowUpdatedDelegate != null)
				onRowUpdatedDelegate(aEventArgs);
		}
		#endregion
	}
}
