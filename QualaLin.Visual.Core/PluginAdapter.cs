using System;
using System.Collections.Generic;
using System.ComponentModel;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// IPlugin implementation each plugin's PluginHost holds: it carries the plugin's groups and
	/// items, registers them with the host and raises Registering, CanUnloadQuery and Unloading
	/// for the PluginHost to handle.
	/// </summary>
	[ToolboxItem(false)]
	public class PluginAdapter : Component, IPlugin
	{
		#region Private fields

		private Guid _id;
		private string _pluginName;
		private string _description;
		private string _helpRelativeUri;
		private ProviderType? _providerType;
		private string _connectionString;
		private List<PluginItem> _pluginItems = new List<PluginItem>();
		private List<PluginGroup> _pluginGroups = new List<PluginGroup>();
		private IAppHost _appHost;
		private object _parameters;

		private EventHandler _registering;
		private CancelEventHandler _canUnloadQuery;
		private EventHandler _unloading;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public PluginAdapter(IContainer aContainer)
		{
			aContainer.Add(this);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public PluginAdapter()
		{
		}

		#endregion

		#region Events

		/// <summary>
		/// Occurs when the host registers the plugin, after the items know the host.
		/// </summary>
		[Category("QualaLin"), Description("Fired when the host registers the plugin.")]
		public event EventHandler Registering
		{
			add { _registering += value; }
			remove { _registering -= value; }
		}

		/// <summary>
		/// Occurs when the host asks whether the plugin can be unloaded; set Cancel to refuse.
		/// </summary>
		[Category("QualaLin"), Description("Fired when the host asks whether the plugin can be unloaded.")]
		public event CancelEventHandler CanUnloadQuery
		{
			add { _canUnloadQuery += value; }
			remove { _canUnloadQuery -= value; }
		}

		/// <summary>
		/// Occurs when the plugin is unloaded, after its items were closed.
		/// </summary>
		[Category("QualaLin"), Description("Fired when the plugin is unloaded.")]
		public event EventHandler Unloading
		{
			add { _unloading += value; }
			remove { _unloading -= value; }
		}

		#endregion

		#region Properties

		/// <summary>
		/// Plugin Id.
		/// </summary>
		[Category("QualaLin")]
		public Guid Id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Plugin name.
		/// </summary>
		[Category("QualaLin")]
		public string PluginName
		{
			get { return _pluginName; }
			set { _pluginName = value; }
		}

		/// <summary>
		/// Plugin description.
		/// </summary>
		[Category("QualaLin")]
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		/// <summary>
		/// Help address relative to the application's help base address.
		/// </summary>
		[Category("QualaLin"), DefaultValue(null)]
		public string HelpRelativeUri
		{
			get { return _helpRelativeUri; }
			set { _helpRelativeUri = value; }
		}

		/// <summary>
		/// Database provider; the application's provider unless set.
		/// </summary>
		[Browsable(false)]
		public ProviderType ProviderType
		{
			get { return _providerType ?? AppController.ProviderType; }
			set { _providerType = value; }
		}

		/// <summary>
		/// Connection string; the application's connection string for the provider unless set.
		/// </summary>
		[Browsable(false)]
		public string ConnectionString
		{
			get { return _connectionString ?? AppController.ConnectionString(ProviderType); }
			set { _connectionString = value; }
		}

		/// <summary>
		/// Plugin items.
		/// </summary>
		[Category("QualaLin"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public List<PluginItem> PluginItems
		{
			get { return _pluginItems; }
		}

		/// <summary>
		/// Plugin groups.
		/// </summary>
		[Category("QualaLin"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public List<PluginGroup> PluginGroups
		{
			get { return _pluginGroups; }
		}

		/// <summary>
		/// The host the plugin is registered with, or null.
		/// </summary>
		[Browsable(false)]
		public IAppHost AppHost
		{
			get { return _appHost; }
		}

		/// <summary>
		/// Parameters the host registered the plugin with.
		/// </summary>
		[Browsable(false)]
		public object Parameters
		{
			get { return _parameters; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns the items listed in a group, in the order they were added.
		/// </summary>
		/// <param name="aPluginGroup">The group.</param>
		/// <param name="aIsVisibleOnly">True to leave out items whose Visible is false.</param>
		public PluginItem[] GetPluginItemsForGroup(PluginGroup aPluginGroup, bool aIsVisibleOnly)
		{
			List<PluginItem> lResult = new List<PluginItem>();
			foreach (PluginItem lPluginItem in _pluginItems)
				if (lPluginItem.Group == aPluginGroup && (!aIsVisibleOnly || lPluginItem.Visible))
					lResult.Add(lPluginItem);
			return lResult.ToArray();
		}

		/// <summary>
		/// Binds every item to this plugin and the host, then raises Registering.
		/// </summary>
		public void Register(IAppHost aAppHost, object aParameters)
		{
			_appHost = aAppHost;
			_parameters = aParameters;
			foreach (PluginItem lPluginItem in _pluginItems)
				lPluginItem.Register(this, aAppHost);
			if (_registering != null)
				_registering(this, EventArgs.Empty);
		}

		/// <summary>
		/// Closes the open items, then raises Unloading.
		/// </summary>
		public void Unload()
		{
			ClosePluginItems();
			if (_unloading != null)
				_unloading(this, EventArgs.Empty);
		}

		/// <summary>
		/// Asks every open item, then the CanUnloadQuery handlers; the first refusal decides.
		/// </summary>
		public bool CanUnload()
		{
			foreach (PluginItem lPluginItem in _pluginItems)
				if (lPluginItem.State >= PluginItemState.Opened && !lPluginItem.CanUnload())
					return false;
			if (_canUnloadQuery != null)
			{
				CancelEventArgs lCancelEventArgs = new CancelEventArgs(false);
				_canUnloadQuery(this, lCancelEventArgs);
				return !lCancelEventArgs.Cancel;
			}
			return true;
		}

		/// <summary>
		/// Has the host close each item; the host ignores items that are not open.
		/// </summary>
		public void ClosePluginItems()
		{
			if (_appHost != null)
				foreach (PluginItem lPluginItem in _pluginItems)
					_appHost.ClosePluginItem(lPluginItem);
		}

		/// <summary>
		/// Passes a message to every open item.
		/// </summary>
		public void BroadcastMessage(PluginItem aSourcePluginItem, object aMessage)
		{
			foreach (PluginItem lPluginItem in _pluginItems)
				if (lPluginItem.State >= PluginItemState.Opened)
					lPluginItem.ReceiveMessage(aSourcePluginItem, aMessage);
		}

		#endregion
	}
}
