using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;

using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects 
{
	/// <summary>
	/// EntitySet class is based on a DataTable.
	/// 
	/// EntitySet keeps an internal collection of Entities for convinient and fast access.
	/// </summary>
	public abstract class EntitySet: IEnumerable
	{
		DataSet _dataSet = null;
		DataTable _dataTable = null;
		EntityManager _entityManager = null;
		OnRowUpdatingDelegate _onRowUpdatingCallback = null;
		OnRowUpdatedDelegate _onRowUpdatedCallback = null;
		
		//this is where current Entities are kept; it is built "on-the-fly" with every 
		//Entity[aIndex] or Entity[DataRow] call
		Hashtable _entityCache = null;

		bool _isStartedTransaction = false;
		// this is a cashe for the FindByKeys method to improve the performance
		DataView _cashedViewForFindByKeys = null;

		event EntityCopyingDelegate EntityCopyingEvent;
		event EntityCopiedDelegate EntityCopiedEvent;
		event EntityPersistDelegate EntityPersistingEvent;
		event EntityPersistDelegate EntityPersistedEvent;

		ErrorCollection _errors = null; // this is where the validation and database errors are stored
		bool _isContinueValidation = false; // <false> indicates stop recording errors - fatal error
		EntityValidationAttributeCollection _validationAttributes = null; // Collection of the validation attributes. Used in the declarative validation.

		internal Entity _parentEntity = null;

		/// <summary>
		/// Type of the entities kept in this set.
		/// </summary>
		public abstract Type EntityType
		{
			get;
		}

		#region Internal implementation.

		Hashtable EntityCache
		{
			get
			{
				if(_entityCache != null)
					return _entityCache;

				return (_entityCache = new Hashtable());
			}
		}

		private void CheckIfRowIndexValid(int aRowIndex)
		{
			if (aRowIndex >= 0 && aRowIndex < this.Count)
				return;

			throw new ApplicationException(string.Format("Table row index is out of range. Valid range is from 0 to {0}", this.Count - 1));
		}

		private Entity CreateEntity(DataRow aDataRow)
		{
			if (!this.EntityType.IsSubclassOf(typeof(Entity)))
				throw new ApplicationException("Invalid entity type: " + this.EntityType.Name +
					". Type must descend from Entity type");

			return (Entity) Utils.CreateInstance(this.EntityType, new Object[]{this, aDataRow});
		}

		/// <summary>
		/// Handler exceptions are swallowed so a failing subscriber cannot stop a copy. The same
		/// applies to the other event raisers below.
		/// </summary>
		internal void OnEntityCopying(Entity aSourceEntity, Entity aDestinationEntity)
		{
			if(EntityCopyingEvent != null)
			{
				try
				{
					EntityCopyingEvent(this, new CopyEntityEventHandlerArgs(aSourceEntity, aDestinationEntity));
				}
				catch{}
			}
		}

		internal void OnEntityCopied(Entity aSourceEntity, Entity aDestinationEntity)
		{
			if(EntityCopiedEvent != null)
			{
				try
				{
					EntityCopiedEvent(this, new CopyEntityEventHandlerArgs(aSourceEntity, aDestinationEntity));
				}
				catch{}
			}
		}

		private void OnBeforePersist(Entity aEntity)
		{
			//save-event
			if(EntityPersistingEvent != null)
			{
				try
				{
					EntityPersistingEvent(this, new EntityPersistDelegateArgs(aEntity));
				}
				catch{}
			}
		}

		private void OnAfterPersist(Entity aEntity)
		{
			//save-event
			if(EntityPersistedEvent != null)
			{
				try
				{
					EntityPersistedEvent(this, new EntityPersistDelegateArgs(aEntity));
				}
				catch{}
			}
		}

		/// <summary>
		/// Runs once per row before the adapter writes it. The set-level persisting event fires
		/// before the entity's own PersistingChanges hook.
		/// </summary>
		private void OnRowUpdating(RowUpdatingEventArgs aEventArgs)
		{
			Entity aEntity = this[aEventArgs.Row];
			OnBeforePersist(aEntity);
			aEntity.PersistingChanges(aEventArgs);
		}

		/// <summary>
		/// Runs once per row after the adapter writes it. The entity leaves the cache only when it
		/// has no errors and its row is detached or deleted; an error-free added or modified row
		/// stays cached but drops its cached child sets.
		/// </summary>
		private void OnRowUpdated(RowUpdatedEventArgs aEventArgs)
		{
			Entity aEntity = this[aEventArgs.Row];
			aEntity.PersistedChanges(aEventArgs);
			OnAfterPersist(aEntity);

			//remove entity from cache if it has no errors
			bool isError = aEntity.HasErrors;
			if(!isError)
			{
				// True here means the row still exists and is not deleted, so the entity is kept
				// in the cache.
				isError = aEntity.SourceDataRow != null && ! (aEntity.State == DataRowState.Deleted);
				if(!isError)
					this.DeleteEntityFromCache(aEntity);
				else
				{
					// True here means the state is neither Added nor Modified, so the child-set
					// cache is left as it is.
					isError = aEntity.State != DataRowState.Added && !(aEntity.State == DataRowState.Modified);
					if(!isError)
						aEntity.ResetChildSetsCache();
				}
			}
		}

		#endregion //implementation

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#endregion //IEnumerable Members

		public EntitySetEnumerator GetEnumerator()
		{		
			return new EntitySetEnumerator(this);
		}

		/// <summary>
		/// Throws when the row is not cached, so delete and cancel work only on entities that were
		/// already reached through the indexer.
		/// </summary>
		internal void DeleteEntityFromCache(Entity aEntity)
		{
			if(EntityCache.Contains(aEntity.SourceDataRow))
				EntityCache.Remove(aEntity.SourceDataRow);
			else
				throw new ApplicationException("Could not remove entity from Cache.");
		}

		internal void DeleteEntity(Entity aEntity)
		{
			DeleteEntityFromCache(aEntity);
			aEntity.SourceDataRow.Delete();
		}

		/// <summary>
		/// The cache entry is dropped before RejectChanges, so the next access builds a new Entity
		/// from the restored values.
		/// </summary>
		internal void CancelEntityChanges(Entity aEntity)
		{
			DeleteEntityFromCache(aEntity);
			aEntity.SourceDataRow.RejectChanges();
		}

		/// <summary>
		/// Deletes all entities in a set.
		/// </summary>
		public void DeleteAllEntities()
		{
			// The cache is cleared before the rows are deleted. Rows are deleted from the end,
			// because deleting an added row removes it from Rows and would shift later indexes.
			EntityCache.Clear();
			for(int i = this.Count - 1; i >= 0; i--)
				this.DataTable.Rows[i].Delete();
		}

		#region Events

		/// <summary>
		/// Subscribe to this event, if you need to do something before Entity is copied.
		/// </summary>
		[Description("Fired before entity is copied.")]
		[Category("QualaLin")]
		public event EntityCopyingDelegate EntityCopying
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				EntityCopyingEvent += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				EntityCopyingEvent -= value;
			}
		}

		/// <summary>
		/// Subscribe to this event, if you need to do something after Entity has been copied.
		/// </summary>
		[Description("Fired after entity has been copied.")]
		[Category("QualaLin")]
		public event EntityCopiedDelegate EntityCopied
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				EntityCopiedEvent += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				EntityCopiedEvent -= value;
			}
		}

		/// <summary>
		/// Subscribe to this event, if you need to do something before Entity is persisted.
		/// </summary>
		[Description("Fired when Entity is about to get persisted.")]
		[Category("QualaLin")]
		public event EntityPersistDelegate EntityPersisting
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				EntityPersistingEvent += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				EntityPersistingEvent -= value;
			}
		}
		
		/// <summary>
		/// Subscribe to this event, if you need to do something after Entity has been persisted.
		/// </summary>
		[Description("Fired after Entity has been persisted.")]
		[Category("QualaLin")]
		public event EntityPersistDelegate EntityPersisted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				EntityPersistedEvent += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				EntityPersistedEvent -= value;
			}
		}
		#endregion //events

		#region Properties

		public OnRowUpdatedDelegate OnRowUpdatedCallback
		{
			get
			{
				if(_onRowUpdatedCallback != null)
					return _onRowUpdatedCallback; 
				
				return (_onRowUpdatedCallback = new OnRowUpdatedDelegate(this.OnRowUpdated));
			}
		}

		public OnRowUpdatingDelegate OnRowUpdatingCallback
		{
			get
			{
				if(_onRowUpdatingCallback != null)
					return _onRowUpdatingCallback; 
				
				return (_onRowUpdatingCallback = new OnRowUpdatingDelegate(this.OnRowUpdating));
			}
		}		

		#region EntitySet initialization.

		protected internal void Initialize(EntityManager aEntityManager)
		{
			// Create dataSet and dataTable.
			DataSet vDataSet = new DataSet(this.GetType().Name);
			// Invariant culture keeps sorting, filtering and expression evaluation independent of
			// the machine's locale.
			vDataSet.Locale = CultureInfo.InvariantCulture;
			DataTable vDataTable = vDataSet.Tables.Add(this.GetType().Name);

			Initialize(aEntityManager, vDataTable);
		}
		
		protected internal void Initialize(EntityManager aEntityManager, DataTable aDataTable)
		{
			_dataSet = aDataTable.DataSet;
			_dataTable = aDataTable;
			_entityManager = aEntityManager;

			if(this.EntityType.IsSubclassOf(typeof(EntitySql))) //e.g. EntityHierarchy
				SetIdColumnForEntitySql();

			// Constraints are enforced from the start, but every column accepts DBNull so
			// half-filled new rows do not throw.
			_dataSet.EnforceConstraints = true;
			// Set all the columns in a data table to allow null values by
			// default to avoid any DBNull exceptions.
			foreach(DataColumn vDataColumn in _dataTable.Columns)
				vDataColumn.AllowDBNull = true;
		}

		private void SetIdColumnForEntitySql()
		{
			DataColumn idCol = _dataTable.Columns["Id"];
			if(idCol != null && idCol.AutoIncrement)
			{
				// An existing primary key is left alone; Id becomes the key only when the table
				// has none.
				if(_dataTable.PrimaryKey.Length == 0)
					_dataTable.PrimaryKey = new DataColumn[] {idCol};

				// The internal counter is moved to -1 and the negative step is set before the seed,
				// so setting the seed resets the counter and new rows get -1, -2, -3 and so on. If
				// the reflection lookup fails, the error is swallowed.
				KludgeAutoIncrement(idCol);
				idCol.AutoIncrementStep = -1;
				idCol.AutoIncrementSeed = -1;
			}
		}

		/// <summary>
		/// Sets correct auto-increment value:
		/// Original problem: auto-incremental column in datatable generates values > 0, while we need <0.
		/// Another, possibly an ADO.NET DataTable bug issue: however, if you call AutoIncrementSeed=-1, it
		/// initializes to -1, and then goes up from there during new row additions. So we use this
		/// reflection trick.
		/// </summary>
		/// <param name="aDataColumn">Auto-incremental column.</param>
		void KludgeAutoIncrement(DataColumn aDataColumn)
		{
			try
			{
				BindingFlags bindFlags = BindingFlags.Instance | BindingFlags.Public | 
					BindingFlags.NonPublic | BindingFlags.GetField | BindingFlags.ExactBinding;
				FieldInfo autoIncrementCurrentFieldInfo = aDataColumn.GetType().GetField("autoIncrementCurrent", bindFlags);
				autoIncrementCurrentFieldInfo.SetValue(aDataColumn, -1);
			}
			catch{}
		}
		#endregion  EntitySet initialization.

		public Entity this[int aIndex]
		{
			get
			{
				CheckIfRowIndexValid(aIndex);
				return this[_dataTable.Rows[aIndex]];
			}
			set
			{
				CheckIfRowIndexValid(aIndex);
				this[_dataTable.Rows[aIndex]] = value;
			}
		}

		/// <summary>
		/// Returns one shared Entity per DataRow, created on first access. A null row returns null
		/// instead of throwing.
		/// </summary>
		public Entity this[DataRow aDataRow]
		{
			get
			{
				if(aDataRow == null){
					return null;
				}

				//look in the cache first
				Entity vEntity = (Entity)EntityCache[aDataRow];
				if (vEntity == null)
				{
					//create a new one
					vEntity = CreateEntity(aDataRow);
					EntityCache.Add(aDataRow, vEntity);
				}
				
				return vEntity;
			}
			// Copies column values from another entity into this row in one edit. Auto-increment,
			// unique and computed columns are skipped, and so are columns missing from the source
			// table.
			set
			{
				if(aDataRow == null)
					throw new ApplicationException("Can't assign to a <null> Entity object.");
				if(value == null)
					throw new ApplicationException("Can't assign a null value to an Entity object. Perhaps the row has been removed or modified. " +
						"Refresh Data to see latest changes. ");

				// EndEdit in the finally block commits the values already copied, even if a later
				// column fails.
				aDataRow.BeginEdit();
				try
				{
					for(int col = 0; col < this.DataTable.Columns.Count; ++col)
					{
						DataColumn destinationCopyColumn = this.DataTable.Columns[col];
						if(destinationCopyColumn.AutoIncrement || destinationCopyColumn.Unique || (destinationCopyColumn.Expression != null
							&& destinationCopyColumn.Expression != string.Empty))
							continue;

						DataColumn sourceColumn = value.EntitySet.DataTable.Columns[destinationCopyColumn.ColumnName];
						if(sourceColumn != null)
						{
							// A read-only column is unlocked for the write and locked again; if
							// the write throws, the column stays writable.
							if(destinationCopyColumn.ReadOnly)
							{
								destinationCopyColumn.ReadOnly = false;
								aDataRow[destinationCopyColumn] = value.SourceDataRow[sourceColumn,
									value.SourceDataRow.RowState == DataRowState.Deleted ? 
										DataRowVersion.Original : DataRowVersion.Current];
								destinationCopyColumn.ReadOnly = true;
							}
							else
								aDataRow[destinationCopyColumn] = value.SourceDataRow[sourceColumn, 
									value.SourceDataRow.RowState == DataRowState.Deleted ? 
										DataRowVersion.Original : DataRowVersion.Current];
						}
					}
				}
				finally
				{
					aDataRow.EndEdit();
				}
			}//set
		}//this[DataRow aDataRow]

		/// <summary>
		/// Finds the Entity that maches the key value.
		/// </summary>
		/// <param name="aColumnKey">Column for the key.</param>
		/// <param name="aColumnValue">Value to mach key column.</param>
		/// <returns>Found Entity or null if there is no matches.</returns>
		public Entity FindByKey(string aColumnKey, object aColumnValue)
		{
			return FindByKeys(new string[]{aColumnKey}, new object[]{aColumnValue});
		}

		/// <summary>
		/// Finds the Entity that matches the array of key values. Not-null values should be placed in aColumnKeys array,
		/// corseponding values to match the keys should be placed in aColumnValues array.
		/// </summary>
		/// <param name="aColumnKeys">Columns for the key, null's should not be placed in this array.</param>
		/// <param name="aColumnValues">Values to mach key columns, null's should not be placed in this array.</param>
		/// <returns>Found Entity or null if there is no matches.</returns>
		public Entity FindByKeys(string[] aColumnKeys, object[] aColumnValues)
		{
			string vStringOfKeys = string.Join(",", aColumnKeys);

			// The cached view is rebuilt only when the key list changes, compared without case;
			// repeated lookups on the same keys reuse its index.
			if(_cashedViewForFindByKeys == null || string.Compare(_cashedViewForFindByKeys.Sort, vStringOfKeys, true) != 0)
				_cashedViewForFindByKeys = new DataView(DataTable, string.Empty, vStringOfKeys, DataViewRowState.CurrentRows);

			// aColumnValues must follow the order of aColumnKeys, e.g. keys {"A","B"} with values
			// {1,2}. Deleted rows are never found because the view shows current rows only.
			int index = _cashedViewForFindByKeys.Find(aColumnValues);
			if(index == -1)
				return null;

			return this[_cashedViewForFindByKeys[index].Row];
		}

		/// <summary>
		/// Gets the total rows count in a set.
		/// </summary>
		public int Count
		{
			get
			{
				return _dataTable.Rows.Count;
			}
		}

		public DataSet DataSet
		{
			get
			{
				return _dataSet;
			}
		}

		public DataTable DataTable
		{
			get
			{
				return _dataTable;
			}
		}

		public EntityManager EntityManager
		{
			get
			{
				return _entityManager;
			}
		}

		public EntitySession EntitySession
		{
			get
			{
				return this.EntityManager.EntitySession;
			}
		}

		public EntityService EntityService
		{
			get
			{
				return this.EntityManager.EntityService;
			}
		}

		#endregion Properties

		#region	Subset

		/// <summary>
		/// Gets the entities by applying row filter.
		/// Filter string is expected to be in the following format: "FieldName operator value",
		/// where FieldName must be a valid Entity's field name;
		/// operator can be "=" or "LIKE",
		/// and value can be either text in single quotes(e.g. "M%" or "Smith"),
		/// or a number. 
		/// Combine multiple filters/operators with "AND" or "OR".
		/// Example: (Name LIKE 'M%') and (City = 'Horn Lake')
		/// </summary>
		/// <param name="aFilterExpression">Filter string.</param>
		/// <param name="aSortOrder">Sort order (e.g. "Name, City DESC"). Pass null if you do not need it.</param>
		/// <param name="aDataViewRowState">Row state.</param>
		/// <returns>Entities that satisfy the filter.</returns>
		public Entity[] GetEntities(string aFilterExpression, string aSortOrder, DataViewRowState aDataViewRowState)
		{
			return GetFilteredEntities(aFilterExpression, aSortOrder, aDataViewRowState);
		}

		/// <summary>
		/// Gets the entities by applying row filter. Entities with following row state are returned: DataViewRowState.CurrentRows.
		/// Filter string is expected to be in the following format: "FieldName operator value",
		/// where FieldName must be a valid Entity's field name;
		/// operator can be "=" or "LIKE",
		/// and value can be either text in single quotes(e.g. "M%" or "Smith"),
		/// or a number. 
		/// Combine multiple filters/operators with "AND" or "OR".
		/// Example: (Name LIKE 'M%') and (City = 'Horn Lake')
		/// </summary>
		/// <param name="aFilterExpression">Filter string.</param>
		/// <param name="aSortOrder">Sort order (e.g. "Name, City DESC"). Pass null if you do not need it.</param>
		/// <returns>Entities that satisfy the filter.</returns>
		public Entity[] GetEntities(string aFilterExpression, string aSortOrder)
		{
			return this.GetEntities(aFilterExpression, aSortOrder, DataViewRowState.CurrentRows);
		}

		/// <summary>
		/// Gets Entities with the current state.
		/// </summary>
		/// <returns>Current entities.</returns>
		public Entity[] GetCurrent()
		{
			return this.GetFilteredEntities(DataViewRowState.CurrentRows);
		}

		/// <summary>
		/// Gets Entities with the deleted state.
		/// </summary>
		/// <returns>Deleted entities.</returns>
		public Entity[] GetDeleted()
		{
			return this.GetFilteredEntities(DataViewRowState.Deleted);
		}

		/// <summary>
		/// Gets Entities with the added state.
		/// </summary>
		/// <returns>Added entities</returns>
		public Entity[] GetAdded()
		{
			return this.GetFilteredEntities(DataViewRowState.Added);
		}

		/// <summary>
		/// Gets Entities with the original state.
		/// </summary>
		/// <returns>Entities with original state.</returns>
		public Entity[] GetOriginal()
		{
			return this.GetFilteredEntities(DataViewRowState.OriginalRows);
		}

		/// <summary>
		/// Gets Entities with the unchanged state.
		/// </summary>
		/// <returns>Unchanged entities.</returns>
		public Entity[] GetUnchanged()
		{
			return this.GetFilteredEntities(DataViewRowState.Unchanged);
		}

		/// <summary>
		/// Gets Entities with the modified-current state.
		/// </summary>
		/// <returns>Modified-current entities.</returns>
		public Entity[] GetModifiedCurrent()
		{
			return this.GetFilteredEntities(DataViewRowState.ModifiedCurrent);
		}

		/// <summary>
		/// Gets Entities with the modified-original state.
		/// </summary>
		/// <returns>Modified-original entities.</returns>
		public Entity[] GetModifiedOriginal()
		{
			return this.GetFilteredEntities(DataViewRowState.ModifiedOriginal);
		}

		/// <summary>
		/// Gets Entities with the DataViewRowState.Added and DataViewRowState.ModifiedCurrent states. This method combines these states into one filter.
		/// </summary>
		/// <returns>Added and modified-cuttent entities.</returns>
		public Entity[] GetAddedAndModifedCurrent()
		{
			return this.GetFilteredEntities(DataViewRowState.Added |  DataViewRowState.ModifiedCurrent);
		}

		/// <summary>
		/// Applies the row filter to the default view of the underlying table.
		/// </summary>
		/// <param name="aRowFilterExpression">Filter string.</param>
		public void ApplyRowFilter(string aRowFilterExpression)
		{
			DataTable.DefaultView.RowFilter = aRowFilterExpression;
		}

		/// <summary>
		/// Clears the row filter of the default view of the underlying table.
		/// </summary>
		public void ClearRowFilter()
		{
			ApplyRowFilter(null);
		}

		/// <summary>
		/// Applies the sort order to the default view of the underlying table.
		/// </summary>
		/// <param name="aSortOrderExpression">Sort order (e.g. "Name, City DESC").</param>
		public void ApplySortOrder(string aSortOrderExpression)
		{
			DataTable.DefaultView.Sort = aSortOrderExpression;
		}

		/// <summary>
		/// Clears the sort order of the default view of the underlying table.
		/// </summary>
		public void ClearSortOrder()
		{
			ApplySortOrder(null);
		}

		private Entity[] GetFilteredEntities(DataViewRowState aDataViewRowState)
		{
			return GetFilteredEntities(null, null, aDataViewRowState);
		}

		private Entity[] GetFilteredEntities(string aFilterExpression, string aSortOrder, DataViewRowState aDataViewRowState)
		{
			DataRow[] vDataRowList = QualaLin.NonVisual.Support.Support.SelectRows(_dataTable, aFilterExpression, aSortOrder, aDataViewRowState);
			// The array is created with the concrete entity type, so callers may cast it to a
			// typed array.
			Array queryEntity = Array.CreateInstance(this.EntityType, vDataRowList.Length);

			Entity[] vEntityList = (Entity[])queryEntity;
			int index = 0;
			foreach(DataRow vDataRow in vDataRowList)
				vEntityList[index++] = this[vDataRow];

			return vEntityList;
		}//GetFilteredEntities

		#endregion //Subset

		#region Transaction support
		
		public bool IsInTransaction
		{
			get{return this.EntitySession is DatabaseSession? ((DatabaseSession)this.EntitySession).IsInTransaction: false;}
		}

		/// <summary>
		/// Specifies the transaction scope. Possible options: EntitySet or None.
		/// </summary>
		public TransactionScopeEnum TransactionScope
		{
			get{return _transactionScope;}
			set{_transactionScope = value;}
		}

		private void BeginTransaction()
		{
			// Reset on every call so commit and rollback act only on a transaction this set opened
			// itself.
			_isStartedTransaction = false;
			if(this.TransactionScope == TransactionScopeEnum.EntitySet && !IsInTransaction &&
				this.EntitySession is DatabaseSession)
			{
				((DatabaseSession)this.EntitySession).BeginTransaction();
				_isStartedTransaction = true;
			}
		}

		private void CommitTransaction()
		{
			// Both conditions are needed: the set must have opened the transaction, and the
			// session must still be in one.
			if(_isStartedTransaction && IsInTransaction)
				((DatabaseSession)this.EntitySession).CommitTransaction();
		}

		private void RollbackTransaction()
		{
			if(_isStartedTransaction && IsInTransaction)
				((DatabaseSession)this.EntitySession).RollbackTransaction();
		}
		
		#endregion //transaction support

		#region Validation and persistence implementation

		/// <summary>
		/// Error collection
		/// </summary>
		private ErrorCollection Errors
		{
			get
			{
				if(_errors == null)
					_errors = new ErrorCollection();
				
				return _errors;
			}
		}

		/// <summary>
		/// Records validation error for the object.
		/// </summary>
		/// <param name="aErrorMessage">Error Message</param>
		/// <param name="aIsContinueValidation">Continue recording errors</param>
		public void RecordValidationError(string aErrorMessage, bool aIsContinueValidation)
		{
			// if <false> do nothing - just returns
			if(! _isContinueValidation)
				return;

			this.Errors.Add(new BusinessObjectError(this, aErrorMessage));
			// Passing false marks this error as fatal and stops further recording.
			_isContinueValidation = aIsContinueValidation;
		}

		/// <summary>
		/// Records validation error for the object.
		/// </summary>
		/// <param name="aErrorSource">Error source object</param>
		/// <param name="aIsContinueValidation">Continue recording errors</param>
		public void RecordValidationError(EntitySet aErrorSource, bool aIsContinueValidation)
		{
			// if <false> do nothing - just returns
			if(! _isContinueValidation)
				return;

			this.Errors.Add(new BusinessObjectError(this, aErrorSource));
			_isContinueValidation = aIsContinueValidation;
		}

		/// <summary>
		/// Records reference referal error.
		/// </summary>
		/// <param name="aErrorSource">Error source object to which the object with reference still has refrences</param>
		public void RecordReferenceError(EntitySet aErrorSource)
		{
			this.Errors.Add(new BusinessObjectError(this, aErrorSource));
		}

		/// <summary>
		/// Returns true if the object has at least one error
		/// </summary>
		public bool HasErrors
		{
			get
			{
				if(_errors != null && _errors.Count > 0)
					return true;

				// Only cached entities are checked, so errors on rows never reached through the
				// indexer are not seen.
				if(_entityCache != null)
				{
					foreach(DictionaryEntry vDictionaryEntry in _entityCache)
					{
						Entity vEntity = (Entity)vDictionaryEntry.Value;
						if(vEntity.HasErrors)
							return true;
					}
				}
				return false;
			}
		}

		internal bool IsContinueValidation
		{
			get
			{
				return _isContinueValidation;
			}
			set
			{
				_isContinueValidation = value;
			}
		}
		
		/// <summary>
		/// Order matters: declarative rules, then each changed entity, then DoValidate. Each stage
		/// runs only if the one before did not record a fatal error that stopped validation.
		/// </summary>
		public void Validate()
		{
			//cash added rows in order to be able to validate them
			ForceAddedAndModifedCurrentRowsToEntityCache();

			//cleanup the results of the previous validation
			ClearErrors();
			
			// Must be true before the first rule runs, otherwise RecordValidationError ignores
			// every error.
			_isContinueValidation = true;

			//if nothing changed, we there is nothing to save
			if(!GetIsChanged(false)){
				return;
			}

			//validate declarative attributes, if necessary
			ValidateDeclarativeRules();
			if(!_isContinueValidation)
				return;

			//validate changed entities
			ValidateEntities();
			if(!_isContinueValidation)
				return;

			//class-specific validation
			DoValidate();
		}// Validate()

		private void ValidateEntities() 
		{
			if(_entityCache != null)
			{
				//clone is necessary not to conflict with the enumeration, in case new records are added
				Hashtable vData = (Hashtable)_entityCache.Clone();
				foreach(DictionaryEntry vDictionaryEntry in vData)
				{
					Entity vEntity = (Entity)vDictionaryEntry.Value;
					if(!vEntity.IsChanged)
						continue;
					
					// Only changed entities are validated. The first entity that stops validation
					// stops the whole set.
					vEntity.ValidateEntity(false);
					if(!vEntity.IsContinueValidation)
					{
						_isContinueValidation = false;
						break;
					}
				}//foreach
			}//if
		}//ValidateEntities()

		/// <summary>
		/// Override this method in the subclasses in order to implement additional objects-specific validation
		/// </summary>
		protected virtual void DoValidate()
		{
		}

		private void ValidateDeclarativeRules()
		{
			this.ValidationAttributes.Validate(this);
		}

		public EntityValidationAttributeCollection ValidationAttributes
		{
			get
			{
				if(_validationAttributes != null)
					return _validationAttributes;
				
				return (_validationAttributes = GetValidationAttributes());
			}
		}

		private EntityValidationAttributeCollection GetValidationAttributes()
		{
			EntityValidationAttributeCollection list = new EntityValidationAttributeCollection();

			PropertyInfo[] propInfoList = EntityType.GetProperties();
			foreach(MemberInfo propInfo in propInfoList)
			{
				FieldValidationAttributeBase[] validationAttrList = (FieldValidationAttributeBase[])propInfo.GetCustomAttributes(typeof(FieldValidationAttributeBase), true);
				foreach(FieldValidationAttributeBase validationAttr in validationAttrList)
					list.Add(validationAttr.CreateEntityValidationAttribute(this, propInfo));
			}

			//class-level attributes
			list.AddRange((EntityValidationAttributeBase[])EntityType.GetCustomAttributes(typeof(EntityValidationAttributeBase), true));

			return list;
		}

		/// <summary>
		/// Override this method in the subclasses in order to do maintenance before saving.
		/// </summary>
		protected virtual void DoPersistingChanges()
		{
		}

		/// <summary>
		/// Override this method in the subclasses in order to do maintenance after saving;
		/// e.g. for after-persisting operations, such as sp-invocations.
		/// </summary>
		protected virtual void DoPersistedChanges()
		{
		}

		protected void PersistingChanges()
		{
			try
			{
				this.DoPersistingChanges();
			}
			catch(Exception e)
			{
				Errors.Add(new BusinessObjectError(this, e, ErrorTypeEnum.Internal));
			}
		}

		protected void PersistedChanges()
		{
			try
			{
				DoPersistedChanges();
			}
			catch(Exception e)
			{
				Errors.Add(new BusinessObjectError(this, e, ErrorTypeEnum.Internal));
			}
		}

		/// <summary>
		/// Must be called before Save/Commit
		/// </summary>
		private void UpdateSystemInfoForChangedEntities()
		{
			if(_entityCache != null)
				foreach(DictionaryEntry vDictionaryEntry in _entityCache)
				{
					Entity vEntity = (Entity)vDictionaryEntry.Value;
					if(vEntity.IsChanged)
						vEntity.UpdateSystemInfo();
				}
		}

		#endregion //save/validation implementation

		#region Persist

		/// <summary>
		/// Persists all changes. The <see cref="Validate"></see> method is called before saving.
		/// </summary>
		public void PersistChanges()
		{
			PersistChanges(true);
		}

		/// <summary>
		/// Persists all changes.
		/// </summary>
		/// <param name="aIsValidateBeforePersist">If true, the <see cref="Validate"></see> method is called before saving.</param>
		public void PersistChanges(bool aIsValidateBeforePersist)
		{
			//cash added rows in order to be able to validate/persist them
			ForceAddedAndModifedCurrentRowsToEntityCache();

			if(!GetIsChanged(false))
				return;

			// When validation is skipped, errors from an earlier run are still cleared, so
			// HasErrors reflects only this save.
			if(aIsValidateBeforePersist)
			{
				Validate();
				// Any error, from a set rule or a single entity, cancels the save before a
				// transaction is opened.
				if(HasErrors)
					return;
			}
			else
				ClearErrors();

			// System info is stamped on every changed cached entity before the transaction opens,
			// so those values are part of what gets written.
			UpdateSystemInfoForChangedEntities();

			// Opens a transaction only when the scope is EntitySet and the session has none yet; a
			// transaction owned by an outer caller is never committed or rolled back here.
			BeginTransaction();

			bool vIsPersisted = false;
			try
			{
				PersistingChanges();
				this.EntityManager.PersistChanges(this);
				vIsPersisted = true;
			}
			finally
			{
				PersistedChanges();
				// HasErrors also covers per-entity errors recorded during the row update
				// callbacks, so one failed row rolls back the whole set.
				if(!vIsPersisted || HasErrors)
					RollbackTransaction();
				else
					CommitTransaction();
			}
		}

		/// <summary>
		/// Drops deleted rows from the cache, then touches every added and modified-current row
		/// through this[DataRow] so each gets a cached Entity; validation, error checks and
		/// persistence only walk the cache, so an uncached new row would be skipped.
		/// </summary>
		private void ForceAddedAndModifedCurrentRowsToEntityCache()
		{
			DataRow[] vCurrentDataRowList = QualaLin.NonVisual.Support.Support.SelectRows(_dataTable, DataViewRowState.Deleted);
			foreach(DataRow vDataRow in vCurrentDataRowList)
				this.EntityCache.Remove(vDataRow);

			GetAddedAndModifedCurrent();
		}

		internal void ClearErrors()
		{
			if(_errors != null)
				_errors.Clear();

			if(_entityCache != null)
			{
				foreach(DictionaryEntry vDictionaryEntry in _entityCache)
				{
					Entity vEntity = (Entity)vDictionaryEntry.Value;
					vEntity.ClearErrors();
				}
			}
		}

		#endregion //Persist

		#region Convenient Methods

		/// <summary>
		/// Cancels all the changes
		/// </summary>
		public void CancelChanges()
		{
			// This rejects changes for the whole DataSet, not just this table, and then drops
			// every cached Entity.
			this._dataSet.RejectChanges();
			EntityCache.Clear();
		}

		/// <summary>
		/// Accepts all the changes
		/// </summary>
		public void AcceptChanges()
		{
			this._dataSet.AcceptChanges();
			EntityCache.Clear();
		}

		public bool IsChanged
		{
			get{return GetIsChanged(true);}
		}

		/// <summary>
		/// Pass false only when the cache has just been refreshed, as Validate and PersistChanges
		/// do.
		/// </summary>
		internal bool GetIsChanged(bool aIsForceAddedAndModifedCurrentRowsToEntityCache)
		{
			// must ensure that all the added and updated rows have been stored in EntityCache
			if(aIsForceAddedAndModifedCurrentRowsToEntityCache)
				ForceAddedAndModifedCurrentRowsToEntityCache();
			
			if(DataSet.HasChanges())
				return true;

			if(_entityCache != null)
				foreach(DictionaryEntry vDictionaryEntry in _entityCache)
				{
					Entity vEntity = (Entity)vDictionaryEntry.Value;
					if (vEntity.IsChanged)
						return true;
				}

			return false;
		}

		/// <summary>
		/// Copies entities from the <see>aSourceEntitySet</see> to this EntitySet.
		/// </summary>
		/// <param name="aSourceEntitySet">Source for copying of entities.</param>
		public void CopyFrom(EntitySet aSourceEntitySet)
		{
			// Copying from the same set type or a subclass is allowed; anything else throws.
			if(this.GetType().IsAssignableFrom(aSourceEntitySet.GetType()))
				DoCopyFrom(aSourceEntitySet);
			else
				throw new ApplicationException("Can't copy entity sets of different type.");
		}

		/// <summary>
		/// Does actual copying of entities from the <see>aSourceEntitySet</see> to this EntitySet.
		/// </summary>
		/// <param name="aSourceEntitySet">Source for copying of entities.</param>
		protected virtual void DoCopyFrom(EntitySet aSourceEntitySet)
		{
			// Only current rows are copied. Each copy is a new added row, so it is inserted on
			// save.
			foreach(Entity vEntity in aSourceEntitySet.GetCurrent())
				this.AddNew().DoCopyFrom(vEntity);
		}

		public virtual EntitySet Clone()
		{
			EntitySet vEntitySet = this.EntityManager.EntityService.CreateEntitySet();
			// Clone copies schema only and uses the cloned DataSet's table at this set's position.
			vEntitySet.Initialize(this.EntityManager, this.DataSet.Clone().Tables[this.DataSet.Tables.IndexOf(this.DataTable)]);
			return vEntitySet;
		}

		public virtual EntitySet Copy(bool aIsSetEntityStateToAdded)
		{
			EntitySet vEntitySet = this.EntityManager.EntityService.CreateEntitySet();
			// True copies rows as new added rows; false copies the DataSet with row states and
			// original versions intact.
			if(aIsSetEntityStateToAdded)
			{
				vEntitySet.Initialize(this.EntityManager, this.DataSet.Clone().Tables[this.DataSet.Tables.IndexOf(this.DataTable)]);
				vEntitySet.CopyFrom(this);
			}
			else
				vEntitySet.Initialize(this.EntityManager, this.DataSet.Copy().Tables[this.DataSet.Tables.IndexOf(this.DataTable)]);
			return vEntitySet;
		}

		public Entity[] ConvertDataRowsToEntityList(DataRow[] aDataRows)
		{
			// Returns null, not an empty array, for null or empty input.
			if(aDataRows != null && aDataRows.Length > 0)
			{
				Entity[] vEntities = new Entity[aDataRows.Length];
				for(int i = 0; i < aDataRows.Length; i++)
					vEntities[i] = this[aDataRows[i]];

				return vEntities;
			}

			return null;
		}

		/// <summary>
		///  !!!ATTENTION!!! The computed column(expression) is only created in the DataTable of this EntitySet. It means that
		/// the computed column is not defined in the destination table. Recommended also to set aDataColumn.ReadOnly = true.
		/// </summary>
		/// <param name="aColumnName">Value of System.Data.DataColumn.ColumnName.</param>
		/// <param name="aColumnType">Value of System.Data.DataColumn.DataType.</param>
		/// <param name="aExpression">Value of System.Data.DataColumn.Expression.</param>
		/// <returns>The added column.</returns>
		public DataColumn AddColumn(string aColumnName, Type aColumnType, string aExpression)
		{
			return DataTable.Columns.Add(aColumnName, aColumnType, aExpression);
		}

		/// <summary>
		///  !!!ATTENTION!!! The computed column(expression) is only created in the DataTable of this EntitySet. It means that
		/// the computed column is not defined in the destination table. Recommended also to set aDataColumn.ReadOnly = true.
		/// </summary>
		/// <param name="aColumnName">Value of System.Data.DataColumn.ColumnName.</param>
		/// <param name="aColumnType">Value of System.Data.DataColumn.DataType.</param>
		/// <returns>The added column.</returns>
		public DataColumn AddColumn(string aColumnName, Type aColumnType)
		{
			return DataTable.Columns.Add(aColumnName, aColumnType, null);
		}

		/// <summary>
		/// Returns collection of columns that belong to this EntitySet.
		/// </summary>
		public DataColumnCollection Columns
		{
			get{return DataTable.Columns;}
		}

		public Entity ParentEntity
		{
			get{return _parentEntity;}
			set{_parentEntity = value;}
		}

		#region Entity Linkage to Dataset Copies

		public virtual void ResetEntitySetForeignKeys()
		{
			foreach(Entity vEntity in this.GetCurrent())
				vEntity.ResetEntityForeignKeys();
		}

		protected internal virtual void UpdateEntitySetForeignKeys(PersistModifiedParentEnum aPersistModifiedParentAction)
		{
			foreach(Entity vEntity in this.GetCurrent())
				vEntity.UpdateEntityForeignKeys(aPersistModifiedParentAction);
		}

		#endregion Entity Linkage to Dataset Copies

		#region //new Entity creation

		/// <summary>
		/// Adds a new entiy to this EntitySet.
		/// </summary>
		/// <returns>New entity.</returns>
		public virtual Entity AddNew()
		{
			DataRow vDataRow = DataTable.NewRow();
			DataTable.Rows.Add(vDataRow);
			return this[vDataRow];
		}

		/// <summary>
		/// Create an Entity, based on aSourceDataRow.
		/// </summary>
		/// <param name="aSourceDataRow">Row whose content is copied to the new entity.</param>
		/// <returns>New entity.</returns>
		public Entity AddNew(DataRow aSourceDataRow)
		{
			Entity vEntity = this.AddNew();
			Utils.CopyDataRowContent(aSourceDataRow, vEntity.SourceDataRow);
			return vEntity;
		}

		#endregion //new Entity creation

		#region Type Info

		public virtual string TypeDescription
		{
			get
			{
				// Keeps only the text after the last dot, so namespaces are dropped before the
				// name is made readable.
				string vAssemblyQualifiedTypeName = GetType().ToString();
				int vIndexOfLastDot = vAssemblyQualifiedTypeName.LastIndexOf(".");
				if (vIndexOfLastDot >= 0)
					vAssemblyQualifiedTypeName = vAssemblyQualifiedTypeName.Substring(vIndexOfLastDot + 1);

				return Utils.ConvertToHumanReadable(vAssemblyQualifiedTypeName);
			}
		}

		#endregion

		/// <summary>
		/// Imports Entity data to this set as a new data row.
		/// Typical usage: filling up temporary entity sets for back-end app operations, etc.
		/// </summary>
		/// <param name="aSourceEntity">Entity to import.</param>
		public void ImportEntity(Entity aSourceEntity)
		{
			// The type must match exactly; a subclass entity is rejected.
			if(this.EntityType == aSourceEntity.GetType())
				this.DoImportDataRow(aSourceEntity.SourceDataRow);
			else
				throw new ApplicationException("Can't import entities of different type.");
		}

		/// <summary>
		/// Imports DataRow to this set as a new data row.
		/// Typical usage: filling up temporary entity sets for back-end app operations, etc.
		/// </summary>
		/// <param name="aSourceDataRow">Row to import.</param>
		public void ImportDataRow(DataRow aSourceDataRow)
		{
			DoImportDataRow(aSourceDataRow);
		}

		/// <summary>
		/// Imports DataRows to this set as new data rows.
		/// Typical usage: filling up temporary entity sets for back-end app operations, etc.
		/// </summary>
		/// <param name="aSourceDataRows">Rows to import.</param>
		public void ImportDataRows(DataRow[] aSourceDataRows)
		{
			foreach(DataRow vDataRow in aSourceDataRows)
				DoImportDataRow(vDataRow);
		}

		/// <summary>
		/// Imports all rows of a DataTable to this set as new data rows.
		/// Typical usage: filling up temporary entity sets for back-end app operations, etc.
		/// </summary>
		/// <param name="aDataTable">Table whose rows are imported.</param>
		public void ImportDataRows(DataTable aDataTable)
		{
			foreach(DataRow vDataRow in aDataTable.Rows)
				DoImportDataRow(vDataRow);
		}

		private void DoImportDataRow(DataRow aSourceDataRow)
		{
			// ImportRow keeps the source row's state and versions, so an imported row is not
			// always added.
			DataTable.ImportRow(aSourceDataRow);
		}

		public void MigrateLinkSetTo(EntitySet aDestinationSet, Type aLookupManagerType, string[] aLooupPrimaryKeyNames, string[] aLookupIdentifierNames,
			string[] aForeignKeyNames)
		{
			Support.MigrateLinkSet(this, aDestinationSet, aLookupManagerType, aLooupPrimaryKeyNames, aLookupIdentifierNames, aForeignKeyNames);
		}

		public void MigrateLinkSetTo(EntitySet aDestinationSet, Type aLookupManagerType, string aLooupPrimaryKeyName, string aLookupIdentifierName,
			string aForeignKeyName)
		{
			Support.MigrateLinkSet(this, aDestinationSet, aLookupManagerType, aLooupPrimaryKeyName, aLookupIdentifierName, aForeignKeyName);
		}

		#endregion

		#region Error reporting

		public string GetErrors()
		{
			StringBuilder vStringBuilder = new StringBuilder();

			// include object-level errors
			if(_errors != null)
			{
				foreach(BusinessObjectError vBusinessObjectError in Errors)
				{
					vStringBuilder.AppendLine(vBusinessObjectError.ToString());
				}
			}

			// add an empty line
			if(vStringBuilder.Length > 0)
				vStringBuilder.AppendLine();

			// include Entity-level errors
			if(_entityCache != null)
			{
				foreach(DictionaryEntry vDictionaryEntry in _entityCache)
				{
					Entity vEntity = (Entity)vDictionaryEntry.Value;
					if(vEntity.HasErrors)
						vStringBuilder.Append(vEntity.GetErrors());
				}
			}
			return vStringBuilder.ToString();
		}

		public string GetErrorsMessage()
		{
			StringBuilder vStringBuilder = new StringBuilder();

			// include object-level errors
			if(_errors != null)
			{
				foreach(BusinessObjectError vBusinessObjectError in Errors)
				{
					vStringBuilder.AppendLine(vBusinessObjectError.Message);
				}
			}

			// include Entity-level errors
			if(_entityCache != null)
			{
				foreach(DictionaryEntry vDictionaryEntry in _entityCache)
				{
					Entity vEntity = (Entity)vDictionaryEntry.Value;
					if(vEntity.HasErrors)
						vStringBuilder.Append(vEntity.GetErrorsMessage());
				}
			}
			return vStringBuilder.ToString();
		}

		#endregion

		#region Implementation

		TransactionScopeEnum _transactionScope = TransactionScopeEnum.None;

		#endregion
	}
}
