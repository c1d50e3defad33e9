namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Handles the loading of a plugin file.
	/// </summary>
	public delegate void PluginLoadingEventHandler(object aSender, PluginLoadingEventHandlerArgs aEventArgs);
}
