namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Implemented by the one class of a plugin assembly that hands its plugin to the host.
	/// </summary>
	public interface IPluginInfo
	{
		/// <summary>
		/// The plugin.
		/// </summary>
		IPlugin Plugin { get; }
	}
}
