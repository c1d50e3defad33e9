namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Gets or sets the bookmark of the host list control.
	/// </summary>
	public delegate void HostControlBookMarkEventHandler(object aSender, HostControlBookMarkEventHandlerArgs aEventArgs);
}
