namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Asks the host application to advance a progress bar by itself over an expected time.
	/// </summary>
	public delegate void AutoUpdateProgressBarEventHandler(object aSender, AutoUpdateProgressBarEventHandlerArgs aEventArgs);
}
