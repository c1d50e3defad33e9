namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Life cycle of a plugin item, in the order the states are reached. The host compares
	/// states by order.
	/// </summary>
	public enum PluginItemState
	{
		/// <summary>Not loaded, or unloaded again.</summary>
		Unloaded,
		/// <summary>The pluggable object exists but its load has not completed.</summary>
		PluggableObjectCreated,
		/// <summary>The pluggable object has loaded.</summary>
		Loaded,
		/// <summary>The host control holds the pluggable object.</summary>
		HostControlCreated,
		/// <summary>The pluggable object is being shown.</summary>
		Invoked,
		/// <summary>Shown and open, not selected.</summary>
		Opened,
		/// <summary>Shown, open and selected.</summary>
		Active
	}
}
