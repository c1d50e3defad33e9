using System;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public class Support
	{
		/// <summary>
		/// Private so the class is used only through its static methods.
		/// </summary>
		private Support()
		{
		}

		#region Public Methods

		/// <summary>
		/// Overloads wrap single names in one-element arrays and hand off to DoMigrateLinkSet.
		/// </summary>
		public static void MigrateLinkSet(
			EntitySet aSourceSet,
			EntitySet aDestinationSet,
			Type aLookupManagerType,
			string aLookupPrimaryKeyName, 
			string aLooupIdentifierName, 
			string aLinkForeignKeyName
			)
		{
			DoMigrateLinkSet	(
				aSourceSet,
				aDestinationSet,
				aLookupManagerType,
				new string[]{aLookupPrimaryKeyName},
				new string[]{aLooupIdentifierName},
				new string[]{aLinkForeignKeyName}
				);
		}


		public static void MigrateLinkSet(
			EntitySet aSourceSet,
			EntitySet aDestinationSet,
			Type aLookupManagerType,
			string aLookupPrimaryKeyName, 
			string aLooupIdentifierName, 
			string[] aLinkForeignKeyNames
			)
		{
			DoMigrateLinkSet	(
				aSourceSet,
				aDestinationSet,
				aLookupManagerType,
				new string[]{aLookupPrimaryKeyName},
				new string[]{aLooupIdentifierName},
				aLinkForeignKeyNames
				);
		}


		public static void MigrateLinkSet(
			EntitySet aSourceSet,
			EntitySet aDestinationSet,
			Type aLookupManagerType,
			string[] aLookupPrimaryKeyNames, 
			string[] aLooupIdentifierNames, 
			string[] aForeignKeyNames
			)
		{
			DoMigrateLinkSet	(
				aSourceSet,
				aDestinationSet,
				aLookupManagerType,
				aLookupPrimaryKeyNames,
				aLooupIdentifierNames,
				aForeignKeyNames
				);
		}


		public static void MigrateLinkSet(
			EntitySet aSourceSet,
			EntitySet aDestinationSet,
			Type aLookupManagerType,
			string aLookupPrimaryKeyName, 
			string[] aLooupIdentifierNames, 
			string aForeignKeyName
			)
		{
			DoMigrateLinkSet	(
				aSourceSet,
				aDestinationSet,
				aLookupManagerType,
				new string[]{aLookupPrimaryKeyName},
				aLooupIdentifierNames,
				new string[]{aForeignKeyName}
				);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Copies every link in aSourceSet into aDestinationSet, re-pointing each link's foreign
		/// keys to the destination lookup entry whose identifier fields equal those of the source
		/// lookup entry.
		/// </summary>
		private static void DoMigrateLinkSet(
			EntitySet aSourceSet,
			EntitySet aDestinationSet,
			Type aLookupManagerType,
			string[] aLookupPrimaryKeyNames, 
			string[] aLooupIdentifierNames, 
			string[] aForeignKeyNames
			)
		{
			Entity					vEntity;
			Entity					vEntity2;
			Entity					vEntity3;
			object[]					vValues;
			object[]					vValues2;
			EntityManager				vLookupManager;
			EntityManager				vLookupManager2;
			EntitySetEnumerator			vLookup;
			ConnectionStringParser  vParser;

			// Only primary and foreign key counts are compared; the identifier count may differ,
			// e.g. one key column matched by two identifier columns.
			if (aLookupPrimaryKeyNames.Length != aForeignKeyNames.Length) {
				throw new System.ApplicationException("Primary key and foreign key counts must match.");
			}

			//Get Lookup Managers
			vLookupManager = (EntityManager)Utils.CreateInstance(aLookupManagerType, new object[]{aSourceSet.EntitySession});
			vLookupManager2 = (EntityManager)Utils.CreateInstance(aLookupManagerType, new object[]{aDestinationSet.EntitySession});

			//Clear out the destination set before reading old records
			aDestinationSet.DeleteAllEntities();

			//Loop through source/old set and find matching lookup records via identifiers 
			vLookup  = aSourceSet.GetEnumerator();
			while (vLookup.MoveNext()) {
				vEntity = vLookup.Current;

				//Get old FK values
				vValues = new object[aForeignKeyNames.Length];
				for (int i=0;i<aForeignKeyNames.Length;i++) {
					vValues[i] = vEntity[aForeignKeyNames[i]];
				}

				//Get entity by PK
				vEntity2 = vLookupManager.GetByKeys(aLookupPrimaryKeyNames, vValues);
			
				//Found a value to migrate?
				vValues2 = new object[aLooupIdentifierNames.Length];
				for (int i=0;i<aLooupIdentifierNames.Length;i++) {
					// Reads identifier values from the source lookup entry; vEntity2 is used
					// without a null check, so a link whose foreign key has no source lookup fails
					// here.
					vValues2[i] = vEntity2[aLooupIdentifierNames[i]];
				}
				// The match is looked up in the destination store by identifier values, so the
				// lookup's primary key may differ between the two stores; only the identifiers
				// must agree.
				vEntity3 = vLookupManager2.GetByKeys(aLooupIdentifierNames, vValues2);
				if (vEntity3 != null) {
					//Yes: migrate it over
					Entity newEntity = aDestinationSet.AddNew();
					// CopyFrom brings over the source foreign keys too; the loop below then
					// overwrites them with the destination lookup's keys.
					newEntity.CopyFrom(vEntity);
					for (int i=0;i<aLookupPrimaryKeyNames.Length;i++) {
						// Pairs foreign key i with lookup primary key i, so both arrays must be in
						// the same column order; the count check at the start keeps the indexes in
						// range.
						newEntity[aForeignKeyNames[i]] = vEntity3[aLookupPrimaryKeyNames[i]];
					}
				}
				else {
					//No: report the missing lookup record
					vParser = new ConnectionStringParser(((DatabaseSession)aDestinationSet.EntitySession).ConnectionString);
					// Any single unmatched lookup stops the whole copy; the message names the
					// target server and database so the missing entry can be found there.
					throw new System.ApplicationException(
						string.Format("Matching {0} link record [{1}] not found in [{2}\\{3}].",
							vLookupManager.BlankEntity.GetType().Name,
							string.Join(", ", aLooupIdentifierNames),
							vParser["Data Source"],
							vParser["Initial Catalog"]
							)
						);
				}
			}
		}

		#endregion
	}


	#region Delegates

	public delegate void EntityCopiedDelegate(object aSender, CopyEntityEventHandlerArgs aEventArgs);
	public delegate void EntityCopyingDelegate(object aSender, CopyEntityEventHandlerArgs aEventArgs);
	public delegate void EntityPersistDelegate(object aSender, EntityPersistDelegateArgs aEventArgs);

	#endregion

	#region Enums

	/// <summary>
	/// These are the types of transactions that the collection class supports.
	/// </summary>
	public enum TransactionScopeEnum
	{
		/// <summary> No transaction is used, all commits are instant.
		/// Use None if you are opening your own transactions. </summary>
		None,

		/// <summary> Entity-level transactions wrap the add/remove/move actions to the
		/// database.  SaveChanges calls are wrapped as many Entity commits.
		/// </summary>
		Entity,

		/// <summary> EntitySet-level transactions wrap the add/remove/move actions to the
		/// database.  SaveChanges calls are wrapped as a single transaction.
		/// </summary>
		EntitySet
	};

	/// <summary>
	/// Different ways to handle persistence of DELETED entities.
	/// </summary>
	public enum PersistDeletedParentEnum
	{
		/// <summary>
		/// During any kind of persistence operation such as DELETE, do nothing 
		/// to dependent child records; typical for parent-child
		/// relationships involving low-level references(color<---stoplight)
		/// </summary>
		SkipChildren,

		/// <summary>
		/// For DELETE persistence operations only(not for EntitySet.DeleteAllEntities), 
		/// do nothing but NULL out dependent child keys; this is typical for link
		/// tables or for reference breaking(rule table references) whereby notional
		/// links are broken when a parent is deleted.
		/// </summary>
		BreakRelationship,

		/// <summary>
		/// For any kind of persistence operation involving DELETE, delete all child records
		/// associated with the entity.  This is typical for part entities that 
		/// depend on manifest entities.
		/// </summary>
		DeleteChildren
	}

	/// <summary>
	/// Different ways to handle persistence of MODIFIED parent entities.
	/// </summary>
	public enum PersistModifiedParentEnum
	{
		/// <summary>
		/// For parent entities that get MODIFIED, do nothing.
		/// </summary>
		SkipChildren,

		/// <summary>
		/// For parent-child relationships that get MODIFIED, 
		/// update the child foreign keys for all children during MODIFY
		/// </summary>
		UpdateAllChildForeignKeys,

		/// <summary>
		/// For parent-child relationships that get MODIFIED, 
		/// update the child foreign keys only for children in the database set
		/// </summary>
		UpdateChildForeignKeysForParentOnly

	}

	/// <summary>
	/// Different ways to indicate whether or not a DatabaseException should be thrown.
	/// </summary>
	public enum PersistFailureNotificationEnum
	{
		/// <summary>
		/// Do not throw exceptions during failures.
		/// </summary>
		None,

		/// <summary>
		/// Throw exceptions during failures.
		/// </summary>
		ThrowException
	}
	#endregion

	#region Enumerations

	/// <summary>
	/// Kind of failure being reported.
	/// </summary>
	public enum ErrorTypeEnum {Validation, Database, Internal, Reference};
	#endregion
}
