namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Asks the host application to show a progress bar.
	/// </summary>
	public delegate void ShowProgressBarEventHandler(object aSender, ShowProgressBarEventHandlerArgs aEventArgs);
}
