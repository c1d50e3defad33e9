using System.Data.Common;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Called after a data adapter has sent a row's change to the database.
	/// </summary>
	public delegate void OnRowUpdatedDelegate(RowUpdatedEventArgs aEventArgs);
}
