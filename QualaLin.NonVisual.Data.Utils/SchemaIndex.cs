namespace QualaLin.NonVisual.Data.Utils
{
	/// <summary>
	/// Detail class used to store details of an index on a SQL Server database table.
	/// </summary>
	public sealed class SchemaIndex
	{
		private string						_name;
		private string						_description;
		/// <summary>
		/// Key columns are held as one string, as passed in by the owning collection.
		/// </summary>
		private string						_keyColumns;
		private SchemaIndexCollection		_containerCollection;

		public string	Name					{ get { return _name; } }
		public string	Description				{ get { return _description; } }
		public string	KeyColumns				{ get { return _keyColumns; } }
		/// <summary>
		/// Resolved through the owning collection, so an index always reports the table of the
		/// collection that created it.
		/// </summary>
		public SchemaTable Table				{ get { return _containerCollection.Table; } }

		internal SchemaIndex(SchemaIndexCollection aContainerCollection, string aName, string aDescription, string aKeyColumns)
		{
			_containerCollection	=	aContainerCollection;
			_name					=	aName;
			_description			=	aDescription;
			_keyColumns				=	aKeyColumns;
		}
	}
}
