using System;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data naming a plugin item.
	/// </summary>
	public class PluginItemEventHandlerArgs : EventArgs
	{
		#region Private fields

		private PluginItem _pluginItem;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aPluginItem">The plugin item the event is about.</param>
		public PluginItemEventHandlerArgs(PluginItem aPluginItem)
		{
			_pluginItem = aPluginItem;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The plugin item the event is about.
		/// </summary>
		public PluginItem PluginItem
		{
			get { return _pluginItem; }
		}

		#endregion
	}
}
