using System;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data for opening a plugin item.
	/// </summary>
	public class OpenPluginItemEventHandlerArgs : EventArgs
	{
		#region Private fields

		private PluginItem _pluginItem;
		private object _parameters;
		private bool _cancelled;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aPluginItem">The plugin item being opened.</param>
		/// <param name="aParameters">Run-time parameters passed to the plugin item; a handler may replace them.</param>
		public OpenPluginItemEventHandlerArgs(PluginItem aPluginItem, object aParameters)
		{
			_pluginItem = aPluginItem;
			_parameters = aParameters;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The plugin item being opened.
		/// </summary>
		public PluginItem PluginItem
		{
			get { return _pluginItem; }
		}

		/// <summary>
		/// Run-time parameters passed to the plugin item; a handler may replace them.
		/// </summary>
		public object Parameters
		{
			get { return _parameters; }
			set { _parameters = value; }
		}

		/// <summary>
		/// Set to true to cancel the opening.
		/// </summary>
		public bool Cancelled
		{
			get { return _cancelled; }
			set { _cancelled = value; }
		}

		#endregion
	}
}
