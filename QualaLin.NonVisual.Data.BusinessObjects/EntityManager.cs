/*
 * Gives each concrete manager one shared entry point for loading, creating and deleting entities
 * by forwarding every public call to an EntityService bound to this manager. The service is not
 * built in the constructor: it is created on the first read of EntityService and kept afterwards.
 * A descendant chooses the service either by overriding EntityServiceType, whose type is then
 * instantiated with the manager as its constructor argument, or by overriding
 * DoCreateEntityService. If it overrides neither, the first call that needs the service throws.
 */
using System;
using System.Data;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	///<summary>
	///An EntityManager is responsible for taking care of Entities (i.e. Objects in an OO programming seance).
	///</summary>
	public abstract class EntityManager
	{
		#region Class attributes

		/// <summary>
		/// Set once by the constructor and never reassigned; EntityServiceSql casts it to
		/// DatabaseSession, so SQL-backed managers must be given that session type.
		/// </summary>
		private EntitySession _entitySession;
		/// <summary>
		/// Null until the first read of EntityService, then holds that service for the lifetime of
		/// this manager.
		/// </summary>
		private EntityService _entityService;

		#endregion Class attributes

		public EntitySet GetAllForParent(Entity aParentEntity)
		{
			return this.EntityService.GetAllForParent(aParentEntity);
		}

		#region Class constructors

		public EntityManager(EntitySession aEntitySession)
		{
			_entitySession = aEntitySession;
		}

		#endregion Class constructors

		#region Class get/set properties

		public EntitySession EntitySession
		{
			get 
			{
				return _entitySession;
			}
		}

		/// <summary>
		/// The base getter only throws, so it runs only when a descendant overrides neither this
		/// property nor DoCreateEntityService.
		/// </summary>
		protected virtual System.Type EntityServiceType
		{
			get
			{
				throw new ApplicationException("EntityServiceType property or DoCreateEntityService() must be overridden in the descendant class.");
			}
		}

		/// <summary>
		/// The chosen type is created with this manager as its only constructor argument, so it
		/// needs a constructor that accepts the manager, as EntityServiceSql(EntityManager) does.
		/// </summary>
		protected virtual EntityService DoCreateEntityService()
		{
			return (EntityService)Utils.CreateInstance(this.EntityServiceType, new object[] { this });
		}

		protected internal EntityService EntityService
		{
			get 
			{
				// Because creation waits until first use, a descendant's constructor has already
				// finished before its DoCreateEntityService override runs.
				if (_entityService == null)
					return _entityService = this.DoCreateEntityService();
				else
					return _entityService;
			}
		}

		#endregion Class get/set properties

		#region Persistence Methods

		internal void PersistChanges(EntitySet aEntitySet)
		{
			this.EntityService.PersistChanges(aEntitySet);
		}

		#endregion Persistence Methods

		#region Public Methods

		/// <summary>
		/// Creates an empty typed enumerable collection of entities conforming to the repositories model but without any contents.
		/// </summary>
		/// <returns>A database-managed engine enumerable collection of empty (but fully populated) entities</returns>
		public EntitySet BlankEntitySet
		{
			get 
			{
				return this.EntityService.GetBlank();
			}
		}
		
		/// <summary>
		/// Creates a single new empty auto-populated entity for the associated EntitySet (DataTable).
		/// </summary>
		/// <returns>A database-managed engine empty populated entity for the specific entity</returns>
		public Entity BlankEntity
		{
			get 
			{
				// Each read asks the service for a fresh blank set and adds one row to it, so two
				// reads give entities in two separate sets.
				return this.BlankEntitySet.AddNew();
			}
		}

		public EntitySet GetAll()
		{
			return this.EntityService.GetAll();
		}

		public EntitySet GetAll(string[] aOrderByFieldList)
		{
			return this.EntityService.GetAll(aOrderByFieldList);
		}

		public EntitySet GetAllByKeys(string[] aColumnNameList, object[] aColumnValueList)
		{
			return this.EntityService.GetAllByKeys(aColumnNameList, aColumnValueList);
		}

		public EntitySet GetAllByKeys(string[] aColumnNameList, object[] aColumnValueList, string[] aOrderByFieldList)
		{
			return this.EntityService.GetAllByKeys(aColumnNameList, aColumnValueList, aOrderByFieldList);
		}

		public EntitySet GetAllActive()
		{
			return this.EntityService.GetAllActive();
		}
		
		public EntitySet GetAllActive(string[] aOrderByFieldList)
		{

			return this.EntityService.GetAllActive(aOrderByFieldList);
		}

		public EntitySet GetAllWithActiveFlag()
		{
			return this.EntityService.GetAllWithActiveFlag();
		}

		public EntitySet GetAllWithActiveFlag(string[] aOrderByFieldList)
		{
			return this.EntityService.GetAllWithActiveFlag(aOrderByFieldList);
		}

		public virtual Entity GetById(int aId)
		{
			return this.EntityService.GetById(aId);
		}

		public Entity GetByName(object aColumnValue)
		{
			return this.EntityService.GetByName(aColumnValue);
		}

		public Entity GetByKey(string aColumnName, object aColumnValue)
		{
			return this.EntityService.GetByKey(aColumnName, aColumnValue);
		}

		public Entity GetByKeys(string[] aColumnNameList, object[] aColumnValueList)
		{
			return this.EntityService.GetByKeys(aColumnNameList, aColumnValueList);
		}

		/// <summary>
		/// Returns whatever the service returns; EntityServiceSql runs the delete and returns null.
		/// </summary>
		public EntitySet DeleteByKeys(string[] aColumnNameList, object[] aColumnValueList)
		{
			return this.EntityService.DeleteByKeys(aColumnNameList, aColumnValueList);
		}

		/// <summary>
		/// Same as DeleteByKeys: the SQL service returns null rather than the deleted rows.
		/// </summary>
		public EntitySet DeleteAll()
		{
			return this.EntityService.DeleteAll();
		}
		
		public void TruncateTable()
		{
			this.EntityService.TruncateTable();
		}

		#endregion Public Methods		
	}
}
