/*
 * Supplies the OleDb-specific pieces that DbAccessBase asks for: the names of the OleDb
 * connection, command, data adapter and command builder classes as strings, a list of database
 * names treated as system databases, and removal of row-update event handlers from an
 * OleDbDataAdapter. The two handler fields are the only instance state, and
 * ClearRowUpdateCallbacks detaches and nulls whichever of them is set.
 */
namespace QualaLin.NonVisual.Support
{
	using System;
	using System.Data;
	using System.Data.Common;
	using System.Data.OleDb;

	// DTS OleDbClient support 

	internal sealed class DbAccessOleDb : DbAccessBase
	{
		#region Private Member Variables
	
		/// <summary>
		/// Kept so that the same delegate instance can later be removed from the adapter's
		/// RowUpdating event, since removal only matches the delegate that was added; null means
		/// there is nothing to detach.
		/// </summary>
		private OleDbRowUpdatingEventHandler _rowUpdatingEventHandler = null;
		private OleDbRowUpdatedEventHandler _rowUpdatedEventHandler = null;

		#endregion

		#region DbAccessBase override members

		protected override string AssemblyName
		{ get { return "System.Data, Version=1.0.5000.0, PublicKeyToken=b77a5c561934e089, Culture=neutral"; } }

		protected override string ConnectionType
		{ get { return "System.Data.OleDb.OleDbConnection"; } }
		
		protected override string CommandType
		{ get { return "System.Data.OleDb.OleDbCommand"; } }
		
		protected override string DataAdapterType
		{ get { return "System.Data.OleDb.OleDbDataAdapter"; } }
		
		protected override string CommandBuilderType
		{ get { return "System.Data.OleDb.OleDbCommandBuilder"; } }
		
		/// <summary>
		/// A new array is built on each read, so a caller that changes the returned array does not
		/// change later results.
		/// </summary>
		protected override string[] SystemDatabaseList
		{ get { return new string[] 
			{
				"master",
				"msdb",
				"tempdb", 
				"model"
			};
		}
		}

		/// <summary>
		/// The cast assumes the adapter is an OleDbDataAdapter, and any other adapter type throws
		/// InvalidCastException, but only when a handler field is non-null. Nulling each field
		/// after removal makes a second call do nothing.
		/// </summary>
		protected override void ClearRowUpdateCallbacks(System.Data.Common.DbDataAdapter aDbDataAdapter, System.Data.DataSet aDataSet)
		{
			if (_rowUpdatingEventHandler != null)
			{
				((OleDbDataAdapter)aDbDataAdapter).RowUpdating -= _rowUpdatingEventHandler;
				_rowUpdatingEventHandler = null;
			}

			if (_rowUpdatedEventHandler != null)
			{
				((OleDbDataAdapter)aDbDataAdapter).RowUpdated -= _rowUpdatedEventHandler;
				_rowUpdatedEventHandler = null;
			}
		}

		protected override void SetRowUpdateCallbacks(DbDataAdapter aDbDataAdapter, DataSet aDataSet, OnRowUpdatingDelegate aOnRowUpdatingDelegate, OnRowUpdatedDelegate aOnRowUpdatedDelegate)
		{
		}
		
		private void OnRowUpdating(object aSender, OleDbRowUpdatingEventArgs aEventArgs)
		{
		}

		private void OnRowUpdated(object aSender, OleDbRowUpdatedEventArgs aEventArgs)
		{
		}

		/// <summary>
		/// A well defined way to identify the type of the connection string to use without having to hard-code it in the application/service code.
		/// </summary>
		internal static string ConnectionStringConfigurationKey { get { return "DbAccess.OleDbClient.ConnectionString"; } }
	//---------------------------------------------------------------------
	#endregion
	//---------------------------------------------------------------------
		#region Construction & Destruction

		internal DbAccessOleDb(bool aIsAutoCloseConnection) : base(aIsAutoCloseConnection)
		{
		}

		/// <summary>
		/// Takes a connection object from the caller, while the other constructor passes none to
		/// the base.
		/// </summary>
		internal DbAccessOleDb(object aConnectionObject, bool aIsAutoCloseConnection) : base(aConnectionObject, aIsAutoCloseConnection)
		{
		}

		#endregion
		//---------------------------------------------------------------------
	}
	//======================================================================
}
