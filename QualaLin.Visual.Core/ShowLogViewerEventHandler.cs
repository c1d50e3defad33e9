namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Asks the host application to show its log viewer.
	/// </summary>
	public delegate void ShowLogViewerEventHandler(object aSender, ShowLogViewerEventHandlerArgs aEventArgs);
}
