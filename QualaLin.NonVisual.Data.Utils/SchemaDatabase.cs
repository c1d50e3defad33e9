/*
 * Represents one named database on a SchemaServer, reached through its owning
 * SchemaDatabaseCollection, and classifies the database by its name once, at construction. The
 * table, view and procedure collections are each built on first access and then cached, with this
 * database as their owner. The classification checks the lowercased name against four system
 * database names and then against the configured registration database name.
 */
using System;

using QualaLin.NonVisual.Support;
using QualaLin.NonVisual.Data.BusinessObjects;



namespace QualaLin.NonVisual.Data.Utils
{
	/// <summary>
	/// Summary description for SchemaDatabase.
	/// </summary>
	public sealed class SchemaDatabase
	{
		internal SchemaDatabase(SchemaDatabaseCollection aContainerCollection, string aName)
		{
			_containerCollection = aContainerCollection;
			_name = aName;
			// The name is lowercased first, so the system names match in any case; for example
			// "Master" gives SystemMaster. A null name would throw here.
			_databaseType = InferDatabaseTypeFromDatabaseName(_name.ToLower());
		}



		#region Public Properties

		public string Name
		{
			get
			{
				return(_name);
			}
		}

		public SchemaServer Server
		{
			get
			{
				return(_containerCollection.Server);
			}
		}

		public SchemaTableCollection Tables
		{
			get
			{
				// Built once and cached, so every read returns the same collection instance for
				// this database.
				return(_tables == null ? _tables = new SchemaTableCollection(this) : _tables);
			}
		}

		public SchemaViewCollection Views
		{
			get
			{
				return(_views == null ? _views = new SchemaViewCollection(this) : _views);
			}
		}

		public SchemaProcedureCollection Procedures
		{
			get
			{
				return(_procedures == null ? _procedures = new SchemaProcedureCollection(this) : _procedures);
			}
		}

		public DatabaseType DatabaseType
		{
			get
			{
				return(_databaseType);
			}
		}

		#endregion



		#region Private Methods

		/// <summary>
		/// Expects a lowercased name, because the switch cases compare exactly against lowercase
		/// constants.
		/// </summary>
		private DatabaseType InferDatabaseTypeFromDatabaseName(string aDatabaseName)
		{
			switch (aDatabaseName)
			{
				case SYSTEM_TABLE_MASTER:
					return(DatabaseType.SystemMaster);
				
				case SYSTEM_TABLE_MODEL:
					return(DatabaseType.SystemModel);

				case SYSTEM_TABLE_MSDB:
					return(DatabaseType.SystemMsdb);

				case SYSTEM_TABLE_TEMPDB:
					return(DatabaseType.SystemTempDb);

				default:
					// This comparison ignores case against the app setting; any name that matches
					// neither a system database nor the registration database is an
					// ApplicationDatabase.
					return(string.Compare(aDatabaseName, AppController.AppSettings.AppRegistrationDatabase, true) == 0 ? DatabaseType.ApplicationRegistration : DatabaseType.ApplicationDatabase);
			}
		}

		#endregion



		#region Private Fields

		/// <summary>
		/// 'master' System database
		/// </summary>
		internal const string SYSTEM_TABLE_MASTER	= "master";

		/// <summary>
		/// 'model' System database
		/// </summary>
		internal const string SYSTEM_TABLE_MODEL	= "model";

		/// <summary>
		/// 'msdb' System database
		/// </summary>
		internal const string SYSTEM_TABLE_MSDB		= "msdb";

		/// <summary>
		/// 'tempdb' System database
		/// </summary>
		internal const string SYSTEM_TABLE_TEMPDB	= "tempdb";

		private string _name;
		private SchemaDatabaseCollection _containerCollection;
		private SchemaTableCollection _tables;
		private SchemaViewCollection _views;
		private SchemaProcedureCollection _procedures;
		/// <summary>
		/// Set only in the constructor, so renaming is not possible and the classification never
		/// changes.
		/// </summary>
		private DatabaseType _databaseType;

		#endregion
	}
}
