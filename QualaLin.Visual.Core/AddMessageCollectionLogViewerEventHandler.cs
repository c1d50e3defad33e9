namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Asks the host application to add entries to its log viewer.
	/// </summary>
	public delegate void AddMessageCollectionLogViewerEventHandler(object aSender, AddMessageCollectionLogViewerEventHandlerArgs aEventArgs);
}
