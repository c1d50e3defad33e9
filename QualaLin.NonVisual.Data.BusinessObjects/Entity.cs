using System;
using System.Data;
using System.Data.SqlTypes;
using System.Text;
using System.Collections;
using System.Collections.Specialized;
using System.Reflection;
using System.Data.Common;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	/// <summary>
	/// Entity represents a row in DataTable. This class provides 
	/// an idea of "strongly typed" dataset. It also provides
	/// some basic business rule validations.
	/// Columns in EntityTable can be retrieved by using following
	/// indexor methods. You can retrieve columns by their index
	/// index of using their names.
	/// 
	/// Eg:
	/// 
	/// dim filmEntity as FilmEntity
	/// dim filmCount as Integer
	/// filmCount = filmEntity(0)
	/// filmCount = filmEntity("Count")
	/// 
	/// If you want to define strongly typed properties for each
	/// field in underlying datatable you can simply do that by
	/// exposing these fields as properties in FilmEntity class.
	/// 
	/// eg:
	/// 
	/// Public ReadOnly Property Count as Integer
	///		Get
	///			Return Me("Count")
	///		End Get
	///	End Property
	///	
	/// </summary>
	public class Entity
	{
		#region Implementation ==============================================

		private EntitySet _entitySet;
		private DataRow _sourceDataRow;
		private int _columnCount;

		private ErrorCollection _errors;

		private bool _isContinueValidation = false;
		private bool _isStartedTransaction = false;

		private PropertyInfo[] _childSetPropertyInfos = null;
		private ListDictionary _childEntitySets = null;
		private EntitySetList _childEntitySetsTypeSafe = null;
		private EntitySet[] _childSetsPropertyCache = null;
		private ChildSetAttribute[] _childSetsCustomAttribute = null;

		#endregion

		#region Error Recording =============================================

		/// <summary>
		/// Lazy loads _errors property
		/// </summary>
		private ErrorCollection Errors
		{
			get
			{
				return (_errors = _errors ?? new ErrorCollection()); // initialize only once
			}
		}

		/// <summary>
		/// Returns true if this entity or any of its child sets has errors.
		/// </summary>
		public bool HasErrors
		{
			get
			{
				// A null _errors means no own errors without creating the collection. Only child
				// sets loaded so far are checked.
				return ! (_errors == null || _errors.Count <= 0) || IsChildSetsHasErrors;
			}
		}

		/// <summary>
		/// This method is used by validation code to
		/// keep track of validation for this record
		/// </summary>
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
		/// This function is used to record errors of type ErrorType.ValidationError.
		/// This error type is used for application errors - it signifies that there is 
		/// something wrong with entity at the time when save is executed.
		/// </summary>
		public void RecordValidationError( string aErrorMessage,
			bool aIsContinueValidation )
		{
			Errors.Add( new BusinessObjectError( this, aErrorMessage ) );
			// The last recorded error decides whether validation goes on.
			_isContinueValidation = aIsContinueValidation;
		}

		/// <summary>
		/// This function is used to record errors of type ErrorType.ValidationError.
		/// This error type is used for application errors - it signifies that there is 
		/// something wrong with entity at the time when save is executed.
		/// </summary>
		public void RecordValidationError( EntitySet aErrorSource,
			bool aIsContinueValidation )
		{
			Errors.Add( new BusinessObjectError( this, aErrorSource ) );
			_isContinueValidation = aIsContinueValidation;
		}

		/// <summary>
		/// This function is used to record errors of type ErrorType.ValidationError.
		/// This error type is used for application errors - it signifies that there is 
		/// something wrong with entity at the time when save is executed.
		/// </summary>
		public void RecordReferenceError( EntitySet aErrorSource )
		{
			Errors.Add( new BusinessObjectError( this, aErrorSource ) );
		}

		/// <summary>
		/// This function is used to record errors of type ErrorType.Internal.
		/// This error type is used for exceptions which are not timely foreseen and
		/// which are internal to the program.
		/// </summary>
		public void RecordException( Exception aException )
		{
			Errors.Add( new BusinessObjectError( this, aException, ErrorTypeEnum.Internal ) );
		}

		#region Type casts

		/// <summary>
		/// null and DbNull values will be returned as null (as far as some primitive types go)
		/// </summary>
		public T CastAs<T>( object aValue )
		{
			return Utils.CastAs<T>( aValue );
		}

		/// <summary>
		/// null and DbNull values will be returned as null
		/// </summary>
		public string CastAsString( object aValue )
		{
			return Utils.CastAsString( aValue );
		}

		#endregion

		private bool IsChildSetsHasErrors
		{
			get
			{
				if ( ! (_childEntitySets == null) )
					foreach ( DictionaryEntry entry in _childEntitySets )
					{
						if ( ((EntitySet) entry.Value).HasErrors )
							return true;
					}

				return false;
			}
		}

		internal void ClearErrors()
		{
			if ( ! (_errors == null || _errors.Count <= 0) )
			{
				_errors.Clear();
			}

			// Clears the loaded child sets as well.
			if ( ! (_childEntitySets == null) )
				foreach ( DictionaryEntry entry in _childEntitySets )
				{
					((EntitySet) entry.Value).ClearErrors();
				}
		}

		#endregion

		#region Validation ==================================================

		/// <summary>
		/// This method is used by validation code to
		/// call actual validation routine
		/// </summary>
		internal void ValidateEntity( bool aIsClearErrors )
		{

			// Passing false keeps errors recorded earlier, so several passes can accumulate.
			if ( aIsClearErrors )
				ClearErrors();
			// Reset so a stop requested by an earlier pass does not block this one. Steps run in
			// order: declarative rules, child sets, DoValidate, and any step can stop the rest.
			_isContinueValidation = true;

			ValidateDeclarativeRules();

			if ( !_isContinueValidation )
				return;

			ValidateChildSets();

			if ( !_isContinueValidation )
				return;

			DoValidate();
		}

		public void Validate()
		{
			ValidateEntity( true );
		}

		/// <summary>
		/// This method signifies that all declarative rules defined in this class
		/// have been successfully passed.
		/// </summary>
		private void ValidateDeclarativeRules()
		{
		}

		/// <summary>
		/// This method is used to give an opportunity to the entities
		/// which are connected with a parent-child relationship to validate themselves.
		/// </summary>
		private void ValidateChildSets()
		{
			if ( ! ( _childEntitySets == null ) )
				foreach ( DictionaryEntry entry in _childEntitySets )
				{
					((EntitySet) entry.Value).Validate();
					// Once a child set reports that validation must not continue, the remaining
					// child sets are not visited.
					if ( ! ((EntitySet) entry.Value).IsContinueValidation )
						return;
				}
		}

		/// <summary>
		/// This method is used to implement custom validation logic.
		/// </summary>
		protected virtual void DoValidate()
		{
		}

		#endregion

		#region Transaction Management ======================================

		internal void BeginTransaction()
		{
			// Reset on every call so that commit and rollback act only on a transaction this
			// entity opened itself. One is opened only for entity scope, when none is open yet and
			// the session is a DatabaseSession.
			_isStartedTransaction = false;

			if ( EntitySet.TransactionScope == TransactionScopeEnum.Entity && !EntitySet.IsInTransaction 
				&& EntitySession is DatabaseSession )
			{
				_isStartedTransaction = true;
				((DatabaseSession) EntitySession).BeginTransaction();
			}
		}

		internal void CommitTransaction()
		{
			// A transaction opened by the set or by another entity is left for its owner to
			// finish.
			if ( _isStartedTransaction && EntitySet.IsInTransaction )
				((DatabaseSession) EntitySession).CommitTransaction();
		}

		internal void RollbackTransaction()
		{
			if ( _isStartedTransaction && EntitySet.IsInTransaction )
				((DatabaseSession) EntitySession).RollbackTransaction();
		}

		#endregion

		#region Parent-Child (also called Master-Detail) Entity Management ==

		public Entity ParentEntity
		{
			get
			{
				return _entitySet.ParentEntity;
			}
		}

		/// <summary>
		/// This method is provided so a standard SystemInfo
		/// can be stored during parent + child persistance operations.
		/// </summary>
		public virtual void UpdateSystemInfo()
		{
			// The base refuses when child sets are loaded, so parents with children must override
			// this.
			if ( HasChildSets )
				throw new ApplicationException( "In order for persistance to work in the parent-child entity sets the parent entity has to be a subclass of EntityMonitored or override the UpdateSystemInfo method." );
		}

		private bool HasChildSets
		{
			get
			{
				// Only child sets loaded into the cache count.
				return ! ( _childEntitySets == null || _childEntitySets.Count <= 0 );
			}
		}

		public EntitySetList ChildEntitySets
		{
			get
			{
				if ( _childEntitySetsTypeSafe == null )
				{
					// Creating the dictionary here means the wrapper and LazyLoadChildSet share
					// one instance.
					if ( _childEntitySets == null )
						_childEntitySets = new ListDictionary();

					_childEntitySetsTypeSafe = new EntitySetList( _childEntitySets );
				}

				return _childEntitySetsTypeSafe;
			}
		}

		/// <summary>
		/// This method will fetch a new set of entities from a data store
		/// and store it in this class's local cache (_childEntitySets),
		/// which will also sometimes referred to as the current entity's childEntitySets cache.
		/// </summary>
		protected EntitySet LazyLoadChildSet( string aChildSetName, Type aChildEntitySetManagerType )
		{
			// if not in a local cache fetch it
			if ( _childEntitySets == null )
				_childEntitySets = new ListDictionary();

			// Lazy load child set only once

			if ( _childEntitySets[ aChildSetName ] == null )
			{
				// get all child entities for parent
				EntityManager entityManager = (EntityManager) Utils.CreateInstance( aChildEntitySetManagerType,
					new object[] { EntityManager.EntitySession } );
				// The child manager is built on this entity's session, so the child set comes from
				// the same data store.
				EntitySet childSet = entityManager.GetAllForParent( this );

				// store new childSet in cache
				_childEntitySets[ aChildSetName ] = childSet;
			}

			// return either newly fetch childSet or one from cache
			return (EntitySet) _childEntitySets[ aChildSetName ];
		}

		internal void ResetChildSetsCache()
		{
			if ( _childEntitySets != null )
			{
				_childSetsPropertyCache = null;
				// The dictionary is cleared rather than replaced, so the EntitySetList wrapper
				// keeps pointing at it. The property cache is dropped so the getters run again on
				// next use.
				_childEntitySets.Clear();
			}
		}

		public void FlushChildSetCache( string aChildSetName )
		{
			// A name never loaded is a no-op; after removal the next LazyLoadChildSet fetches the
			// set again.
			if ( ! ( _childEntitySets == null || _childEntitySets[ aChildSetName ] == null ) )
				_childEntitySets.Remove( aChildSetName );
		}

		private EntitySet[] ChildSetsProperties
		{
			get
			{
				if ( _childSetsPropertyCache == null )
					CreateChildSetsPropertyCache();

				return _childSetsPropertyCache;
			}
		}

		private void CreateChildSetPropertyInfos()
		{
			BindingFlags flags = ( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic );
			PropertyInfo[] tempPropertyInfos = GetType().GetProperties( flags );
			ArrayList childSetPropertyInfoTemp = new ArrayList();
			ArrayList childSetCustomAttributeTemp = new ArrayList();
			ChildSetAttribute[] customAttributeArray;

			foreach ( PropertyInfo propertyInfo in tempPropertyInfos )
			{
				// Only properties with exactly one ChildSetAttribute, inherited ones included,
				// count as child sets. Properties and attributes are kept in parallel arrays in
				// the same order.
				customAttributeArray = (ChildSetAttribute[]) propertyInfo.GetCustomAttributes( typeof(ChildSetAttribute), true );

				if ( customAttributeArray.Length == 1 )
				{
					childSetPropertyInfoTemp.Add( propertyInfo );
					childSetCustomAttributeTemp.Add( customAttributeArray[ 0 ] );
				}
			}

			_childSetPropertyInfos = (PropertyInfo[]) childSetPropertyInfoTemp.ToArray( typeof(PropertyInfo) );
			_childSetsCustomAttribute = (ChildSetAttribute[]) childSetCustomAttributeTemp.ToArray( typeof(ChildSetAttribute) );
		}

		private void CreateChildSetsPropertyCache()
		{
			ArrayList childSetPropertyTemp = new ArrayList();

			if ( _childSetPropertyInfos == null )
				CreateChildSetPropertyInfos();

			foreach ( PropertyInfo childSetProperty in _childSetPropertyInfos )
			{
				// Use low-level interface to make invoking of the getter
				// a little bit easier and also faster.
				childSetPropertyTemp.Add( (EntitySet) childSetProperty.GetGetMethod( true ).Invoke( this, null ) );
			}

			_childSetsPropertyCache = (EntitySet[]) childSetPropertyTemp.ToArray( typeof(EntitySet) );
		}

		private bool IsChildSetsChanged
		{
			get
			{
				if ( ! ( _childEntitySets == null ) )
					foreach ( DictionaryEntry entry in _childEntitySets )
					{
						if ( ((EntitySet) entry.Value).IsChanged )
							return true;
					}

				return false;
			}
		}

		private void ManageParentRemovalForChildSets()
		{
			// ChildSetsProperties in the loop condition is read first and fills
			// _childSetsCustomAttribute on first use; both arrays share the same index for each
			// property.
			for ( int i = 0; i < ChildSetsProperties.Length; i ++ )
			{
				switch ( _childSetsCustomAttribute[ i ].OnPersistDeletedParent )
				{
					case PersistDeletedParentEnum.SkipChildren:
						break;

					case PersistDeletedParentEnum.BreakRelationship:
						// Set properties to DbNull
						ChildSetsProperties[ i ].ResetEntitySetForeignKeys();
						ChildSetsProperties[ i ].PersistChanges( false );
						break;

					case PersistDeletedParentEnum.DeleteChildren:

						// mark all entities in each entity set for removal
						ChildSetsProperties[ i ].DeleteAllEntities();

						ChildSetsProperties[ i ].PersistChanges( false );

						break;

					default:
						throw new ApplicationException( "Enum is not supported." );
				}
			}
		}

		private void UpdateForeignKeyForChildSets()
		{
			for ( int i = 0; i < ChildSetsProperties.Length; i ++ )
			{
				switch ( _childSetsCustomAttribute[ i ].OnPersistModifiedParent )
				{
					case PersistModifiedParentEnum.SkipChildren:
						break;

					case PersistModifiedParentEnum.UpdateAllChildForeignKeys:
					case PersistModifiedParentEnum.UpdateChildForeignKeysForParentOnly:

						ChildSetsProperties[ i ].UpdateEntitySetForeignKeys(
							_childSetsCustomAttribute[ i ].OnPersistModifiedParent );

						ChildSetsProperties[ i ].PersistChanges( false );

						break;

					default:
						throw new ApplicationException( "Enum is not supported." );
				}
			}
		}

		private bool IsParentEntityKeyFieldsChanged
		{
			get
			{
				string parentEntityPrimaryKeyFieldName;

				for ( int i = 0; i < EntityService.ForeignKeyFieldNames.Length; i ++ )
				{
					// Indexes the parent's key names by the child's foreign-key count, so both
					// arrays must have the same length.
					parentEntityPrimaryKeyFieldName = EntityService.ParentEntityKeyFieldNames[ i ];
					if ( !ParentEntity[ parentEntityPrimaryKeyFieldName ].Equals(
						ParentEntity[ parentEntityPrimaryKeyFieldName, DataRowVersion.Original ] ) )
						return true;
				}

				return false;
			}
		}

		private void CheckIfParentChildKeyFieldsSetupValid()
		{
			if ( !( EntityService.ForeignKeyFieldNames.Length == EntityService.ParentEntityKeyFieldNames.Length ) )
				throw new ApplicationException( "Number of elements in ForeignKeyFieldNames and ParentEntityKeyFieldNames arrays must be identical." );
		}

		protected internal virtual void UpdateEntityForeignKeys( PersistModifiedParentEnum aPersistModifiedParentAction )
		{
			if ( ParentEntity == null || aPersistModifiedParentAction == PersistModifiedParentEnum.SkipChildren )
				return;

			CheckIfParentChildKeyFieldsSetupValid();

			// Only apply it once

			if ( State == DataRowState.Added || State == DataRowState.Modified || IsParentEntityKeyFieldsChanged )
			{
				for ( int i = 0; i < EntityService.ForeignKeyFieldNames.Length; i ++ )
				{
					switch ( aPersistModifiedParentAction )
					{
						case PersistModifiedParentEnum.SkipChildren:
							break;

						case PersistModifiedParentEnum.UpdateAllChildForeignKeys:
							// Every child gets the parent's current key, whatever it held before.
							this[ EntityService.ForeignKeyFieldNames[ i ] ] =
								ParentEntity[ EntityService.ParentEntityKeyFieldNames[ i ] ];
							break;

						case PersistModifiedParentEnum.UpdateChildForeignKeysForParentOnly:
							// Only a key that still matches the parent's original key is
							// rewritten. Example: parent key 5 changes to 8; a child holding 5
							// becomes 8, while a child holding 7 or null keeps its value.
							if ( !IsNull( EntityService.ForeignKeyFieldNames[ i ] ) &&
								this[ EntityService.ForeignKeyFieldNames[ i ] ].Equals(
								ParentEntity[ EntityService.ParentEntityKeyFieldNames[ i ], DataRowVersion.Original ] ) )
								this[ EntityService.ForeignKeyFieldNames[ i ] ] =
									ParentEntity[ EntityService.ParentEntityKeyFieldNames[ i ] ];
							break;

						default:
							throw new ApplicationException( "Enum is not supported." );
					}
				}
			}
		}

		protected internal virtual void ResetEntityForeignKeys()
		{
			// Deleted and detached rows are skipped.
			if ( State == DataRowState.Added || State == DataRowState.Modified || State == DataRowState.Unchanged )
			{
				CheckIfParentChildKeyFieldsSetupValid();

				// Only apply it once

				for ( int i = 0; i < EntityService.ForeignKeyFieldNames.Length; i ++ )
				{
					// Clears only keys that point at this parent's original key. Example: parent
					// key 5; a child holding 5 gets DBNull, a child holding 7 is left alone.
					if ( !IsNull( EntityService.ForeignKeyFieldNames[ i ] ) &&
						this[ EntityService.ForeignKeyFieldNames[ i ] ].Equals(
						ParentEntity[ EntityService.ParentEntityKeyFieldNames[ i ], DataRowVersion.Original ] ) )
						this[ EntityService.ForeignKeyFieldNames[ i ] ] = DBNull.Value;
				}
			}
		}

		#endregion

		#region Constructors =================================================

		protected Entity( EntitySet aEntitySet, DataRow aDataRow )
		{
			_entitySet = aEntitySet;
			_sourceDataRow = aDataRow;
			_columnCount = _sourceDataRow.Table.Columns.Count;
		}

		#endregion

		#region Field Accessors ==============================================

		/// <summary>
		/// Properly handles getting column values/nulls whether data row has been deleted or not (modified/added)
		/// </summary>
		private DataRowVersion RowStateAdjusted
		{
			get
			{
				// A deleted row has no Current version and reading it throws, so its Original
				// values are read instead.
				return ( _sourceDataRow.RowState == DataRowState.Deleted ) ?
					DataRowVersion.Original : DataRowVersion.Current;
			}
		}

		private bool IsColumnValueChanged( DataColumn aDataColumn )
		{
			// An added row has no Original version, so every column counts as changed.
			if ( State == DataRowState.Added )
				return true;
			else
				return ! _sourceDataRow[ aDataColumn, RowStateAdjusted ].Equals( 
					_sourceDataRow[ aDataColumn, DataRowVersion.Original ] );
				// no change necessary anytime for the row state, because column value is different only when old value exists
		}

		/// <summary>
		/// Provides access to current values held in field rows.
		/// </summary>
		public object this[ int aColumnIndex ]
		{
			get
			{
				return _sourceDataRow[ GetColumnByIndex( aColumnIndex ), RowStateAdjusted ];
			}
			set
			{
				_sourceDataRow[ GetColumnByIndex( aColumnIndex ) ] = value;
			}
		}

		/// <summary>
		/// Provides access to current values held in field rows.
		/// </summary>
		public object this[ string aColumnName ]
		{
			get
			{
				return _sourceDataRow[ GetColumnByName( aColumnName ), RowStateAdjusted ];
			}
			set
			{
				_sourceDataRow[ GetColumnByName( aColumnName ) ] = value;
			}
		}

		/// <summary>
		/// Provides access to original as well as proposed 
		/// and current values held in field rows.
		/// </summary>
		public object this[ int aColumnIndex, DataRowVersion aDataRowVersion ]
		{
			get
			{
				return _sourceDataRow[ GetColumnByIndex( aColumnIndex ), aDataRowVersion ];
			}
		}

		/// <summary>
		/// Provides access to original as well as proposed 
		/// and current values held in field rows.
		/// </summary>
		public object this[ string aColumnName, DataRowVersion aDataRowVersion ]
		{
			get
			{
				return _sourceDataRow[ GetColumnByName( aColumnName ), aDataRowVersion ];
			}
		}

		/// <summary>
		/// Gets a value indicating whether the column contains a null value.
		/// </summary>
		public bool IsNull( int aColumnIndex )
		{
			return _sourceDataRow.IsNull( GetColumnByIndex( aColumnIndex ), RowStateAdjusted );
		}

		/// <summary>
		/// Gets a value indicating whether the column contains a null value.
		/// </summary>
		public bool IsNull( int aColumnIndex, DataRowVersion aDataRowVersion )
		{
			return _sourceDataRow.IsNull( GetColumnByIndex( aColumnIndex ), aDataRowVersion );
		}

		/// <summary>
		/// Gets a value indicating whether the column contains a null value.
		/// </summary>
		public bool IsNull( string aColumnName )
		{
			return _sourceDataRow.IsNull( GetColumnByName( aColumnName ), RowStateAdjusted );
		}

		/// <summary>
		/// Gets a value indicating whether the column contains a null value.
		/// </summary>
		public bool IsNull( string aColumnName, DataRowVersion aDataRowVersion )
		{
			return _sourceDataRow.IsNull( GetColumnByName( aColumnName ), aDataRowVersion );
		}

		/// <summary>
		/// Gets a value indicating whether the column contains a DbNull value.
		/// </summary>
		public static bool IsNullOrDbNull( object aValue )
		{
			return Utils.IsNullOrDbNull( aValue );
		}
		
		/// <summary>
		/// Returns true if the column value has changed.
		/// </summary>
		public bool IsColumnValueChanged( int aColumnIndex )
		{
			DataColumn dataColumn = GetColumnByIndex( aColumnIndex );
			return IsColumnValueChanged( dataColumn );
		}

		/// <summary>
		/// Returns true if the column value has changed.
		/// </summary>
		public bool IsColumnValueChanged( string aColumnName )
		{
			DataColumn dataColumn = GetColumnByName( aColumnName );
			return IsColumnValueChanged( dataColumn );
		}

		/// <summary>
		/// Returns the DataColumn instance defined by index 
		/// from the underlying DataRow.
		/// </summary>
		public DataColumn GetColumnByIndex( int aColumnIndex )
		{
			// _columnCount is fixed at construction. Example: with 4 columns the valid range is 0
			// to 3, and a column added to the table later is out of range here.
			if ( !(  aColumnIndex >= 0 && 
				aColumnIndex < _columnCount ) )
				throw new ApplicationException( string.Format(
					"Table column index is out of range. Valid range is from 0 to {0}",
					_columnCount - 1 ) );

			return _sourceDataRow.Table.Columns[ aColumnIndex ];
		}

		/// <summary>
		/// Returns the DataColumn instance defined by name
		/// from the underlying DataRow.
		/// </summary>
		public DataColumn GetColumnByName( string aColumnName )
		{
			// The column collection returns null for an unknown name; this turns it into an
			// exception naming the table.
			DataColumn column = _sourceDataRow.Table.Columns[ aColumnName ];

			if ( column == null )
				throw new ApplicationException( string.Format( 
					"Column [{0}] does not exist in table [{1}]", 
					aColumnName, _sourceDataRow.Table.TableName ) );

			return column;
		}

		/// <summary>
		/// Returns the Type of the specified column.
		/// </summary>
		public Type GetColumnDataType( int aColumnIndex )
		{
			return GetColumnByIndex( aColumnIndex ).DataType;
		}

		/// <summary>
		/// Returns the Type of the specified column.
		/// </summary>
		public Type GetColumnDataType( string aColumnName )
		{
			return GetColumnByName( aColumnName ).DataType;
		}

		#endregion

		#region Identity Comparison ==========================================

		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}
	  
		public static bool operator ==(Entity x, Entity y)
		{
			// Casting to object compares references, so the overloaded operator is not called
			// again.
			if ( (object) x == null && (object) y == null )
				return true;

			if ( (object) x == null || (object) y == null )
				return false;

			return x.Equals( y );
		}

		public static bool operator !=(Entity x, Entity y)
		{
			return ! ( x == y );
		}

		public override bool Equals( object aCompareToObject )
		{
			DataRow compareToDataRow;

			if ( aCompareToObject == null )
				return false;

			else if ( aCompareToObject is DataRow )
				compareToDataRow = (DataRow) aCompareToObject;

			else if ( aCompareToObject is Entity )
				compareToDataRow = ((Entity) aCompareToObject).SourceDataRow;

			else
				throw new ArgumentException( "Only DataRow and Entity are valid parameter types.", "aCompareToObject" );

			// Rows compare by value over the columns both tables share by name. Columns absent
			// from the other table are ignored, and a type mismatch on a shared column means not
			// equal.
			DataColumn column, compareToColumn;
			for ( int i = 0; i < ColumnCount; i ++ )
			{
				column = EntitySet.DataTable.Columns[ i ];

				if ( ( compareToColumn = compareToDataRow.Table.Columns[ column.ColumnName ] ) != null )
				{
					if ( ! IsColumnValuesEqual( column, compareToColumn, this._sourceDataRow, compareToDataRow ) )
						return false;
				}
			}

			return true;
		}

		#endregion

		#region Properties ===================================================

		public EntitySet EntitySet
		{
			get
			{
				return _entitySet;
			}
		}

		public EntityManager EntityManager
		{
			get
			{
				return _entitySet.EntityManager;
			}
		}

		public EntitySession EntitySession
		{
			get
			{
				return _entitySet.EntitySession;
			}
		}

		public EntityService EntityService
		{
			get
			{
				return _entitySet.EntityService;
			}
		}

		public DataRow SourceDataRow
		{
			get
			{
				return _sourceDataRow;
			}
		}

		#endregion

		#region Add, Delete and CopyFrom Methods ============================

		public void Delete()
		{
			_entitySet.DeleteEntity( this );
		}

		public void CancelChanges()
		{
			_entitySet.CancelEntityChanges( this );
		}

		public void CopyFrom( Entity aSourceEntity )
		{
			// The source must be this entity's type or derive from it. Copying a base-typed entity
			// into a derived one throws.
			if ( GetType().IsAssignableFrom( aSourceEntity.GetType() ) )
			{
				_entitySet.OnEntityCopying( aSourceEntity, this );
				DoCopyFrom( aSourceEntity );
				_entitySet.OnEntityCopied( aSourceEntity, this );
			}

			else
				throw new ApplicationException( "Can't copy entities of different type." );
		}

		protected internal virtual void DoCopyFrom( Entity aSourceEntity )
		{
			Utils.CopyDataRowContent( aSourceEntity.SourceDataRow, SourceDataRow );
		}

		public Entity Copy( bool aIsNewEntitySet )
		{
			Entity entity;

			if ( aIsNewEntitySet )
			{
				EntitySet destinationEntitySet =
					EntityManager.EntityService.CreateEntitySet();
				// Clone copies the schema without rows, so the new set starts with an empty copy
				// of this entity's table.
				destinationEntitySet.Initialize( EntityManager, EntitySet.DataSet.Clone().Tables[ EntitySet.DataSet.Tables.IndexOf( EntitySet.DataTable ) ] );
				entity = destinationEntitySet.AddNew();
			}

			else
				entity = EntitySet.AddNew();

			entity.CopyFrom( this );

			return entity;
		}

		/// <summary>
		/// Returns a new instance of Entity with data from data store based on primary key.
		/// If row does not exist in a data store, null will be returned.
		/// </summary>
		public virtual Entity RefreshById()
		{
			return null;
		}

		#endregion

		public virtual string SystemInfo
		{
			get
			{
				return string.Empty;
			}
		}

		public int ColumnCount
		{
			get
			{
				return _columnCount;
			}
		}

		/// <summary>
		/// This method returns the state of the row.
		/// DataRowState can be one of the: Added, Deleted, Detached, Modified, Unchanged
		/// </summary>
		public DataRowState State
		{
			get
			{
				return _sourceDataRow.RowState;
			}
		}

		/// <summary>
		/// Sets the row in either the Added or Deleted state.
		/// </summary>
		internal void SetState( DataRowState aState )
		{
			BindingFlags bindingFlags = ( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | 
				BindingFlags.GetField | BindingFlags.ExactBinding );

			// The state is forced by writing -1 into DataRow's private record fields, found by
			// name: the original slot for Added, the new slot for Deleted.
			FieldInfo originalRecordField = _sourceDataRow.GetType().GetField( "oldRecord", bindingFlags );
			FieldInfo newRecordField = _sourceDataRow.GetType().GetField( "newRecord", bindingFlags );

			switch ( aState )
			{
				case DataRowState.Added:
					originalRecordField.SetValue( _sourceDataRow, -1 );
					break;

				case DataRowState.Deleted:
					newRecordField.SetValue( _sourceDataRow, -1 );
					break;

				default:
					throw new ApplicationException( "Only setting row state to Added or Deleted is currently supported." );
			}
		}

		public virtual string TypeDescription
		{
			get
			{
				string className = GetType().ToString();
				// Drops the namespace. Example: "A.B.FilmEntity" becomes "FilmEntity" before
				// conversion.
				int dotIndex = className.LastIndexOf( "." );
				
				if ( dotIndex >= 0 )
					className = className.Substring( dotIndex + 1 );
				
				// convert camel case entity name to human readable format
				return Utils.ConvertToHumanReadable( className );
			}
		}

		#region Handle changes to actual row values ==========================

		protected virtual void DoPersistingChanges( RowUpdatingEventArgs aEventArgs )
		{
		}

		protected virtual void DoPersistedChanges( RowUpdatedEventArgs aEventArgs )
		{
		}

		internal void PersistingChanges( RowUpdatingEventArgs aEventArgs )
		{
			// A transaction is opened, if this entity may own one, before the command is enlisted,
			// so the row write and later child writes commit or roll back together.
			BeginTransaction();

			if( ((DatabaseSession) EntitySession).Transaction != null )
				aEventArgs.Command.Transaction = ((DatabaseSession) EntitySession).Transaction;

			try
			{
				DoPersistingChanges( aEventArgs );
			}
			catch ( Exception ex )
			{
				Errors.Add( new BusinessObjectError( this, ex, ErrorTypeEnum.Internal ) );
			}

			// this should occur here so it wouldn't overwrite an exception which occurred in DoPersistingChanges
			// (prevent the parent-child relationship to break under error conditions)
			if ( !HasErrors && State == DataRowState.Deleted )
			{
				// Runs before the adapter executes the parent's delete, so child rows are
				// detached, deleted or skipped first, following each child set's attribute.
				ManageParentRemovalForChildSets();
			}

			// ErrorsOccurred makes the adapter treat this row's update as failed instead of
			// running it as if nothing went wrong.
			if ( HasErrors )
				aEventArgs.Status = UpdateStatus.ErrorsOccurred;
		}

		internal void PersistedChanges( RowUpdatedEventArgs aEventArgs )
		{
			// A database error on the row command is recorded and the transaction this entity
			// opened, if any, is undone.
			if ( aEventArgs.Errors != null )
			{
				Errors.Add( new BusinessObjectError( this, aEventArgs.Errors, ErrorTypeEnum.Database ) );
				RollbackTransaction();
			}

			else if ( aEventArgs.Status == UpdateStatus.ErrorsOccurred )
			{
				RollbackTransaction();
			}

			else
			{
				// Child foreign keys are pushed only after the parent row was written, so children
				// get the key values it holds now; deleted parents already handled their children
				// in PersistingChanges.
				if ( aEventArgs.StatementType != StatementType.Delete )
					UpdateForeignKeyForChildSets();

				if ( HasErrors )
				{
					RollbackTransaction();
					aEventArgs.Status = UpdateStatus.ErrorsOccurred;
					// Setting Errors makes the adapter report this row as failed, with every
					// collected message as the text.
					aEventArgs.Errors = new Exception( GetErrorsMessage() );
				}

				else
				{
					try
					{
						// The hook runs before commit, so an exception here still rolls the whole
						// change back.
						DoPersistedChanges( aEventArgs );
					}

					catch ( Exception ex )
					{
						Errors.Add( new BusinessObjectError( this, ex, ErrorTypeEnum.Internal ) );
					}

					if ( HasErrors )
					{
						RollbackTransaction();
						aEventArgs.Status = UpdateStatus.ErrorsOccurred;
						aEventArgs.Errors = new Exception( GetErrorsMessage() );
					}

					else
						CommitTransaction();
				}
			}
		}

		public virtual bool IsChanged
		{
			get
			{
				// Also counts detached rows, and any changed child set already loaded.
				return _sourceDataRow.RowState != DataRowState.Unchanged || IsChildSetsChanged;
			}
		}

		private bool IsColumnValuesEqual( 
			DataColumn aColumn1, DataColumn aColumn2,
			DataRow aRow1, DataRow aRow2 )
		{
			if( aColumn1.DataType != aColumn2.DataType )
				return false;

			else if ( aColumn1.DataType == typeof( DateTime ) )
			{
				// The first value is converted to SqlDateTime, which rounds to 1/300 of a second,
				// before comparing. Values outside SqlDateTime's range make the cast throw. A
				// DBNull on either side falls back to plain Equals.
				if ( aRow1[ aColumn1 ] != DBNull.Value && aRow2[ aColumn2 ] != DBNull.Value )
					return Utils.IsEqualUsingSqlDateTimes(
						(System.Data.SqlTypes.SqlDateTime) (DateTime) aRow1[ aColumn1 ],
						(DateTime) aRow2[ aColumn2 ] );
				else
					return aRow1[ aColumn1 ].Equals( aRow2[ aColumn2 ] );
			}

			else
				return aRow1[ aColumn1 ].Equals( aRow2[ aColumn2 ] );
		}

		#endregion

		#region Error Access Methods =========================================

		public string GetErrors()
		{
			StringBuilder errorMessages = new StringBuilder();

			if ( _errors != null )
			{
				foreach ( BusinessObjectError error in Errors )
				{
					errorMessages.AppendLine( error.ToString() );
				}
			}

			// A blank-line gap separates own errors from child-set errors only when own errors
			// exist.
			if ( errorMessages.Length > 0 )
				errorMessages.Append( Environment.NewLine + Environment.NewLine );

			if ( _childEntitySets != null )
			{
				foreach ( DictionaryEntry entry in _childEntitySets )
				{
					errorMessages.Append( ((EntitySet) entry.Value).GetErrors() );
				}
			}

			return errorMessages.ToString();
		}

		/// <summary>
		/// Messages only, no separator; used as the exception text when persisting fails.
		/// </summary>
		public string GetErrorsMessage()
		{
			StringBuilder errorMessages = new StringBuilder();

			if ( _errors != null )
			{
				foreach ( BusinessObjectError error in Errors )
				{
					errorMessages.AppendLine( error.Message );
				}
			}

			if ( _childEntitySets != null )
			{
				foreach ( DictionaryEntry entry in _childEntitySets )
				{
					errorMessages.Append( ((EntitySet) entry.Value).GetErrorsMessage() );
				}
			}

			return errorMessages.ToString();
		}

		#endregion
	}
}
