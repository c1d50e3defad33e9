namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Handles an edit that has finished.
	/// </summary>
	public delegate void EditFinishedEventHandler(object aSender, EditFinishedEventHandlerArgs aEventArgs);
}
