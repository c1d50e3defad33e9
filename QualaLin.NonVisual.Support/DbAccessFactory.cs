/*
 * Builds database access objects for three providers (SQL Server client, SQL Server Compact and
 * OLE DB) and the connection strings they use. The provider and its connection string can come
 * from the "qualaLin/settings" configuration section, can be built from a server and database
 * name, or the provider can be inferred from a connection string's keys. Most overloads fill in
 * whatever the caller left out and then funnel into the overload taking provider, connection
 * string and auto-close flag. That overload picks the concrete class and sets the connection
 * string on it. A configuration setting that cannot be read is rewrapped as an
 * ApplicationException naming the key and the section.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlServerCe;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Summary description for DbAccessFactory.
	/// </summary>
	public sealed class DbAccessFactory
	{
		#region Private Constructs

		private const string QUALALIN_SETTINGS_SECTION = "qualaLin/settings";
		private const string DBACCESS_PROVIDER_TYPE = "DbAccess.ProviderType";

		#endregion

		#region Construction and Finalization

		/// <summary>
		/// The private constructor keeps the class from being instantiated; every member is static.
		/// </summary>
		private DbAccessFactory()
		{
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Reads the provider name from configuration and parses it case-insensitively against
		/// ProviderType, so "sqlclient" yields ProviderType.SqlClient. A name that matches no
		/// member makes Enum.Parse throw ArgumentException, which is not rewrapped; only a failure
		/// to read the setting is.
		/// </summary>
		public static ProviderType GetProviderType()
		{
			string providerTypeName;
			try
			{
                providerTypeName = AppController.AppSettings.GetApplicationConfigurationFileSetting(QUALALIN_SETTINGS_SECTION, DBACCESS_PROVIDER_TYPE);
			}
			catch (Exception ex)
			{
				// The caught exception is kept as InnerException, so the underlying configuration
				// error is still visible.
				throw new ApplicationException(string.Format("Application configuration setting '{0}' must be provided in the '{1}' section.", DBACCESS_PROVIDER_TYPE, QUALALIN_SETTINGS_SECTION), ex);
			}
			return (ProviderType)Enum.Parse(typeof(ProviderType), providerTypeName, true);

		}

		/// <summary>
		/// Returns the connection string stored in configuration for the configured provider.
		/// </summary>
		public static string GetConnectionString()
		{
			return GetConnectionString(GetProviderType());
		}

		/// <summary>
		/// Builds a connection string from server and database names instead of reading one from
		/// configuration. SqlClient gets integrated security, pooling off, a 3 second connect
		/// timeout and the active application as Application Name. SqlServerCe ignores aServerName
		/// and points at an .sdf file named after the database in the Data folder of the
		/// application directory, so database "Sales" gives "...\Data\Sales.sdf". OleDb uses the
		/// SQLOLEDB provider with integrated security.
		/// </summary>
		public static string GetConnectionString(ProviderType aProviderType, string aServerName, string aDatabaseName)
		{
			switch (aProviderType)
			{
				case ProviderType.SqlClient:
					return string.Format("Data Source={0};Initial Catalog={1};Pooling='false';Integrated Security=SSPI;Persist Security Info='false';Packet Size=4096;Connection Timeout=3;Application Name='{2}'", aServerName, aDatabaseName, AppController.ActiveApplication);
				case ProviderType.SqlServerCe:
                    return string.Format(@"Data Source = {0}\Data\{1}.sdf", AppController.ApplicationCurrentDirectory, aDatabaseName);
				case ProviderType.OleDbClient:
					return string.Format("Provider=SQLOLEDB;Data Source={0};Initial Catalog={1};Integrated Security=SSPI;", aServerName, aDatabaseName);
				default:
					throw new ApplicationException("Invalid ProviderType specified.");
			}
		}

		/// <summary>
		/// Same as the three-argument form, but targets the server's "master" database.
		/// </summary>
		public static string GetConnectionString(ProviderType aProviderType, string aServerName)
		{
			return GetConnectionString(aProviderType, aServerName, "master");
		}

		/// <summary>
		/// Uses the configured provider with an explicit server and database.
		/// </summary>
		public static string GetConnectionString(string aServerName, string aDatabaseName)
		{
			return GetConnectionString(GetProviderType(), aServerName, aDatabaseName);
		}

		public static DbAccessBase CreateDbAccessObject(ProviderType aProviderType, string aServerName, string aDatabaseName)
		{
			return CreateDbAccessObject(aProviderType, GetConnectionString(aProviderType, aServerName, aDatabaseName));
		}

		/// <summary>
		/// Connects to "master" on the given server with auto-close on.
		/// </summary>
		public static DbAccessBase CreateDbAccessObject(ProviderType aProviderType, string aServerName)
		{
			return CreateDbAccessObject(aProviderType, GetConnectionString(aProviderType, aServerName), true);
		}

		/// <summary>
		/// The string is built for the configured provider, and then the provider is re-inferred
		/// from its keys. Each of the three formats built above maps back to its own provider.
		/// </summary>
		public static DbAccessBase CreateDbAccessObject(string aServerName, string aDatabaseName)
		{
			return CreateDbAccessObject(GetConnectionString(aServerName, aDatabaseName));
		}

		/// <summary>
		/// Maps the provider to the configuration key its DbAccess class exposes, then reads the
		/// connection string stored under that key in the settings section. An unknown provider
		/// throws before configuration is touched.
		/// </summary>
		public static string GetConnectionString(ProviderType aProviderType)
		{
			string connectionStringConfigKey;

			switch (aProviderType)
			{
				case ProviderType.SqlClient:
					connectionStringConfigKey = DbAccessSql.ConnectionStringConfigurationKey;
					break;
				case ProviderType.SqlServerCe:
					connectionStringConfigKey = DbAccessSqlCe.ConnectionStringConfigurationKey;
					break;
				case ProviderType.OleDbClient:
					connectionStringConfigKey = DbAccessOleDb.ConnectionStringConfigurationKey;
					break;
				default:
					throw new ApplicationException("Invalid ProviderType specified.");
			}

			try
			{
                return AppController.AppSettings.GetApplicationConfigurationFileSetting(QUALALIN_SETTINGS_SECTION, connectionStringConfigKey);
			}
			catch (Exception ex)
			{
				throw new ApplicationException(string.Format("Application configuration setting '{0}' must be provided in the '{1}' section.", connectionStringConfigKey, QUALALIN_SETTINGS_SECTION), ex);
			}
		}

		/// <summary>
		/// Uses the configured provider and connection string with auto-close on.
		/// </summary>
		public static DbAccessBase CreateDbAccessObject()
		{
			return CreateDbAccessObject(true);
		}

		public static DbAccessBase CreateDbAccessObject(ProviderType aProviderType)
		{
			return CreateDbAccessObject(aProviderType, GetConnectionString(aProviderType), true);
		}

		/// <summary>
		/// The provider is inferred by InferProviderType; auto-close is on.
		/// </summary>
		public static DbAccessBase CreateDbAccessObject(string aConnectionString)
		{
			return CreateDbAccessObject(InferProviderType(aConnectionString), aConnectionString, true);
		}

		public static DbAccessBase CreateDbAccessObject(bool aIsAutoCloseConnection)
		{
			// GetProviderType is called twice here, so the provider setting is read from
			// configuration twice.
			return CreateDbAccessObject(GetProviderType(), GetConnectionString(GetProviderType()), aIsAutoCloseConnection);
		}

		public static DbAccessBase CreateDbAccessObject(ProviderType aProviderType, bool aIsAutoCloseConnection)
		{
			return CreateDbAccessObject(aProviderType, GetConnectionString(aProviderType), aIsAutoCloseConnection);
		}

		public static DbAccessBase CreateDbAccessObject(string aConnectionString, bool aIsAutoCloseConnection)
		{
			return CreateDbAccessObject(InferProviderType(aConnectionString), aConnectionString, aIsAutoCloseConnection);
		}

		/// <summary>
		/// Central factory step: creates the provider's DbAccess class with the auto-close flag,
		/// then assigns the connection string through its connection interface. An unrecognised
		/// provider returns null here rather than throwing as the connection-string methods do, so
		/// any overload that reaches this one can return null.
		/// </summary>
		public static DbAccessBase CreateDbAccessObject(ProviderType aProviderType, string aConnectionString, bool aIsAutoCloseConnection)
		{
			DbAccessBase da;
			switch (aProviderType)
			{
				case ProviderType.SqlClient:
					da = new DbAccessSql(aIsAutoCloseConnection);
					break;
				case ProviderType.SqlServerCe:
					da = new DbAccessSqlCe(aIsAutoCloseConnection);
					break;
				case ProviderType.OleDbClient:
					da = new DbAccessOleDb(aIsAutoCloseConnection);
					break;
				default:
					return null;
			}

			da.DbConnectionInterface.ConnectionString = aConnectionString;

			return da;
		}

		/// <summary>
		/// Wraps an existing connection object, choosing the class by the object's runtime type.
		/// Any other type, including null, returns null.
		/// </summary>
		public static DbAccessBase CreateDbAccessObject(object aConnectionObject, bool aIsAutoCloseConnection)
		{
			if (aConnectionObject is SqlConnection)
				return new DbAccessSql(aConnectionObject, aIsAutoCloseConnection);
			else if (aConnectionObject is SqlCeConnection)
				return new DbAccessSqlCe(aConnectionObject, aIsAutoCloseConnection);
			else if (aConnectionObject is OleDbConnection)
				return new DbAccessOleDb(aConnectionObject, aIsAutoCloseConnection);
			else
				return null;
		}

		/// <summary>
		/// Builds a throwaway DbAccess object only to obtain its connection object, which already
		/// has the connection string set.
		/// </summary>
		public static object CreateConnectionObject(ProviderType aProviderType, string aConnectionString)
		{
			return CreateDbAccessObject(aProviderType, aConnectionString, true).ConnectionObject;
		}

		/// <summary>
		/// Chooses the provider by which keys the parsed string contains. "Provider=SQLOLEDB;Data
		/// Source=x;Initial Catalog=y" is OleDb, "Data Source=x;Database=y" is SqlClient, and "Data
		/// Source=c:\a.sdf" is SqlServerCe.
		/// </summary>
		public static ProviderType InferProviderType(string aConnectionString)
		{
			ConnectionStringParser cnxStr = new ConnectionStringParser(aConnectionString);

			// Order matters: OLE DB strings may also contain Initial Catalog, so Provider is
			// checked first; a string with none of these keys is taken to be Compact.
			if (cnxStr["Provider"] != null)
				return ProviderType.OleDbClient;
			else if (cnxStr["Initial Catalog"] != null || cnxStr["Database"] != null)
				return ProviderType.SqlClient;
			else
				return ProviderType.SqlServerCe;
		}

		#endregion
	}
}
