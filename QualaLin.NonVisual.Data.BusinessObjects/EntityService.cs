using System;
using System.Data;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects {
    /// <summary>
    /// Base for services that build entity sets from tables, views, rows or entities and load child
    /// sets for a parent; data access members throw or return null unless overridden.
    /// </summary>
    public abstract class EntityService {
        private EntityManager _entityManager;

        /// <summary>
        /// Creates an EntitySet that is populated from all of the rows in the 
        /// DataTable supplied.
        /// </summary>
        /// <param name="aDataTable">The DataTable that contains one or
        /// more rows that will be represented in the EntitySet.</param>
        /// <returns>The newly populated EntitySet.</returns>
        public EntitySet CreateEntitySetFrom(DataTable aDataTable) {
            // Takes every row, whatever its state, and passes the table on so the schema is still
            // known when there are no rows.
            DataRow[] rows = new DataRow[aDataTable.Rows.Count];
            aDataTable.Rows.CopyTo(rows, 0);
            return CreateEntitySetFrom(rows, aDataTable);
        }

        /// <summary>
        /// Creates a new EntitySet that contains all of the rows in the DataView
        /// supplied.
        /// </summary>
        /// <param name="aDataView">The DataView whose rows will
        /// be represented the new EntitySet</param>
        /// <returns>The newly populated EntitySet with all of the rows from the
        /// DataView supplied.</returns>
        public EntitySet CreateEntitySetFrom(DataView aDataView) {
            DataRow[] data = new DataRow[aDataView.Count];
            int index = 0;

            foreach(DataRowView row in aDataView) {
                data[ index++] = row.Row;
            }

            // Only rows visible through the view's filter and row state are copied, in the view's
            // sort order.
            return CreateEntitySetFrom(data, aDataView.Table);
        }

        /// <summary>
        /// Creates a new EntitySet that contains the DataRows specified.
        /// </summary>
        /// <param name="aDataRows">The array of DataRows to add to the new
        /// EntitySet.</param>
        /// <returns>A newly created EntitySet.</returns>
        public EntitySet CreateEntitySetFrom(DataRow[] aDataRows) {
            // The table is taken from the first row, so an empty array has no schema and is
            // rejected.
            if (aDataRows == null || aDataRows.Length == 0)
                throw new ArgumentException("Array of Data Rows is null or has no rows.");

            // Assumes every row belongs to the same table as the first.
            return CreateEntitySetFrom(aDataRows, aDataRows[ 0].Table);
        }

        /// <summary>
        /// Creates a new EntitySet with a new underlying DataTable that contains the copies of the specified entities.
        /// </summary>
        /// <param name="aEntities">Entities representing rows to be added to the new EntitySet.</param>
        /// <returns>The newly created EntitySet.</returns>
        public EntitySet CreateEntitySetFrom(Entity[] aEntities) {
            DataRow[] rows = new DataRow[ aEntities.Length];
            int index = 0;
            foreach(Entity entity in aEntities) {
                // Copies each entity's source row; an empty array throws in the row overload.
                rows[ index++] = entity.SourceDataRow;
            }

            return CreateEntitySetFrom(rows);
        }

        /// <summary>
        /// Creates a new EntitySet that contains the DataRows specified.
        /// </summary>
        /// <param name="aDataRows">The array of DataRows to add to the new
        /// EntitySet.</param>
        /// <param name="aDataTable">The DataTable the DataRows reference.</param>
        /// <returns>A newly created EntitySet.</returns>
        public EntitySet CreateEntitySetFrom(DataRow[] aDataRows, DataTable aDataTable) {
            if (aDataTable == null || aDataTable.DataSet == null)
                throw new ArgumentException("Data Table is null or its DataSet container is null.");

            EntitySet entitySet = CreateEntitySet();
            // Clones the whole DataSet schema and uses the table at aDataTable's position; the
            // result holds no data and is detached from the source.
            DataTable table = aDataTable.DataSet.Clone().Tables[ aDataTable.DataSet.Tables.IndexOf(aDataTable)];
            entitySet.Initialize(this.EntityManager, table);

            // BeginLoadData suspends notifications, index upkeep and constraints during import;
            // EndLoadData re-checks them and can throw.
            table.BeginLoadData();
            try {
                foreach(DataRow row in aDataRows) {
                    table.ImportRow(row);
                }
            }
            finally {
                table.EndLoadData();
                // Accepting changes in finally marks all imported rows unchanged even if an import
                // failed, so the new set starts with no pending changes.
                table.AcceptChanges();
            }
            return entitySet;
        }

        /// <summary>
        /// Gets the FieldNames that are the foreign keys for the parent entities
        /// supplied.
        /// </summary>
        public virtual string[] ForeignKeyFieldNames {
            get { return null; }
        }

        /// <summary>
        /// Gets the FieldNames in the Parent EntitySet/DataTable that
        /// were used to join this table to its parent EntitySet/DataTable.
        /// </summary>
        public virtual string[] ParentEntityKeyFieldNames {
            get { return null; }
        }

        /// <summary>
        /// Gets all of the entities in this EntitySet with relation to a single parent
        /// </summary>
        /// <param name="aParentEntity">The parent entity to select from.</param>
        /// <returns>An EntitySet with all of the child entities of the parent.</returns>
        public EntitySet GetAllForParent(Entity aParentEntity) {
            EntitySet entitySet = DoGetAllForParent(aParentEntity);
            // The parent is stamped after the subclass builds the set, so overrides of
            // DoGetAllForParent need not set it.
            entitySet._parentEntity = aParentEntity;
            return entitySet;
        }

        /// <summary>
        /// Gets all of the entities in this EntitySet with relation to the parent entity
        /// </summary>
        /// <returns>An EntitySet with all of the child entities of the supplied parent entity.</returns>
        protected internal virtual EntitySet DoGetAllForParent(Entity aParentEntity) {
            // Both key arrays must be overridden; the null defaults make this line throw.
            if (ForeignKeyFieldNames.Length != ParentEntityKeyFieldNames.Length)
                throw new ApplicationException("Number of elements in ForeignKeyFieldNames and ParentEntityKeyFieldNames arrays must be identical.");

            object[] columnValues = new object[ForeignKeyFieldNames.Length];

            for(int i = 0; i < ParentEntityKeyFieldNames.Length; ++i) {
                // A null parent looks up children whose foreign keys equal 0.
                columnValues[ i] = (aParentEntity == null) ? 0 : aParentEntity[ ParentEntityKeyFieldNames[ i]];
            }

            return GetAllByKeys(ForeignKeyFieldNames, columnValues);
        }

        /// <summary>
        /// Creates an instance EntitySet type defined by override property EntitySetType.  The
        /// EntitySet created should be specific to table's schema and associated concrete
        /// entity type.
        /// </summary>
        /// <returns>The newly created EntitySet.</returns>
        protected internal EntitySet CreateEntitySet() {
            // A null EntitySetType, the default, fails here, so subclasses must override it; the
            // type itself must be a subclass, not EntitySet.
            if (!EntitySetType.IsSubclassOf(typeof(EntitySet)))
                throw new ApplicationException("Invalid entity set type: " + EntitySetType.Name + ". Type must descend from EntitySet type");
            return (EntitySet)Utils.CreateInstance(EntitySetType);
        }

        #region CTOR
        /// <summary>
        /// Initializes a new instance of the EntityService.
        /// </summary>
        /// <param name="aEntityManager">The instance of an EntityManager
        /// that this entity service will use.</param>
        public EntityService(EntityManager aEntityManager) {
            _entityManager = aEntityManager;
        }
        #endregion

        #region Properties
        public EntityManager EntityManager {
            get { return _entityManager; }
        }

        public EntitySession EntitySession {
            // Reads through the manager each time, so it throws if the service was built with a
            // null manager.
            get { return _entityManager.EntitySession; }
        }

        public virtual Type EntitySetType {
            get { return null; }
        }
        #endregion

        #region Methods
        public virtual EntitySet GetAll() { throw new ApplicationException("Method not implemented."); }

        public virtual EntitySet GetAll(string[] aOrderByFieldList) { throw new ApplicationException("Method not implemented."); } 

        public virtual EntitySet GetAllByKeys(string[] aColumnNameList, object[] aColumnValueList) { throw new ApplicationException("Method not implemented."); }

        public virtual EntitySet GetAllByKeys(string[] aColumnNameList, object[] aColumnValueList, string[] aOrderByFieldList) { throw new ApplicationException("Method not implemented."); }

        public virtual EntitySet GetBlank() { throw new ApplicationException("Method not implemented."); }

        /// <summary>
        /// The "active" and delete queries default to returning null, while the lookups above
        /// throw; callers must allow for both.
        /// </summary>
        public virtual EntitySet GetAllActive() { return null; }

        public virtual EntitySet GetAllActive(string[] aOrderByFieldList) { return null; }

        public virtual EntitySet GetAllWithActiveFlag() { return null; }

        public virtual EntitySet GetAllWithActiveFlag(string[] aOrderByFieldList) { return null; }

        public virtual Entity GetByName(object aColumnValue) { throw new ApplicationException("Method not implemented."); }

        public virtual Entity GetById(int aId) { throw new ApplicationException("Method not implemented."); }

        public virtual Entity GetByKey(string aColumnName, object aColumnValue) { throw new ApplicationException("Method not implemented."); }

        public virtual Entity GetByKeys(string[] aColumnNameList, object[] aColumnValueList) { throw new ApplicationException("Method not implemented."); }

        public virtual EntitySet DeleteByKeys(string [] aColumnNameList, object [] aColumnValueList) { return null; }

        public virtual EntitySet DeleteAll() { return null; }

        public virtual void TruncateTable() { }

        public virtual void PersistChanges(EntitySet aEntitySet) { }
        #endregion
    }
}
