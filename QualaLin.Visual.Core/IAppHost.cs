using System;
using System.Windows.Forms;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// The application host as plugins, plugin items and pluggable objects see it.
	/// </summary>
	public interface IAppHost : ICloseApplication
	{
		#region Properties

		/// <summary>
		/// Gets or sets the selected plugin item.
		/// </summary>
		PluginItem SelectedPluginItem { get; set; }

		/// <summary>
		/// Gets or sets whether the host accepts user input.
		/// </summary>
		bool Enabled { get; set; }

		/// <summary>
		/// Form owning the host.
		/// </summary>
		Form OwnerForm { get; }

		/// <summary>
		/// Loaded plugins.
		/// </summary>
		IPlugin[] Plugins { get; }

		/// <summary>
		/// The host's log viewer.
		/// </summary>
		AppHostLogViewer LogViewer { get; }

		/// <summary>
		/// Progress bar shown inside the host window.
		/// </summary>
		AppHostProgressBar EmbeddedProgressBar { get; }

		/// <summary>
		/// Progress bar shown in its own window.
		/// </summary>
		AppHostProgressBar FloatingProgressBar { get; }

		/// <summary>
		/// Sets the left status bar caption.
		/// </summary>
		string StatusBarTitleLeft { set; }

		#endregion

		#region Methods

		/// <summary>
		/// Initializes the host with its owner form and the parameters handed to plugins.
		/// </summary>
		void Initialize(Form aOwnerForm, object aParameters);

		/// <summary>
		/// Loads the plugins of the active application.
		/// </summary>
		void LoadPlugins();

		/// <summary>
		/// Unloads all plugins; returns whether they were unloaded.
		/// </summary>
		bool UnloadPlugins(bool aIsForceShutdown);

		/// <summary>
		/// Clears the status bar.
		/// </summary>
		void ClearStatusBar();

		/// <summary>
		/// Returns the number of open plugin items of a category.
		/// </summary>
		int ActivePluginItemCount(PluginItemCategory aPluginItemCategory);

		/// <summary>
		/// Adds a plugin item to the open plugin items.
		/// </summary>
		void AddToActivePluginItems(PluginItem aPluginItem);

		/// <summary>
		/// Removes a plugin item from the open plugin items.
		/// </summary>
		void RemoveFromActivePluginItems(PluginItem aPluginItem);

		/// <summary>
		/// Returns the plugin item with the given Id.
		/// </summary>
		PluginItem GetPluginItemById(Guid aPluginItemId);

		/// <summary>
		/// Opens the plugin item with the given Id; returns the dialog result or exit code, or null.
		/// </summary>
		object OpenPluginItem(Guid aPluginItemId, object aParameters);

		/// <summary>
		/// Opens a plugin item; returns the dialog result or exit code, or null.
		/// </summary>
		object OpenPluginItem(PluginItem aPluginItem, object aParameters);

		/// <summary>
		/// Closes a plugin item.
		/// </summary>
		void ClosePluginItem(PluginItem aPluginItem);

		/// <summary>
		/// Returns the control that hosts a plugin item's pluggable object.
		/// </summary>
		Control OnCreateHostControl(PluginItem aPluginItem);

		/// <summary>
		/// Lets the host application refresh the control hosting a plugin item.
		/// </summary>
		void OnRefreshHostControl(PluginItem aPluginItem);

		/// <summary>
		/// Sends a message to an open plugin item; returns its reply, or null.
		/// </summary>
		object SendMessage(PluginItem aSourcePluginItem, Guid aTargetPluginItemId, object aMessage);

		#endregion
	}
}
