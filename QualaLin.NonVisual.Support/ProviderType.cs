namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Database provider the DbAccess classes talk to. The names are those written in the
	/// DbAccess.ProviderType setting and in the AppRegistration.{ProviderType}.Database keys.
	/// </summary>
	public enum ProviderType
	{
		/// <summary>SQL Server through System.Data.SqlClient.</summary>
		SqlClient,
		/// <summary>SQL Server Compact through System.Data.SqlServerCe.</summary>
		SqlServerCe,
		/// <summary>SQL Server through the OLE DB provider (System.Data.OleDb).</summary>
		OleDbClient
	}
}
