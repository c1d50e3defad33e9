namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Handles an app host event about a plugin item.
	/// </summary>
	public delegate void PluginItemEventHandler(object aSender, PluginItemEventHandlerArgs aEventArgs);
}
