using System.Data.Common;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Called before a data adapter sends a row's change to the database.
	/// </summary>
	public delegate void OnRowUpdatingDelegate(RowUpdatingEventArgs aEventArgs);
}
