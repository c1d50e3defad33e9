namespace QualaLin.Visual.Core
{
	/// <summary>
	/// State of the app host while plugins are loaded, queried and unloaded.
	/// </summary>
	public enum AppHostState
	{
		/// <summary>No plugins loaded.</summary>
		Unloaded,
		/// <summary>Plugins are being loaded.</summary>
		Loading,
		/// <summary>Plugins are loaded.</summary>
		Loaded,
		/// <summary>Plugins are being unloaded.</summary>
		Unloading,
		/// <summary>Plugins are being asked whether they can unload.</summary>
		CanUnloadQuery
	}
}
