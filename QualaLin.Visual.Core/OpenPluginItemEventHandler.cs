namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Handles the opening of a plugin item; the handler may replace the parameters or cancel.
	/// </summary>
	public delegate void OpenPluginItemEventHandler(object aSender, OpenPluginItemEventHandlerArgs aEventArgs);
}
