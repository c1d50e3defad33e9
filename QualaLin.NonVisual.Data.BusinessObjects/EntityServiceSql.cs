/*
 * Implements entity loading, deleting and saving against a SQL database by building SQL text from
 * a table name, column names and values, and running it through the DbAccessBase object that the
 * manager's DatabaseSession hands out. Each service method has one overload that reads
 * ServiceTableName and one that takes an explicit table name, and every query ends up in
 * DoGetEntitySet, which wraps the first returned table in a new EntitySet. Key lookups share one
 * WHERE builder that turns each column/value pair into an equality or IS NULL test. Saving hands
 * the entity set's DataSet to DbAccessBase.Persist together with a callback that writes the
 * generated identity back into newly inserted rows.
 */
using System;
using System.Data;
using System.Globalization;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public class EntityServiceSql : EntityService
	{
		/// <summary>
		/// Column name used by GetById and reported as the parent key column by
		/// ParentEntityKeyFieldNames.
		/// </summary>
		public const string ID_FIELD_NAME = "Id";

		public EntityServiceSql(EntityManager aEntityManager) : base(aEntityManager)
		{
		}

		#region Service Properties

		public override string[] ParentEntityKeyFieldNames
		{
			get
			{
				return new string[] { ID_FIELD_NAME };
			}
		}

		/// <summary>
		/// Every overload that takes no table name reads this property, including GetBlank, the
		/// delete methods and the persistence SELECT, so a descendant has to override it for those
		/// overloads to reach its table.
		/// </summary>
		public virtual string ServiceTableName
		{
			get
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// A plain cast, so a manager built with a session that is not a DatabaseSession makes this
		/// getter throw InvalidCastException.
		/// </summary>
		public DatabaseSession EntitySession
		{
			get
			{
				return (DatabaseSession)this.EntityManager.EntitySession;
			}
		}

		#endregion Service Properties		

		#region DataProvider Methods


		/// <summary>
		/// Overloads without a timeout pass -1 through to DbAccessBase, which decides how that
		/// value is treated.
		/// </summary>
		public object ExecuteScalar(string aSqlStatement)
		{
			return this.DoExecuteScalar(aSqlStatement, -1);
		}

		public object ExecuteScalar(string aSqlStatement, int aCommandTimeoutSeconds)
		{
			return this.DoExecuteScalar(aSqlStatement, aCommandTimeoutSeconds);
		}

		/// <summary>
		/// Each Do* helper follows the same order: fetch the access object from the session,
		/// register every parameter on it, then execute; the parameters must be set before the
		/// execute call so that the command sees them. A null parameter array is skipped.
		/// </summary>
		object DoExecuteScalar(string aSqlStatement, int aCommandTimeoutSeconds, params DataParameter[] aParameters)
		{
			DbAccessBase lDbAccess = this.EntitySession.GetDbAccessObject(true);

			if (aParameters != null)
				foreach (DataParameter param in aParameters)
					lDbAccess.SetParameter(param);

			return lDbAccess.ExecuteScalar(CommandType.Text, aSqlStatement, aCommandTimeoutSeconds);
		}

		public int ExecuteNonQuery(string aSqlStatement)
		{
			return this.DoExecuteNonQuery(CommandType.Text, aSqlStatement, -1);
		}

		public int ExecuteNonQuery(CommandType aCommandType, string aCommandText, params DataParameter[] aParameters)
		{
			return this.DoExecuteNonQuery(aCommandType, aCommandText, -1, aParameters);
		}

		public int ExecuteNonQuery(CommandType aCommandType, string aCommandText, int aCommandTimeoutSeconds, params DataParameter[] aParameters)
		{
			return this.DoExecuteNonQuery(aCommandType, aCommandText, aCommandTimeoutSeconds, aParameters);
		}

		int DoExecuteNonQuery(CommandType aCommandType, string aCommandText, int aCommandTimeoutSeconds, params DataParameter[] aParameters)
		{
			DbAccessBase lDbAccess = this.EntitySession.GetDbAccessObject(true);

			if (aParameters != null)
				foreach (DataParameter param in aParameters)
					lDbAccess.SetParameter(param);

			return lDbAccess.ExecuteNonQuery(aCommandType, aCommandText, aCommandTimeoutSeconds);
		}

		public DataSet GetDataSet(CommandType aCommandType, string aCommandText)
		{
			return this.DoGetDataSet(aCommandType, aCommandText, -1, true);
		}

		public DataSet GetDataSet(CommandType aCommandType, string aCommandText, bool aIsUpdateable)
		{
			return this.DoGetDataSet(aCommandType, aCommandText, -1, aIsUpdateable);
		}

		public DataSet GetDataSet(CommandType aCommandType, string aCommandText, int aCommandTimeoutSeconds)
		{
			return this.DoGetDataSet(aCommandType, aCommandText, aCommandTimeoutSeconds, true);
		}

		public DataSet GetDataSet(CommandType aCommandType, string aCommandText, int aCommandTimeoutSeconds, bool aIsUpdateable, params DataParameter[] aParameters)
		{
			return this.DoGetDataSet(aCommandType, aCommandText, aCommandTimeoutSeconds, aIsUpdateable, aParameters);
		}

		/// <summary>
		/// Overloads that omit the updatable flag pass true, so the DataSet they return is
		/// requested as updatable.
		/// </summary>
		DataSet DoGetDataSet(CommandType aCommandType, string aCommandText, int aCommandTimeoutSeconds, bool aIsUpdateable, params DataParameter[] aParameters)
		{
			DbAccessBase lDbAccess = this.EntitySession.GetDbAccessObject(true);

			if (aParameters != null)
				foreach (DataParameter param in aParameters)
					lDbAccess.SetParameter(param);

			return lDbAccess.ExecuteDataSet(aCommandType, aCommandText, aCommandTimeoutSeconds, aIsUpdateable);
		}

		public EntitySet GetEntitySet(CommandType aCommandType, string aCommandText)
		{
			return this.DoGetEntitySet(aCommandType, aCommandText, this.ServiceTableName, -1, true);
		}

		public EntitySet GetEntitySet(CommandType aCommandType, string aCommandText, string aDataSetTableName)
		{
			return this.DoGetEntitySet(aCommandType, aCommandText, aDataSetTableName, -1, true);
		}

		public EntitySet GetEntitySet(CommandType aCommandType, string aCommandText, string aDataSetTableName, int aCommandTimeoutSeconds)
		{
			return this.DoGetEntitySet(aCommandType, aCommandText, aDataSetTableName, aCommandTimeoutSeconds, true);
		}

		public EntitySet GetEntitySet(CommandType aCommandType, string aCommandText, string aDataSetTableName, int aCommandTimeoutSeconds, bool aIsUpdateable, params DataParameter[] aParameters)
		{
			return this.DoGetEntitySet(aCommandType, aCommandText, aDataSetTableName, aCommandTimeoutSeconds, aIsUpdateable, aParameters);
		}

		/// <summary>
		/// Ends every query path: it loads a DataSet, names it after EntitySetType, and builds the
		/// entity set that callers receive.
		/// </summary>
		protected virtual EntitySet DoGetEntitySet(CommandType aCommandType, string aCommandText, string aDataSetTableName, int aCommandTimeoutSeconds, bool aIsUpdateable, params DataParameter[] aParameters)
		{
			DataSet lDataSet = this.DoGetDataSet(aCommandType, aCommandText, aCommandTimeoutSeconds, aIsUpdateable, aParameters);
			lDataSet.DataSetName = this.EntitySetType.Name;

			
			EntitySet lEntitySet = this.CreateEntitySet();

			// Only the first result table is wrapped; any further result sets are dropped. With no
			// table at all, the set is still initialized, with the manager but no data.
			if (lDataSet.Tables.Count > 0)
				lEntitySet.Initialize(this.EntityManager, lDataSet.Tables[0]);
			else
				lEntitySet.Initialize(this.EntityManager);

			return lEntitySet;
		}

		#endregion DataProvider Methods

		#region Service Methods

		public override EntitySet GetBlank()
		{
			// WHERE (1=0) matches no row, so the result carries the table's column schema with
			// zero rows, ready for AddNew.
			return this.GetEntitySet(CommandType.Text, String.Format("SELECT * FROM {0} WHERE (1=0)", this.ServiceTableName));
		}

		public override EntitySet GetAll()
		{
			return this.GetAll(this.ServiceTableName, null);
		}

		public override EntitySet GetAll(string[] aOrderByFieldList)
		{
			return this.GetAll(this.ServiceTableName, aOrderByFieldList);
		}

		public EntitySet GetAll(string aDatabaseTableName)
		{
			return this.GetAll(aDatabaseTableName, null);
		}

		/// <summary>
		/// The ORDER BY clause is added only for a non-empty list; for example, {"Name", "Id"} on
		/// table T gives "SELECT * FROM T ORDER BY Name, Id". The field names are inserted
		/// unquoted.
		/// </summary>
		public EntitySet GetAll(string aDatabaseTableName, string[] aOrderByFieldList)
		{
			string lQuery = "SELECT * FROM " + aDatabaseTableName;

			if (aOrderByFieldList != null && aOrderByFieldList.Length > 0)
			{
				lQuery += " ORDER BY ";
				// No comma follows the last element; each other element is followed by ", ".
				for (int i = 0; i < aOrderByFieldList.Length; i++)
					lQuery += aOrderByFieldList[i] + (i == aOrderByFieldList.Length-1 ? String.Empty : ", ");
			}

			return this.GetEntitySet(CommandType.Text, lQuery, aDatabaseTableName);
		}

		public override EntitySet GetAllByKeys(string[] aColumnNameList, object[] aColumnValueList)
		{
			return this.GetAllByKeys(this.ServiceTableName, aColumnNameList, aColumnValueList, null);
		}

		public override EntitySet GetAllByKeys(string[] aColumnNameList, object[] aColumnValueList, string[] aOrderByFieldList)
		{
			return this.GetAllByKeys(this.ServiceTableName, aColumnNameList, aColumnValueList, aOrderByFieldList);
		}

		public EntitySet GetAllByKeys(string aDatabaseTableName, string[] aColumnNameList, object[] aColumnValueList, string[] aOrderByFieldList)
		{
			// Names and values are paired by index, so unequal counts throw before any SQL is
			// built.
			if (aColumnNameList.Length != aColumnValueList.Length)
				throw new ApplicationException("You have to match the number of entries in the aColumnNameList and aColumnValueList arrays.");

			string lWhere = String.Empty;
			// Each pair becomes "column = quoted value" or "column IS NULL", and the pairs are
			// joined with AND, so every key must match.
			for (int i = 0; i < aColumnNameList.Length; i++)
				lWhere += String.Format("{0} {1} {2}", aColumnNameList[i], this.ConstructParameterValueClause(aColumnValueList[i]), i == aColumnNameList.Length - 1 ? String.Empty : " AND ");
			string lCommand = String.Format("SELECT * FROM {0} WHERE {1}", aDatabaseTableName, lWhere);

			if (aOrderByFieldList != null && aOrderByFieldList.Length > 0)
			{
				lCommand += " ORDER BY ";
				for (int i = 0; i < aOrderByFieldList.Length; i++)
					lCommand += aOrderByFieldList[i] + (i == aOrderByFieldList.Length-1 ? String.Empty : ", ");
			}

			EntitySet lReturn = this.GetEntitySet(CommandType.Text, lCommand, aDatabaseTableName);

			return lReturn;
		}

		public override Entity GetById(int aId)
		{
			return this.GetByKey(this.ServiceTableName, ID_FIELD_NAME, aId);
		}

		public Entity GetById(string aDatabaseTableName, int aId)
		{
			return this.GetByKey(aDatabaseTableName, ID_FIELD_NAME, aId);
		}

		public override Entity GetByName(object aColumnValue)
		{
			return this.GetByName(this.ServiceTableName, aColumnValue);
		}
		
		public Entity GetByName(string aDatabaseTableName, object aColumnValue)
		{
			return this.GetByKey(aDatabaseTableName, "Name", aColumnValue);
		}

		public override Entity GetByKey(string aColumnName, object aColumnValue)
		{
			return this.GetByKeys(this.ServiceTableName, new string[] {aColumnName}, new object[] {aColumnValue});
		}

		public Entity GetByKey(string aDatabaseTableName, string aColumnName, object aColumnValue)
		{
			return this.GetByKeys(aDatabaseTableName, new string[] {aColumnName}, new object[] {aColumnValue});
		}

		public override Entity GetByKeys(string[] aColumnNameList, object[] aColumnValueList)
		{
			return this.GetByKeys(this.ServiceTableName, aColumnNameList, aColumnValueList);
		}

		/// <summary>
		/// Uses the same WHERE building as GetAllByKeys, but expects at most one row.
		/// </summary>
		public Entity GetByKeys(string aDatabaseTableName, string[] aColumnNameList, object[] aColumnValueList)
		{
			if (aColumnNameList.Length != aColumnValueList.Length)
				throw new ApplicationException("You have to match the number of entries in the aColumnNameList and aColumnValueList arrays."); 

			string lWhere = String.Empty;
			for (int i = 0; i < aColumnNameList.Length; i++)
				lWhere += String.Format("{0} {1} {2}", aColumnNameList[i], this.ConstructParameterValueClause(aColumnValueList[i]), i == aColumnNameList.Length - 1 ? String.Empty : " AND ");
			string lCommand = String.Format("SELECT * FROM {0} WHERE {1}", aDatabaseTableName, lWhere);
			
			EntitySet lEntitySet = this.GetEntitySet(CommandType.Text, lCommand, aDatabaseTableName);

			// Exactly one row returns that entity, no rows returns null, and two or more rows
			// throw rather than choosing one.
			if (lEntitySet.Count == 1)
				return lEntitySet[0];
			else if (lEntitySet.Count > 1)
				throw new ApplicationException("Multiple entities found when at most one was expected (GetByKeys()).");

			return null;
		}

		/// <summary>
		/// Both null and DBNull become "IS NULL", because "= NULL" would match no row in SQL. Any
		/// other value is turned into text with ToString and quoted by
		/// Utils.SurroundWithSingleQuotesForSql, so every value is compared as a literal in the SQL
		/// text.
		/// </summary>
		private string ConstructParameterValueClause(object aColumnValue)
		{
			return String.Format("{0} {1}", (aColumnValue == null || aColumnValue == System.DBNull.Value) ? "IS NULL" : "=", (aColumnValue == null || aColumnValue == System.DBNull.Value) ? String.Empty : Utils.SurroundWithSingleQuotesForSql(aColumnValue.ToString()));
		}

		public override EntitySet GetAllActive()
		{
			return this.GetAllActive(this.ServiceTableName, DateTime.Now, null);
		}

		public override EntitySet GetAllActive(string[] aOrderByFieldList)
		{
			return this.GetAllActive(this.ServiceTableName, DateTime.Now, aOrderByFieldList);
		}

		/// <summary>
		/// A row is active when ActiveFrom is null or not after the date, and ActiveTo is null or
		/// not before it; both ends are inclusive, and a null bound leaves that side open.
		/// </summary>
		public EntitySet GetAllActive(string aDatabaseTableName, DateTime aCurrentDate, string[] aOrderByFieldList)
		{
			// The date is written with the invariant culture as eight digits (year, month, day),
			// so the time of day is dropped and the text does not depend on the machine's locale.
			string lWhere = String.Format("((ActiveFrom IS NULL) OR ((ActiveFrom IS NOT NULL) AND ('{0}' >= ActiveFrom))) AND ((ActiveTo IS NULL) OR ((ActiveTo IS NOT NULL) AND ('{0}' <= ActiveTo)))", aCurrentDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
			string lCommand = string.Format("SELECT * FROM {0} WHERE {1}", aDatabaseTableName, lWhere);
			if (aOrderByFieldList != null && aOrderByFieldList.Length > 0)
			{
				lCommand += " ORDER BY ";
				for (int i = 0; i < aOrderByFieldList.Length; i++)
					lCommand += aOrderByFieldList[i] + (i == aOrderByFieldList.Length - 1 ? String.Empty : ", ");
			}

			EntitySet lReturn = this.GetEntitySet(CommandType.Text, lCommand, aDatabaseTableName);

			return lReturn;
		}

		public override EntitySet GetAllWithActiveFlag()
		{
			return this.GetAllWithActiveFlag(this.ServiceTableName, DateTime.Now, null);
		}
		
		public override EntitySet GetAllWithActiveFlag(string[] aOrderByFieldList)
		{
			return this.GetAllWithActiveFlag(this.ServiceTableName, DateTime.Now, aOrderByFieldList);
		}
		
		/// <summary>
		/// Unlike GetAllActive, this returns every row and adds a computed ActiveFlag column
		/// holding 'Active' or 'Non Active', using the same inclusive date test.
		/// </summary>
		public EntitySet GetAllWithActiveFlag(string aDatabaseTableName, DateTime aCurrentDate, string[] aOrderByFieldList)
		{
			string lCommand = String.Format(" SELECT *, CASE WHEN ((ActiveFrom IS NULL) OR ((ActiveFrom IS NOT NULL) AND ('{0}' >= ActiveFrom))) AND ((ActiveTo IS NULL) OR ((ActiveTo IS NOT NULL) AND ('{0}' <= ActiveTo))) THEN 'Active' ELSE 'Non Active' END AS ActiveFlag FROM {1}", aCurrentDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture), aDatabaseTableName);
			if (aOrderByFieldList != null && aOrderByFieldList.Length > 0)
			{
				lCommand += " ORDER BY ";
				for (int i = 0; i < aOrderByFieldList.Length; i++)
					lCommand += aOrderByFieldList[i] + (i == aOrderByFieldList.Length - 1 ? String.Empty : ", ");
			}

			EntitySet lReturn = this.GetEntitySet(CommandType.Text, lCommand, aDatabaseTableName);

			return lReturn;			
		}

		public override EntitySet DeleteByKeys(string[] aColumnNameList, object[] aColumnValueList)
		{
			this.DeleteByKeys(this.ServiceTableName, aColumnNameList, aColumnValueList);
			return null;
		}

		/// <summary>
		/// Builds the same AND-joined key match as the lookups, but issues a DELETE through
		/// ExecuteNonQuery and discards the affected row count.
		/// </summary>
		public void DeleteByKeys(string aDatabaseTableName, string[] aColumnNameList, object[] aColumnValueList)
		{
			if (aColumnNameList.Length != aColumnValueList.Length)
				throw new ApplicationException("You have to match the number of entries in the aColumnNameList and aColumnValueList arrays."); 

			string lWhere = String.Empty;
			for (int i = 0; i < aColumnNameList.Length; i++)
				lWhere += String.Format("{0} {1} {2}", aColumnNameList[i], this.ConstructParameterValueClause(aColumnValueList[i]), i == aColumnNameList.Length - 1 ? String.Empty : " AND ");
			string lCommand = String.Format("DELETE FROM {0} WHERE {1}", aDatabaseTableName, lWhere);

			this.ExecuteNonQuery(lCommand);
		}

		public override void TruncateTable()
		{
			this.TruncateTable(this.ServiceTableName);
		}

		public void TruncateTable(string aDatabaseTableName)
		{
			this.ExecuteNonQuery(String.Format("TRUNCATE TABLE {0}", aDatabaseTableName));
		}

		public override EntitySet DeleteAll()
		{
			this.DeleteAll(this.ServiceTableName);
			return null;
		}

		public void DeleteAll(string aDatabaseTableName)
		{
			this.ExecuteNonQuery(String.Format("DELETE FROM {0}", aDatabaseTableName));
		}

		#endregion Service Methods;

		#region Persistence

		/// <summary>
		/// The SELECT handed to Persist; a descendant can override it when the saved columns differ
		/// from SELECT * on the service table.
		/// </summary>
		protected virtual string DataAdapterSelectCommandForPersistence()
		{
			return String.Format("SELECT * FROM {0}", this.ServiceTableName);
		}

		/// <summary>
		/// Passed to DbAccessBase.Persist as a delegate and invoked with the DbAccessBase as
		/// sender. It runs only for entity types derived from EntitySql, and only when the first
		/// column auto-increments.
		/// </summary>
		protected virtual void UpdateIdentityFieldsOfInsertedRow(object aSender, UpdateIdentityFieldsOfInsertedRowDelegateArgs aEventArgs)
		{
			DbAccessBase lDbAccess = (DbAccessBase)aSender;
			EntitySet lEntitySet = (EntitySet)aEventArgs.EntitySet;

			if (typeof(EntitySql).IsAssignableFrom(lEntitySet.EntityType))
			{
				// The first column is taken to be the Id column; the query below reads only Id.
				DataColumn lColumn = aEventArgs.InsertedRow.Table.Columns[0];
				if (lColumn == null)
					throw new ApplicationException("Expected field Id not found in a Data Table.");
				
				if (lColumn.AutoIncrement)
				{
					// An auto-increment column is normally read-only, so the lock is lifted just
					// long enough to store the database-generated value.
					lColumn.ReadOnly = false;

					try
					{
						// @@IDENTITY is the last identity value produced on the current
						// connection, so the query runs on the sender's own access object, which
						// performed the insert.
						string lSqlStatement = String.Format("SELECT Id FROM {0} WHERE Id = @@IDENTITY", this.ServiceTableName);
						int lIdentityValue = Convert.ToInt32(lDbAccess.ExecuteScalar(CommandType.Text, lSqlStatement));
						// A result of zero is treated as a failure and throws rather than being
						// stored as the row's Id.
						if (lIdentityValue == 0)
							throw new ApplicationException("Could not retrieve the identity value of last inserted row.");
						aEventArgs.InsertedRow[lColumn] = lIdentityValue;
					}
					finally
					{
						// Sets ReadOnly back to true whether the lookup succeeded or threw.
						lColumn.ReadOnly = true;
					}
				}
			}
		}

		/// <summary>
		/// The base implementation runs first; then the whole DataSet is saved with the persistence
		/// SELECT, the identity callback, and the entity set's own row-updating and row-updated
		/// callbacks.
		/// </summary>
		public override void PersistChanges(EntitySet aEntitySet)
		{
			base.PersistChanges(aEntitySet);
			
			this.EntitySession.GetDbAccessObject(true).Persist(this.DataAdapterSelectCommandForPersistence(), new UpdateIdentityFieldsOfInsertedRowDelegate(this.UpdateIdentityFieldsOfInsertedRow), aEntitySet.DataSet, aEntitySet.OnRowUpdatingCallback, aEntitySet.OnRowUpdatedCallback, aEntitySet);
		}
		#endregion Persistence
	}
}
