using System;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data for loading a plugin file.
	/// </summary>
	public class PluginLoadingEventHandlerArgs : EventArgs
	{
		#region Private fields

		private string _pluginFileName;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aPluginFileName">File name of the plugin being loaded.</param>
		public PluginLoadingEventHandlerArgs(string aPluginFileName)
		{
			_pluginFileName = aPluginFileName;
		}

		#endregion

		#region Properties

		/// <summary>
		/// File name of the plugin being loaded.
		/// </summary>
		public string PluginFileName
		{
			get { return _pluginFileName; }
		}

		#endregion
	}
}
