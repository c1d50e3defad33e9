namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Asks the host application to add an entry to its log viewer.
	/// </summary>
	public delegate void AddMessageLogViewerEventHandler(object aSender, AddMessageLogViewerEventHandlerArgs aEventArgs);
}
