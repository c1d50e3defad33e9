namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Handles the selection or deselection of a plugin item.
	/// </summary>
	public delegate void SelectionChangingEventHandler(object aSender, SelectionChangingEventHandlerArgs aEventArgs);
}
