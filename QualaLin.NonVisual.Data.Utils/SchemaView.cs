/*
 * Holds a view's name and the collection that created it; Database is read through that collection
 * rather than being stored on the view.
 */
namespace QualaLin.NonVisual.Data.Utils
{
	public sealed class SchemaView
	{
		private string						_name;
		private SchemaViewCollection		_containerCollection;

		public string	Name					{ get { return _name; } }
		public SchemaDatabase Database			{ get { return _containerCollection.Database; } }

		internal SchemaView(SchemaViewCollection aContainerCollection, string aName)
		{
			_containerCollection	=	aContainerCollection;
			_name					=	aName;
		}
	}
}
