namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Handles an update of a status bar caption.
	/// </summary>
	public delegate void StatusBarTitleEventHandler(object aSender, StatusBarTitleEventHandlerArgs aEventArgs);
}
