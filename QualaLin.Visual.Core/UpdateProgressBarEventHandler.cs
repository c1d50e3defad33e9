namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Asks the host application to update a progress bar.
	/// </summary>
	public delegate void UpdateProgressBarEventHandler(object aSender, UpdateProgressBarEventHandlerArgs aEventArgs);
}
