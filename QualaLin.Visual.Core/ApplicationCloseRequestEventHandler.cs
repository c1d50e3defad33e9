namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Handles a request to close the application.
	/// </summary>
	public delegate void ApplicationCloseRequestEventHandler(object aSender, ApplicationCloseRequestEventHandlerArgs aEventArgs);
}
