namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Handles an edit that has started.
	/// </summary>
	public delegate void EditStartedEventHandler(object aSender, EditStartedEventHandlerArgs aEventArgs);
}
