using System;
using System.Collections.Generic;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// A plugin: a named set of plugin groups and plugin items the host loads from a plugin
	/// assembly.
	/// </summary>
	public interface IPlugin
	{
		#region Properties

		/// <summary>
		/// Plugin Id.
		/// </summary>
		Guid Id { get; }

		/// <summary>
		/// Plugin name.
		/// </summary>
		string PluginName { get; }

		/// <summary>
		/// Plugin description.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// Help address relative to the application's help base address.
		/// </summary>
		string HelpRelativeUri { get; }

		/// <summary>
		/// Database provider the plugin works with.
		/// </summary>
		ProviderType ProviderType { get; }

		/// <summary>
		/// Connection string the plugin works with.
		/// </summary>
		string ConnectionString { get; }

		/// <summary>
		/// Plugin items.
		/// </summary>
		List<PluginItem> PluginItems { get; }

		/// <summary>
		/// Plugin groups.
		/// </summary>
		List<PluginGroup> PluginGroups { get; }

		#endregion

		#region Methods

		/// <summary>
		/// Returns the plugin items of a group.
		/// </summary>
		PluginItem[] GetPluginItemsForGroup(PluginGroup aPluginGroup, bool aIsVisibleOnly);

		/// <summary>
		/// Registers the plugin with the host.
		/// </summary>
		void Register(IAppHost aAppHost, object aParameters);

		/// <summary>
		/// Closes the plugin's items and unloads the plugin.
		/// </summary>
		void Unload();

		/// <summary>
		/// Returns whether the plugin and its open items can be unloaded.
		/// </summary>
		bool CanUnload();

		/// <summary>
		/// Closes the plugin's open items.
		/// </summary>
		void ClosePluginItems();

		/// <summary>
		/// Sends a message to the plugin's open items.
		/// </summary>
		void BroadcastMessage(PluginItem aSourcePluginItem, object aMessage);

		#endregion
	}
}
