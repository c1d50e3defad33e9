namespace QualaLin.NonVisual.Data.Utils
{
	/// <summary>
	/// Detail class used to store details of a column in a table in a SQL Server database.
	/// </summary>
	public sealed class SchemaColumn
	{
		private string						_name;
		private int							_ordinalPosition;
		private SchemaColumnCollection		_containerCollection;

		public string	Name					{ get { return _name; } }
		public int		OrdinalPosition			{ get { return _ordinalPosition; } }
		public SchemaTable Table				{ get { return _containerCollection.Table; } }

		internal SchemaColumn(SchemaColumnCollection aContainerCollection, string aName, int aOrdinalPosition)
		{
			_containerCollection	=	aContainerCollection;
			_name					=	aName;
			_ordinalPosition		=	aOrdinalPosition;
		}
	}
}
