/*
 * Binds the shared database access layer to SQL Server Compact by naming its provider types and by
 * relaying the adapter's row update events to callbacks registered per DataSet.
 * SetRowUpdateCallbacks and ClearRowUpdateCallbacks must be called in pairs: a shared counter
 * attaches this object's handlers to the adapter on the first registration and detaches them when
 * the last one is cleared. Two Hashtables keyed by DataSet hold the callbacks the handlers look up
 * per row.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.Common;

namespace QualaLin.NonVisual.Support
{
	///	<summary>
	/// Legacy database access class (being phased out).
	///	</summary>
	/// <example>
	/// <code>
	///	<para>
	///	using System;
	///	using QualaLin.NonVisual.Support;
	/// using System.Data; <br/>
	///	<br/>
	///	dbAccess = new DbAccessSqlCe();<br/>
	///	dbAccess.AddEntitySet(SelectCommandTypeEnum.SelectCommandText, "dbo.Table", "Select * from dbo.Table");<br/>
	///	dbAccess.AddEntitySet(SelectCommandTypeEnum.SelectCommandText, "dbo.SampleTable2", "Select * From dbo.SampleTable2");<br/>
	///	dbAccess.PopulateEntitySets();<br/>
	///	DataRowCollection dataRowCollection = dbAccess.EntitySets[0].Rows;<br/>
	///	
	///	dbAccess = new DbAccessSqlCe();<br/>
	///	<br/>
	///	// Insert a row<br/>
	///	DataRow insertRow;<br/>
	///	insertRow = dbAccess.EntitySets[0].NewRow();<br/>
	///	insertRow["SampleID"] = 1;<br/>
	///	insertRow["SampleCode"] = "Insert Row 1";<br/>
	///	insertRow["SampleText"] = "";<br/>
	///	insertRow["LastModifiedDateTime"] = DateTime.Now;<br/>
	///	insertRow["LastModifiedAppUserID"] = 2;<br/>
	///	dbAccess.EntitySets[0].Rows.Add(insertRow);<br/>
	///	<br/>
	///	// Insert another row<br/>
	///	DataRow insertRow2 = this.dbAccess.EntitySets[0].NewRow();<br/>
	///	insertRow2["SampleID"] = 2;<br/>
	///	insertRow2["SampleCode"] = "Insert Row 2";<br/>
	///	insertRow2["SampleText"] = "";<br/>
	///	insertRow2["LastModifiedDateTime"] = DateTime.Now;<br/>
	///	insertRow2["LastModifiedAppUserID"] = 2;<br/>
	///	this.dbAccess.EntitySets[0].Rows.Add(insertRow2);<br/>
	///	<br/>
	///	int updateCount = dbAccess.AcceptAllChanges();<br/>
	///	</para>
	///	</code>
	/// </example>
	internal sealed class DbAccessSqlCe : DbAccessBase
	{
		#region Data Members

		/// <summary>
		/// Kept in fields so the same handler instances can later be removed from the adapter.
		/// </summary>
		private SqlCeRowUpdatingEventHandler _sqlRowUpdatingEventHandler;
		private SqlCeRowUpdatedEventHandler _sqlRowUpdatedEventHandler;
		private Hashtable _rowUpdatingDelegates = new Hashtable();
		private Hashtable _rowUpdatedDelegates = new Hashtable();
		/// <summary>
		/// Number of DataSets currently registered; handlers are attached only while it is above
		/// zero.
		/// </summary>
		private int _rowUpdateCallbackCount;
		#endregion


		#region Implementation

		/// <summary>
		/// These overrides hand DbAccessBase the provider assembly and type names as strings rather
		/// than as type references.
		/// </summary>
		protected override string AssemblyName
		{
			get { return "System.Data.SqlServerCe, Version=9.0.242.0, PublicKeyToken=89845dcd8080cc91, Culture=neutral"; }
		}

		protected override string ConnectionType
		{
			get { return "System.Data.SqlServerCe.SqlCeConnection"; }
		}

		protected override string CommandType
		{
			get { return "System.Data.SqlServerCe.SqlCeCommand"; }
		}

		protected override string DataAdapterType
		{
			get { return "System.Data.SqlServerCe.SqlCeDataAdapter"; }
		}

		protected override string CommandBuilderType
		{
			get { return "System.Data.SqlServerCe.SqlCeCommandBuilder"; }
		}

		protected override string[] SystemDatabaseList
		{
			// A fresh empty array on each read, so no database is reported as a system database.
			get { return new String[0]; }
		}

		/// <summary>
		/// Return name of connection string in configuration.
		/// </summary>
		internal static string ConnectionStringConfigurationKey
		{
			get { return "DbAccess.SqlServerCe.ConnectionString"; }
		}
		#endregion


		#region Constructors

		internal DbAccessSqlCe(bool aIsAutoCloseConnection) :
			base(aIsAutoCloseConnection)
		{
		}

		internal DbAccessSqlCe(object aConnectionObject, bool aIsAutoCloseConnection) :
			base(aConnectionObject, aIsAutoCloseConnection)
		{
		}

		#endregion


		#region Row Update Callbacks

		protected override void ClearRowUpdateCallbacks(DbDataAdapter aDbDataAdapter, System.Data.DataSet aDataSet)
		{
			// Example: with two DataSets registered the count goes 2 to 1 and the handlers stay
			// attached; clearing the second goes 1 to 0 and detaches them. The adapter passed here
			// must be the one the handlers were attached to.
			_rowUpdateCallbackCount--;
			if (_rowUpdateCallbackCount == 0)
			{
				((SqlCeDataAdapter)aDbDataAdapter).RowUpdating -= _sqlRowUpdatingEventHandler;
				((SqlCeDataAdapter)aDbDataAdapter).RowUpdated -= _sqlRowUpdatedEventHandler;
			}
			else if (_rowUpdateCallbackCount < 0)
			{
				// Thrown before the map entries are removed, when clears outnumber registrations.
				throw new ApplicationException(" DbAccessSql.RowUpdateCallbackCount is less than zero.");
			}

			// Hashtable.Remove does nothing when the DataSet has no entry.
			_rowUpdatingDelegates.Remove(aDataSet);
			_rowUpdatedDelegates.Remove(aDataSet);
		}

		protected override void SetRowUpdateCallbacks(DbDataAdapter aDbDataAdapter, DataSet aDataSet, OnRowUpdatingDelegate aOnRowUpdatingDelegate, OnRowUpdatedDelegate aOnRowUpdatedDelegate)
		{
			// Only the first registration creates and attaches the handlers; later ones just add
			// their map entries.
			if (_rowUpdateCallbackCount == 0)
			{
				_sqlRowUpdatingEventHandler = new SqlCeRowUpdatingEventHandler(OnRowUpdating);
				_sqlRowUpdatedEventHandler = new SqlCeRowUpdatedEventHandler(OnRowUpdated);
				((SqlCeDataAdapter)aDbDataAdapter).RowUpdating += _sqlRowUpdatingEventHandler;
				((SqlCeDataAdapter)aDbDataAdapter).RowUpdated += _sqlRowUpdatedEventHandler;
			}

			_rowUpdateCallbackCount++;

			// Hashtable.Add throws ArgumentException if this DataSet is already registered and not
			// yet cleared.
			_rowUpdatingDelegates.Add(aDataSet, aOnRowUpdatingDelegate);
			_rowUpdatedDelegates.Add(aDataSet, aOnRowUpdatedDelegate);
		}

		private void OnRowUpdating(object aSender, SqlCeRowUpdatingEventArgs aEventArgs)
		{
			// The callback is found through the row's table's DataSet; for an unregistered DataSet
			// the Hashtable indexer yields null and nothing is called.
			OnRowUpdatingDelegate onRowUpdatingDelegate = (OnRowUpdatingDelegate)_rowUpdatingDelegates[aEventArgs.Row.Table.DataSet];
			if ((object)onRowUpdatingDelegate != null) onRowUpdatingDelegate(aEventArgs);
		}

		private void OnRowUpdated(object aSender, SqlCeRowUpdatedEventArgs aEventArgs)
		{
			// handle identity fields
			if (aEventArgs.StatementType == StatementType.Insert &&
				this.UpdateIdentityFieldsOfInsertedRowDelegate != null &&
				aEventArgs.Errors == null)
			{
				try
				{
					// Only for inserts with no error yet, the row and EntitySet are handed to the
					// identity update delegate.
					UpdateIdentityFieldsOfInsertedRowDelegate(this, new UpdateIdentityFieldsOfInsertedRowDelegateArgs(aEventArgs.Row, EntitySet));
				}
				catch (Exception exception)
				{
					// A failure is recorded on the event's Errors instead of escaping the event
					// handler, so the adapter treats it as this row's update error.
					aEventArgs.Errors = exception;
				}
			}

			// Called after the identity step, so the registered callback sees any error recorded
			// there.
			OnRowUpdatedDelegate onRowUpdatedDelegate = (OnRowUpdatedDelegate)_rowUpdatedDelegates[aEventArgs.Row.Table.DataSet];
			if (onRowUpdatedDelegate != null) onRowUpdatedDelegate(aEventArgs);
		}
		#endregion
	}
}
