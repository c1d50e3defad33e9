#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using QualaLin.NonVisual.Support;
using System.Collections.Generic;

#endregion

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// IAppHost implementation.
	/// </summary>
	[ToolboxBitmap(typeof(AppHostAdapter), "AppHost.AppHostAdapter.bmp")]
	public class AppHostAdapter : Component, IAppHost, ICloseApplication
	{
		#region Private fields

		private IPlugin[] _plugins;
		private ArrayList _pluginCollection = new ArrayList();
		private Form _ownerForm;
		private object _parameters;
		private PluginItem _selectedPluginItem;
		private AppHostState _state;
		private ArrayList _activePluginItems = new ArrayList();
		private Boolean _canCloseApplication = true;
		private Boolean _enabled = true;
		private AppHostProgressBar _floatingProgressBar;
		private AppHostProgressBar _embeddedProgressBar;
		private AppHostLogViewer _logViewer;
		private System.ComponentModel.Container components = null;

		private NoEventArgsEventHandler _enabledChanged;

		private NoEventArgsEventHandler _statusBarClear;
		private NoEventArgsEventHandler _statusBarUpdate;
		private StatusBarTitleEventHandler _statusBarTitleUpdate;

		private AcquireHostControlEventHandler _hostControlAcquire;
		private PluginItemEventHandler _hostControlRelease;
		private OpenPluginItemEventHandler _pluginItemOpen;
		private PluginItemEventHandler _pluginItemClose;
		private PluginLoadingEventHandler _pluginLoading;
		private PluginItemEventHandler _pluginItemSelected;
		private ApplicationCloseRequestEventHandler _applicationCloseRequest;
		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public AppHostAdapter(IContainer container)
		{
			/// Required for Windows.Forms Class Composition Designer 
			container.Add(this);
			InitializeComponent();
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public AppHostAdapter()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		protected override void Dispose(bool disposing)
		{
			// These helpers are disposed whatever the value of disposing is.
			if (_floatingProgressBar != null)
				_floatingProgressBar.Dispose();
			
			if (_embeddedProgressBar != null)
				_embeddedProgressBar.Dispose();
			
			if (_logViewer != null)
				_logViewer.Dispose();
			
			base.Dispose(disposing);
		}

		#endregion

		#region AppHostProgressBar-related stuff

		/// <summary>
		/// Floating progress bar properties.
		/// </summary>
		[Category("QualaLin"), Description("Floating progress bar has no properties. Please provide call backs to handle IProgressBar interface.")]
		[DefaultValue(null), TypeConverter(typeof(ExpandableObjectConverter))] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] // Required to avoid GDI Form '...' does not parent a window. error
		public AppHostProgressBar FloatingProgressBar
		{
			// The getter creates the object on first use, so it never returns null. Dispose
			// releases only the objects that were created.
			get
			{
				if (_floatingProgressBar != null)
					return _floatingProgressBar;

				return _floatingProgressBar = new AppHostProgressBar();
			}
		}

		/// <summary>
		/// Embedded progress bar properties.
		/// </summary>
		[Category("QualaLin"), Description("Embedded progress bar has no properties. Please provide call backs to handle IProgressBar interface.")]
		[DefaultValue(null), TypeConverter(typeof(ExpandableObjectConverter))] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] // Required to avoid GDI Form '...' does not parent a window. error
		public AppHostProgressBar EmbeddedProgressBar
		{
			get
			{
				if (_embeddedProgressBar != null)
					return _embeddedProgressBar;

				return _embeddedProgressBar = new AppHostProgressBar();
			}
		}
		#endregion

		#region AppHostLogViewer-related stuff

		/// <summary>
		/// LogViewer properties.
		/// </summary>
		[Category("QualaLin"), Description("Log Viewer has no properties. Please provide call backs to handle ILogViewer interface.")]
		[DefaultValue(null), TypeConverter(typeof(ExpandableObjectConverter))] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] // Required to avoid GDI Form '...' does not parent a window. error
		public AppHostLogViewer LogViewer
		{
			get
			{
				if (_logViewer != null)
					return _logViewer;

				return _logViewer = new AppHostLogViewer();
			}
		}
		#endregion

		#region Events

		/// <summary>
		/// Occurs when the value of the Enabled property changes.
		/// </summary>
		[Category("QualaLin"), Description("Fired when the Enabled property value has changed.")]
		public event NoEventArgsEventHandler EnabledChanged
		{
			add { _enabledChanged += value; }
			remove { _enabledChanged -= value; }
		}

		/// <summary>
		/// Occurs when Clear signal is sent to StatusBar from SL;
		/// </summary>
		[Category("QualaLin"), Description("Fired when Status Bar is cleared.")]
		public event NoEventArgsEventHandler StatusBarClear
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _statusBarClear += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _statusBarClear -= value; }
		}

		/// <summary>
		/// Occurs when Update signal is sent to StatusBar from SL;
		/// </summary>
		[Category("QualaLin"), Description("Fired when Status Bar is updated.")]
		public event NoEventArgsEventHandler StatusBarUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _statusBarUpdate += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _statusBarUpdate -= value; }
		}

		/// <summary>
		/// Occurs when Title signal is sent to StatusBar from SL;
		/// </summary>
		[Category("QualaLin"), Description("Fired when Status Bar title is updated.")]
		public event StatusBarTitleEventHandler StatusBarTitleUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _statusBarTitleUpdate += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _statusBarTitleUpdate -= value; }
		}

		/// <summary>
		/// Occurs when SL wants to acquire a host control for the plugin item.
		/// </summary>
		[Category("QualaLin"), Description("Fired when Framework is asked to create a control to host UserControl associated with Plugin Item.")]
		public event AcquireHostControlEventHandler HostControlAcquire
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _hostControlAcquire += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _hostControlAcquire -= value; }
		}

		/// <summary>
		/// Occurs when SL wants to release a host control for the plugin item.
		/// </summary>
		[Category("QualaLin"), Description("Fired when Framework is asked to release host control for UserControl associated with Plugin Item.")]
		public event PluginItemEventHandler HostControlRelease
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _hostControlRelease += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _hostControlRelease -= value; }
		}

		/// <summary>
		/// Occurs when SL is about to open a plugin item.
		/// </summary>
		[Category("QualaLin"), Description("Fired when Framework is opening PluginItem. Allows for overwriting launch parameters and/or cancelling operation.")]
		public event OpenPluginItemEventHandler PluginItemOpen
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _pluginItemOpen += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _pluginItemOpen -= value; }
		}

		/// <summary>
		/// Occurs when SL wants to close a plugin item.
		/// </summary>
		[Category("QualaLin"), Description("Fired when Framework is closing PluginItem.")]
		public event PluginItemEventHandler PluginItemClose
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _pluginItemClose += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _pluginItemClose -= value; }
		}

		/// <summary>
		/// Occurs when a plugin is being loaded.
		/// </summary>
		[Category("QualaLin"), Description("Fired when Framework is loading Plugin.")]
		public event PluginLoadingEventHandler PluginLoading
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _pluginLoading += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _pluginLoading -= value; }
		}

		/// <summary>
		/// Occurs when a plugin item is selected.
		/// </summary>
		[Category("QualaLin"), Description("Fired when Selected Plugin Item has changed.")]
		public event PluginItemEventHandler PluginItemSelected
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _pluginItemSelected += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _pluginItemSelected -= value; }
		}
		
		[Category("QualaLin"), Description("Fired when a request to shut down application was made by calling CloseApplication method.")]
		public event ApplicationCloseRequestEventHandler ApplicationCloseRequest
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _applicationCloseRequest += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _applicationCloseRequest -= value; }
		}

		#endregion

		#region ActivePluginItems-related methods

		/// <summary>
		/// Adds specified plugin item to the active plugin items collection
		/// </summary>
		/// <param name="aPluginItem">Plugin item to add.</param>
		public void AddToActivePluginItems(PluginItem aPluginItem)
		{
			// Asynchronous external processes are never tracked. They do not count toward the
			// modal and full-screen checks and cannot be reached by SendMessage.
			if (aPluginItem.Category != PluginItemCategory.ExternalProcessAsynchronous)
				_activePluginItems.Add(aPluginItem);
		}

		/// <summary>
		/// Removes specified plugin item from the active plugin items collection
		/// </summary>
		/// <param name="aPluginItem">Plugin item object to remove from the collection.</param>
		public void RemoveFromActivePluginItems(PluginItem aPluginItem)
		{
			if (aPluginItem.Category != PluginItemCategory.ExternalProcessAsynchronous)
				_activePluginItems.Remove(aPluginItem);
		}

		/// <summary>
		/// Returns reference to the active plugin item collection.
		/// </summary>
		[Browsable(false)]
		public ArrayList ActivePluginItems
		{
			get { return _activePluginItems; }
		}

		/// <summary>  
		/// Returns active plugin item count for the specified category.
		/// </summary>
		/// <param name="aPluginItemCategory">Plugin item category.</param>
		[Browsable(false)]
		public int ActivePluginItemCount(PluginItemCategory aPluginItemCategory)
		{
			int lResult = 0;
			foreach(PluginItem lPluginItem in _activePluginItems)
				if (lPluginItem.Category == aPluginItemCategory)
					lResult++;
			return lResult;
		}

		/// <summary>
		/// Returns whether the specified type is active.
		/// </summary>
		/// <param name="aPluginItemType">Plugin item type to check against.</param>
		[Browsable(false)]
		public bool IsPluginItemTypeActive(Type aPluginItemType)
		{
			foreach(PluginItem lPluginItem in _activePluginItems)
				if (lPluginItem.GetType() == aPluginItemType)
					return true;
			return false;
		}

		/// <summary> 
		/// Returns reference to the active plugin item.
		/// </summary>
		/// <param name="aTargetPluginItemId">Needed PluginItem</param>
		private PluginItem GetActivePluginItemById(Guid aTargetPluginItemId)
		{
			// Only active items are searched, so an item that is loaded but not open is not found.
			foreach (PluginItem lPluginItem in _activePluginItems)
				if (lPluginItem.Id == aTargetPluginItemId)
					return lPluginItem;
			return null;
		}
		#endregion

		#region Miscellaneous methods and properties (including CheckIfCanOpenPluginItem, OwnerForm, CanCloseApplication etc.)

		/// <summary>
		/// Indicates if an attempt to open the plugin item should succeed.
		/// </summary>
		private void CheckIfCanOpenPluginItem(PluginItem aPluginItem)
		{
			if (aPluginItem == null) 
				throw new ApplicationException("PluginItem is null. This can't be true...");

			// Access is granted by either of two rules. The first is a user security attribute at
			// or above the required one. The second is a nonzero required token whose bits are all
			// present in the user token. Example: required token 6 and user token 7 gives 7 & 6 =
			// 6, so access is granted; user token 4 gives 4 & 6 = 4, so it is refused. A required
			// token of 0 never grants access through the token rule.
			if (QualaLin.NonVisual.Support.AppController.Security.UserSecurityAttribute >= aPluginItem.RequiredSecurityAttribute || 
				(aPluginItem.RequiredSecurityToken > 0 && 
				(QualaLin.NonVisual.Support.AppController.Security.UserSecurityToken & aPluginItem.RequiredSecurityToken) == aPluginItem.RequiredSecurityToken))
			{
				switch (aPluginItem.Category)
				{
					case PluginItemCategory.NonModalForm:
						// A plain non-modal item is refused while any modal or full-screen item is
						// active. This relies on callers keeping the active list current through
						// AddToActivePluginItems and RemoveFromActivePluginItems.
						if (ActivePluginItemCount(PluginItemCategory.ModalForm) > 0 ||
							ActivePluginItemCount(PluginItemCategory.ModalFormResizable) > 0 ||
							ActivePluginItemCount(PluginItemCategory.ModalFormFullScreen) > 0 ||
							ActivePluginItemCount(PluginItemCategory.NonModalFormFullScreen) > 0)
							throw new ApplicationException("Non Modal Plugin Item can't be launched while Modal or Full Screen Plugin Item is opened.");
						break;
					case PluginItemCategory.NonModalFormFullScreen:
						// A full-screen non-modal item is blocked only by modal items. Another
						// full-screen non-modal item does not block it.
						if (ActivePluginItemCount(PluginItemCategory.ModalForm) > 0 ||
							ActivePluginItemCount(PluginItemCategory.ModalFormResizable) > 0 ||
							ActivePluginItemCount(PluginItemCategory.ModalFormFullScreen) > 0)
							throw new ApplicationException("Full Screen Plugin Item can't be launched while Modal Plugin Item is opened.");
						break;
					case PluginItemCategory.ModalForm: break;
					case PluginItemCategory.ModalFormResizable: break;
					case PluginItemCategory.ModalFormFullScreen: break;
					case PluginItemCategory.BackgroundThread: break;
					case PluginItemCategory.ExternalProcessSynchronous: break;
					case PluginItemCategory.ExternalProcessAsynchronous: break;
				}
			}
			else throw new ApplicationException(string.Format("You are not authorized to access plugin '{0}'.", aPluginItem.Caption));
		}

		[Browsable(false)]
		public Form OwnerForm
		{
			get { return _ownerForm; }
		}

		/// <summary>		
		/// Returns whether the application can be closed. 
		/// It returns true only if CanCloseApplication is set to true
		///	and the Enabled property is true.
		/// </summary>
		[Browsable(false), DefaultValue(true)]
		public bool CanCloseApplication
		{
			// A disabled host always reports that the application cannot close, whatever was
			// assigned.
			get { return _canCloseApplication && Enabled; }
			set { _canCloseApplication = value; }
		}

		/// <summary>
		/// Initializes the host with its owner form and run-time parameters.
		/// </summary>
		/// <param name="aOwnerForm">Form owning the host.</param>
		/// <param name="aParameters">Parameters passed to plugins on registration.</param>
		public void Initialize(Form aOwnerForm, object aParameters)
		{
			_ownerForm = aOwnerForm;
			_parameters = aParameters;
			// Call this before LoadPlugins, because the stored parameters are handed to each
			// plugin when it registers.
			_state = AppHostState.Unloaded;
		}

		/// <summary>
		/// Closes the hosting application.
		/// </summary>
		/// <param name="aIsForcedShutdown">Specifies if shutdown is forced or should the host ask plugins if they want to shut down.</param>
		/// <param name="aExitCode">Exit code to use on shut down.</param>
		public void CloseApplication(Boolean aIsForcedShutdown, Int32 aExitCode)
		{
			// Only the close request event is raised here. Whether and how the application exits
			// is up to the subscribers.
			OnApplicationCloseRequest(aIsForcedShutdown, aExitCode);
		}
		
		public void OnApplicationCloseRequest(Boolean aIsForcedShutdown, Int32 aExitCode)
		{
			if (_applicationCloseRequest != null)
				_applicationCloseRequest(this, new ApplicationCloseRequestEventHandlerArgs(aIsForcedShutdown, aExitCode));
		}


		#endregion

		#region Plugin-related methods and properties  (including LoadPlugins, UnloadPlugins, CloseAllPluginItems etc.)

		/// <summary>
		/// Loads plugins active for the application.
		/// </summary>
		public void LoadPlugins()
		{
			_state = AppHostState.Loading;
			var pluginAssemblies = QualaLin.NonVisual.Support.AppController.ActiveApplication.PluginAssemblies;
			foreach(var pluginAssembly in pluginAssemblies)
				LoadPlugin(pluginAssembly);
			// All assemblies are loaded before any plugin registers, so every plugin exists when
			// Register runs. Plugins register in load order and receive the parameters passed to
			// Initialize.
			_plugins = (IPlugin[])_pluginCollection.ToArray(typeof(IPlugin));
			foreach(IPlugin plugin in _plugins)
				plugin.Register(this, _parameters);
			// This runs after Register, so it checks plugin items as they stand once every plugin
			// has registered.
			ValidatePluginsIntegrity();
			_state = AppHostState.Loaded;
		}

		private void LoadPlugin(String aPluginFileName)
		{
			String iPluginInfoInterfaceName = typeof(IPluginInfo).ToString();

			OnLoadPlugin(aPluginFileName);
			System.Reflection.Assembly assembly = Utils.LoadAssemblyFromApplicationCurrentDirectory(aPluginFileName);
			
			if (assembly != null)
			{
				Type[] types = Utils.LoadTypesFromAssembly(assembly);
				foreach (Type type in types)
				{
					// The interface is matched by its full name string, not by type identity.
					Type iPluginInfoInterface = type.GetInterface(iPluginInfoInterfaceName);
					if (iPluginInfoInterface != null)
					{
						_pluginCollection.Add(((IPluginInfo)Utils.CreateInstance(type)).Plugin);
						// Only the first type implementing IPluginInfo in an assembly is used, so
						// each assembly contributes at most one plugin. An assembly without such a
						// type adds nothing and raises no error.
						return;
					}
				}
			}
			else throw new ApplicationException(string.Format("Could not load assembly {0}", aPluginFileName));
		}

		/// <summary>
		/// Unloads all plugins loaded by AppHost.
		/// </summary>
		/// <param name="aIsForceShutdown">Specifies if no questions should be asked to plugins that can't be unloaded.</param>
		/// <returns>Returns whether all plugins were successfully unloaded.</returns>
		public bool UnloadPlugins(bool aIsForceShutdown)
		{
			// A forced shutdown skips the query and unloads every plugin regardless of its answer.
			if(!aIsForceShutdown && !CanUnloadPlugins())
				return false;
			if(Plugins != null)
			{
				// While the state is Unloading, CloseNonModalForm closes items without asking them
				// whether they can unload.
				_state = AppHostState.Unloading;
				foreach(IPlugin plugin in Plugins)
					plugin.Unload();
			}
			_pluginCollection.Clear();
			_state = AppHostState.Unloaded;
			return true;
		}

		/// <summary>
		/// Returns whether all loaded plugins can be unloaded.
		/// </summary>
		private bool CanUnloadPlugins()
		{
			// The state is switched to CanUnloadQuery so plugins being asked can tell a query from
			// a real unload. The finally block restores the previous state even if a plugin
			// throws. The loop stops at the first plugin that refuses, so later plugins are not
			// asked.
			AppHostState lOldState = _state;
			_state = AppHostState.CanUnloadQuery;
			try
			{
				if (Plugins == null)
					return true;
				for (int i = 0; i < Plugins.Length; i++)
					if (!_plugins[i].CanUnload())
						return false;
				return true;
			}
			finally
			{
				_state = lOldState;
			}
		}

		/// <summary>
		/// Closes all plugin items if plugins can be unloaded.
		/// </summary>
		public bool CloseAllPluginItems()
		{
			if (!CanUnloadPlugins())
				return false;

			if (Plugins != null)
				foreach (var plugin in Plugins)
					plugin.ClosePluginItems();
			
			return true;
		}

		/// <summary>
		/// Validates integrity of the loaded plugins
		/// (that is checks if none of the plugin items are dumplicated). </summary>
		private void ValidatePluginsIntegrity()
		{
			ValidatePluginItemsIntegrity();
		}

		/// <summary>
		/// Validates integrity of the plugin items
		/// (that is checks if none of the plugin items are dumplicated). </summary>
		private void ValidatePluginItemsIntegrity()
		{
			List<string> ids = new List<string>();
			foreach(IPlugin plugin in _plugins)
			{
				foreach(PluginItem pluginItem in plugin.PluginItems)
				{
					// Ids are compared across all plugins, not only within one. The first
					// duplicate throws and stops validation.
					if (ids.Contains(pluginItem.Id.ToString()))
						throw new ApplicationException(
							string.Format("Plugin item with duplicate ID of [{0}] has been detected. "
							+ "Please fix by providing each plugin with a unique ID."
							, pluginItem.Id));
					else
						ids.Add(pluginItem.Id.ToString());
				}
			}
		}
		#endregion

		#region State management (State, Enabled properties)

		/// <summary>
		/// Returns current state of AppHost.
		/// </summary>
		[Browsable(false), DefaultValue(AppHostState.Unloaded)]
		public AppHostState State
		{
			get { return _state; }
		}

		/// <summary>
		/// Gets or sets a value indicating if controls are enabled.
		/// </summary>
		/// <remarks>Same as System.Windows.Forms.Control Enabled.</remarks>
		[DefaultValue(true)]
		public bool Enabled
		{
			get { return _enabled; }
			set 
			{ 
				// The event is raised only on an actual change.
				if (_enabled != value)
				{
					_enabled = value;
					OnEnabledChanged();
				}
			}
		}
		#endregion 

		#region Selected plugin item (SelectedPluginItem property) and plugin item messaging (BroadcastMessage, SendMessage methods)

		/// <summary> 
		/// Returns or sets reference to the selected plugin item.
		/// </summary>
		[DefaultValue(null), Browsable(false)]
		public PluginItem SelectedPluginItem
		{
			get { return _selectedPluginItem; }
			set
			{
				// Assigning the current value does nothing and raises no event. Otherwise the old
				// item is deselected first, then the selected event fires, then the new item is
				// told it is selected.
				if (_selectedPluginItem == value)
					return;
				if (_selectedPluginItem != null) _selectedPluginItem.Selected(false);
				_selectedPluginItem = value;
				OnPluginItemSelected(_selectedPluginItem);
				if (_selectedPluginItem != null) _selectedPluginItem.Selected(true);
			}
		}

		/// <summary>
		/// Broadcasts message to all active plugin items.
		/// </summary>
		/// <param name="aSourcePluginItem">Reference to the source plugin item (which is sending the message).</param>
		/// <param name="aMessage">Message itself.</param>
		public void BroadcastMessage(PluginItem aSourcePluginItem, object aMessage)
		{
			foreach(IPlugin plugin in _plugins)
				plugin.BroadcastMessage(aSourcePluginItem, aMessage);
		}

		/// <summary>
		/// Sends message to the specified plugin item.
		/// </summary>
		/// <param name="aSourcePluginItem">Reference to the source plugin item (which is sending the message).</param>
		/// <param name="aTargetPluginItemId">ID of the plugin item to send message to.</param>
		/// <param name="aMessage">Message itself.</param>
		public object SendMessage(PluginItem aSourcePluginItem, Guid aTargetPluginItemId, object aMessage)
		{
			PluginItem pluginItem = GetActivePluginItemById(aTargetPluginItemId);
			// A null result means either that the target is not active or that the receiver
			// replied with null.
			return (pluginItem == null) ? null : pluginItem.ReceiveMessage(aSourcePluginItem, aMessage);
		}
		#endregion

		#region Plugins property

		/// <summary> 
		/// Returns a list of loaded plugins. 
		/// </summary>
		[Browsable(false)]
		public IPlugin[] Plugins
		{
			get { return _plugins; }
		}
		#endregion

		#region Statusbar related (including ClearStatusBar, UpdateStatusBar methods and StatusBarTitleLeft, StatusBarTitleMiddle, StatusBarTitleRight properties)

		/// <summary>
		/// Clears the statusbar.
		/// </summary>
		public void ClearStatusBar()
		{
			if (_statusBarClear != null)
			{
				_statusBarClear(this);
			}
		}

		/// <summary>
		/// Update the statusbar.
		/// </summary>
		public void UpdateStatusBar()
		{
			if (_statusBarUpdate != null)
				_statusBarUpdate(this);
		}

		/// <summary>
		/// Updates the statusbar caption on the left.
		/// </summary>
		public string StatusBarTitleLeft
		{
			// The value is not stored. Setting it only raises the title event, and nothing happens
			// without a subscriber.
			set
			{
				if (_statusBarTitleUpdate != null)
				{
					_statusBarTitleUpdate(this, new StatusBarTitleEventHandlerArgs(StatusBarTitle.Left, value));
				}
			}
		}

		/// <summary>
		/// Updates the statusbar caption in the middle.
		/// </summary>
		public string StatusBarTitleMiddle
		{
			set
			{
				if (_statusBarTitleUpdate != null)
				{
					_statusBarTitleUpdate(this, new StatusBarTitleEventHandlerArgs(StatusBarTitle.Middle, value));
				}
			}
		}

		/// <summary>
		/// Updates the statusbar caption on the right.
		/// </summary>
		public string StatusBarTitleRight
		{
			set
			{
				if (_statusBarTitleUpdate != null)
				{
					_statusBarTitleUpdate(this, new StatusBarTitleEventHandlerArgs(StatusBarTitle.Right, value));
				}
			}
		}

		#endregion

		#region PluginItem event triggering methods and PluginItem-related methods (including GetPluginItemById, OpenPluginItem, ClosePluginItem)

		/// <summary>
		/// Returns true when a handler cancels the open. Handlers may replace the launch
		/// parameters, which are passed back through aParameters. With no subscriber the open is
		/// never cancelled and the parameters are unchanged.
		/// </summary>
		public bool OnOpenPluginItemCancelled(PluginItem aPluginItem, ref object aParameters)
		{
			if (_pluginItemOpen == null)
				return false;
			OpenPluginItemEventHandlerArgs lArguments = new OpenPluginItemEventHandlerArgs(aPluginItem, aParameters);
			_pluginItemOpen(this, lArguments);
			aParameters = lArguments.Parameters;
			return lArguments.Cancelled;
		}

		public void OnLoadPlugin(String aPluginFileName)
		{
			if (_pluginLoading != null)
				_pluginLoading(this, new PluginLoadingEventHandlerArgs(aPluginFileName));
		}

		/// <summary>
		/// Triggers ClosePluginItem event.
		/// </summary>
		/// <param name="aPluginItem">Plugin item object to pass to the event subscriber(s).</param>
		public void OnClosePluginItem(PluginItem aPluginItem)
		{
			if (_pluginItemClose != null)
				_pluginItemClose(this, new PluginItemEventHandlerArgs(aPluginItem));
		}

		private void LogPluginItemClose(PluginItem aPluginItem)
		{
			if (aPluginItem != null)
			{
				// The dialog result is logged only for modal categories.
				string lModalDialogResult = new PluginItemCategoryType(aPluginItem.Category).IsModalForm ? aPluginItem.ModalFormDialogResult.ToString() : "N/A";
				AppController.Log.Write(
					string.Format("Closing {1}   ( Category: {0},  DialogResult: {2} )", aPluginItem.Category, aPluginItem.Caption, lModalDialogResult),
					"PluginItem", "Close", aPluginItem.PluggableClassType);
			}
			else AppController.Log.Write("Attempting to close an non-existant plugin item.",
				"PluginItem", "Close");
		}

		private void LogPluginItemOpen(PluginItem aPluginItem)
		{
			AppController.Log.Write(string.Format("Opening {0}", aPluginItem.Caption),
				"PluginItem", "Open", aPluginItem.PluggableClassType);
		}

		/// <summary>
		/// Triggers _pluginItemSelected event.
		/// </summary>
		/// <param name="aPluginItem">PluginItem to send in _pluginItemSelected EventArgs.</param>
		public void OnPluginItemSelected(PluginItem aPluginItem)
		{
			if (_pluginItemSelected != null)
				_pluginItemSelected(this, new PluginItemEventHandlerArgs(aPluginItem));
		}

		/// <summary>
		/// Triggers _enabledChange event.
		/// </summary>
		public void OnEnabledChanged()
		{
			if (_enabledChanged == null)
				return;
			// Target is the target of the last delegate in the invocation list, so only that
			// subscriber decides whether the call is marshalled. Invoke blocks until the UI thread
			// has run every handler.
			ISynchronizeInvoke lSynchronizeInvoke = _enabledChanged.Target as ISynchronizeInvoke;
			if (lSynchronizeInvoke != null && lSynchronizeInvoke.InvokeRequired)
				lSynchronizeInvoke.Invoke(_enabledChanged, new object[] { this });
			else
				_enabledChanged(this);
		}

		/// <summary>
		/// Gets plugin item object by plugin item Id.
		/// </summary>
		/// <param name="aPluginItemId">ID to get plugin item by.</param>
		/// <returns>Reference to the plugin item.</returns>
		public PluginItem GetPluginItemById(Guid aPluginItemId)
		{
			// Requires LoadPlugins to have run. It searches every loaded item, active or not, and
			// throws if no item matches instead of returning null.
			foreach(IPlugin plugin in _plugins)
				foreach(PluginItem pluginItem in plugin.PluginItems)
					if (pluginItem.Id == aPluginItemId)
						return pluginItem;
			throw new ApplicationException(String.Format("Plugin Item with Id={0} does not exist.", aPluginItemId.ToString())); 
		}

		/// <summary>
		/// Gets plugin item object by plugin item PluggableClassAssembly, PluggableClassType and Category.
		/// </summary>
		/// <param name="aAssemblyPartialFileName">The of assembly to get plugin item by.</param>
		/// <param name="aFullyQualifiedClassName">The class to get plugin item by.</param>
		/// <param name="aPluginItemCategory">The catagory to get plugin item by.</param>
		/// <returns>Reference to the plugin item.</returns>
		private PluginItem GetPluginItemByAssemblyAndType(string aAssemblyPartialFileName, string aFullyQualifiedClassName, PluginItemCategory aPluginItemCategory)
		{
			foreach (IPlugin plugin in _plugins)
				foreach (PluginItem pluginItem in plugin.PluginItems)
					if (string.Compare(pluginItem.PluggableClassAssembly, aAssemblyPartialFileName, true) == 0 &&
						string.Compare(pluginItem.PluggableClassType, aFullyQualifiedClassName, true) == 0 &&
						pluginItem.Category == aPluginItemCategory)
						return pluginItem;
			throw new ApplicationException(string.Format("Plugin Item with PluggableClassAssembly=[{0}] and PluggableClassType=[{1}] does not exist.", aAssemblyPartialFileName, aFullyQualifiedClassName));
		}

		/// <summary>
		/// Opens plugin item by the specified plugin item Id.
		/// </summary>
		/// <param name="aPluginItemId">Id of the plugin item to open.</param>
		/// <param name="aParameters">Run-time parameters specified by the host.</param>
		/// <returns>For modal forms - the dialog result; for external processes - exit code; for non-modal forms - null;.</returns>
		public object OpenPluginItem(Guid aPluginItemId, object aParameters)
		{
			return OpenPluginItem(GetPluginItemById(aPluginItemId), aParameters);
		}

		/// <summary>
		/// Opens the specified plugin item.
		/// </summary>
		/// <param name="aPluginItem">The plugin item to open.</param>
		/// <param name="aParameters">Run-time parameters specified by the host.</param>
		/// <returns>For modal forms - the dialog result; for external processes - exit code; for non-modal forms - null;.</returns>
		public object OpenPluginItem(PluginItem aPluginItem, object aParameters)
		{
			CheckIfCanOpenPluginItem(aPluginItem);
			if (OnOpenPluginItemCancelled(aPluginItem, ref aParameters))
				return DialogResult.None;
			switch (aPluginItem.Category)
			{
				// Both non-modal categories return null once shown. Modal categories return the
				// dialog result.
				case PluginItemCategory.NonModalForm:
					ShowNonModalForm(aPluginItem, aParameters);
					return null;
				case PluginItemCategory.NonModalFormFullScreen:
					ShowNonModalForm(aPluginItem, aParameters);
					return null;
				case PluginItemCategory.ModalForm:
					return ShowModalForm(aPluginItem, aParameters);
				case PluginItemCategory.ModalFormResizable:
					return ShowModalForm(aPluginItem, aParameters);
				case PluginItemCategory.ModalFormFullScreen:
					return ShowModalForm(aPluginItem, aParameters);
				case PluginItemCategory.ExternalProcessSynchronous:
					return ShowExternalProcessSynchronous(aPluginItem, aParameters);
				case PluginItemCategory.ExternalProcessAsynchronous:
					ShowExternalProcessAsynchronous(aPluginItem, aParameters);
					return null;
				case PluginItemCategory.BackgroundThread:
					// Background thread items always throw here, after the security checks and the
					// open event have already run.
					throw new ApplicationException("Starting Backgound Thread is not implemented yet.");
			}
			return null;
		}

		/// <summary>
		/// Closes the plugin with the specified plugin item Id.
		/// </summary>
		/// <param name="aPluginItemId">ID of the plugin item to close.</param>
		public void ClosePluginItem(Guid aPluginItemId)
		{
			ClosePluginItem(GetPluginItemById(aPluginItemId));
		}

		/// <summary>
		/// Closes the specified plugin item.
		/// </summary>
		/// <param name="aPluginItem">The plugin item to close.</param>
		public void ClosePluginItem(PluginItem aPluginItem)
		{
			// Items that are null or have not reached the Opened state are ignored.
			if (aPluginItem == null || aPluginItem.State < PluginItemState.Opened)
				return;

			// Modal items raise the close event from OnModalFormClosing instead. That way it fires
			// however the dialog is closed, including from the form's own close button.
			if (!(new PluginItemCategoryType(aPluginItem.Category).IsModalForm))
				OnClosePluginItem(aPluginItem);

			switch (aPluginItem.Category)
			{
				case PluginItemCategory.NonModalForm:
					CloseNonModalForm(aPluginItem, false);
					break;
				case PluginItemCategory.NonModalFormFullScreen:
					CloseNonModalForm(aPluginItem, false);
					break;
				case PluginItemCategory.ModalForm:
					CloseModalForm(aPluginItem);
					break;
				case PluginItemCategory.ModalFormResizable:
					CloseModalForm(aPluginItem);
					break;
				case PluginItemCategory.ModalFormFullScreen:
					CloseModalForm(aPluginItem);
					break;
				case PluginItemCategory.BackgroundThread:
					break;
				case PluginItemCategory.ExternalProcessSynchronous:
					break;
				case PluginItemCategory.ExternalProcessAsynchronous:
					break;
			}
		}

		/// <summary>
		/// Returns reference to either dialog-less user control or
		/// Form to host the plugin.
		/// </summary>
		public Control OnCreateHostControl(PluginItem aPluginItem)
		{
			Control retVal = null;
			if (_hostControlAcquire != null)
				retVal = _hostControlAcquire(this, new PluginItemEventHandlerArgs(aPluginItem));
			else throw new ApplicationException(string.Format("GetHostControl event handler has not been implemented on AppHostAdapter."));
			if (retVal == null)
				throw new ApplicationException(string.Format("Host control has not been created for Non modal Plugin Item '{0}'.", aPluginItem.Caption));
			// The Tag is read back in OnModalFormClosing to find the plugin item. These casts
			// require the host control to be a Form for modal categories.
			retVal.Tag = aPluginItem;
			if (aPluginItem.Category == PluginItemCategory.ModalForm)
			{
				retVal.ClientSize = ((Control)aPluginItem.PluggableObject).Size;
			}
			else if (aPluginItem.Category == PluginItemCategory.ModalFormResizable)
			{
				// The outer size is taken after the client area is fitted to the plugged control,
				// so the resizable dialog cannot shrink below its opening size.
				retVal.ClientSize = ((Control)aPluginItem.PluggableObject).Size;
				((Form)retVal).MinimumSize = retVal.Size;
			}
			// Layout is suspended while the control is added and docked, so the host lays out once
			// when layout resumes.
			retVal.SuspendLayout();
			retVal.Controls.Add((Control)aPluginItem.PluggableObject);
			((Control)aPluginItem.PluggableObject).Dock = DockStyle.Fill;
			retVal.ResumeLayout(true);
			if (new PluginItemCategoryType(aPluginItem.Category).IsModalForm)
			{
				((Form)retVal).CancelButton = aPluginItem.PluggableObject.CancelButton;
				((Form)retVal).AcceptButton = aPluginItem.PluggableObject.AcceptButton;
				((Form)retVal).Closing += new CancelEventHandler(this.OnModalFormClosing);
			}
			return retVal;
		}

		/// <summary>
		/// The Tag set in OnCreateHostControl links the form back to its plugin item. The dialog
		/// result is stored on the item before the close event is raised. The close is cancelled
		/// while the item refuses to unload.
		/// </summary>
		private void OnModalFormClosing(object sender, CancelEventArgs e)
		{
			PluginItem lPluginItem = (PluginItem)((Form)sender).Tag;
			lPluginItem.ModalFormDialogResult = ((Form)sender).DialogResult;
			OnClosePluginItem(lPluginItem);
			e.Cancel = !lPluginItem.CanUnload();
		}

		/// <summary>
		/// The control returned by the handler is ignored. The event only lets the subscriber
		/// refresh the existing host.
		/// </summary>
		public void OnRefreshHostControl(PluginItem aPluginItem)
		{
			if (_hostControlAcquire != null)
				_hostControlAcquire(this, new PluginItemEventHandlerArgs(aPluginItem));
		}

		private void ShowNonModalForm(PluginItem aPluginItem, object aParameters)
		{
			// An item that is already invoked is refreshed with the new parameters instead of
			// being opened a second time.
			if (aPluginItem.State >= PluginItemState.Invoked)
				aPluginItem.RefreshHostControl(aParameters);
			else
			{
				try
				{
					// The current selection is remembered so that closing a full-screen item can
					// restore it.
					aPluginItem.PreviouslySelectedPluginItem = _selectedPluginItem;
					aPluginItem.Load(aParameters);
					// Load may leave the item in a state other than Loaded. That is treated like a
					// failed open and the item is closed without being asked.
					if (aPluginItem.State == PluginItemState.Loaded)
					{
						aPluginItem.CreateHostControl();
						aPluginItem.Invoke();
						SelectedPluginItem = aPluginItem;
					}
					else
						CloseNonModalForm(aPluginItem, true);
				}
				catch
				{
					CloseNonModalForm(aPluginItem, true);
					throw;
				}
			}
		}

		private void CloseNonModalForm(PluginItem aPluginItem, bool aIsErrorWhileOpening)
		{
			// The close goes ahead when opening failed, when the host is unloading plugins, or
			// when the item agrees to unload. In the first two cases the item is not asked.
			if (aIsErrorWhileOpening || State == AppHostState.Unloading || aPluginItem.CanUnload())
			{
				// A plain non-modal item clears the selection only if it is the selected one, or
				// if its opening failed. A full-screen item restores the selection it replaced
				// when it opened.
				if (aPluginItem.Category == PluginItemCategory.NonModalForm)
				{
					if (aIsErrorWhileOpening || SelectedPluginItem == aPluginItem)
						SelectedPluginItem = null;
				}
				else SelectedPluginItem = aPluginItem.PreviouslySelectedPluginItem;
				aPluginItem.PreviouslySelectedPluginItem = null;
				// A release handler is required only once a host control exists. Items that never
				// reached that state are unloaded without raising the event.
				if (aPluginItem.State >= PluginItemState.HostControlCreated)
				{
					aPluginItem.Unload();
					aPluginItem.ReleasePluggableObject();
					if (_hostControlRelease != null)
						_hostControlRelease(this, new PluginItemEventHandlerArgs(aPluginItem));
					else throw new ApplicationException(string.Format("ReleaseHostControl event handler has not been implemented on AppHostAdapter."));
				}
				else
				{
					aPluginItem.Unload();
					aPluginItem.ReleasePluggableObject();
				}
				aPluginItem = null;
			}
		}

		private void CloseModalForm(PluginItem aPluginItem)
		{
			// These cases are logged rather than thrown, so a close request for a missing dialog
			// returns quietly.
			if (aPluginItem == null)
				AppController.Log.WriteError("PluginItem=null." + Environment.NewLine +
					"Note: this error is reported to administrators only. Regular users don't see it.",
					"Plugin item is null", "AppHostAdapter.CloseModalForm()");
			else if (aPluginItem.HostControl == null)
				AppController.Log.WriteError("PluginItem.HostControl=null. PluginItem type: " + aPluginItem.PluggableClassType + Environment.NewLine +
					"Note: this error is reported to administrators only. Regular users don't see it.",
					"Plugin item Host Control is null", "AppHostAdapter.CloseModalForm()");
			else
			{
				// A result closes a dialog shown modally (Mono raises the closing events right
				// away), so Close() would raise them a second time; it is called only without one.
				((Form)aPluginItem.HostControl).DialogResult = aPluginItem.ModalFormDialogResult;
				if (aPluginItem.ModalFormDialogResult == DialogResult.None)
					((Form)aPluginItem.HostControl).Close();
			}
		}

		private object ShowModalForm(PluginItem aPluginItem, object aParameters)
		{
			// A modal item that already has a host control is brought to the front instead of
			// being shown again, and null is returned.
			if (aPluginItem.State >= PluginItemState.HostControlCreated)
			{
				if (aPluginItem.HostControl != null)
					((Form)aPluginItem.HostControl).Activate();
				return null;
			}
			else
			{
				Form lForm = null;
				try
				{
					aPluginItem.PreviouslySelectedPluginItem = _selectedPluginItem;
					aPluginItem.Load(aParameters);
					if (aPluginItem.State == PluginItemState.Loaded)
					{
						lForm = (Form)aPluginItem.CreateHostControl();
						aPluginItem.Invoke();
						SelectedPluginItem = aPluginItem;
					}
					else
					{
						CleanupModalForm(aPluginItem);
						return DialogResult.None;
					}
				}
				catch
				{
					CleanupModalForm(aPluginItem);
					throw;
				}
				// ShowDialog blocks until the dialog closes. Cleanup then restores the selection,
				// unloads the item and disposes the form.
				DialogResult lResult = lForm.ShowDialog();
				CleanupModalForm(aPluginItem);
				return lResult;
			}
		}

		private void CleanupModalForm(PluginItem aPluginItem)
		{
			if (aPluginItem.State >= PluginItemState.HostControlCreated)
			{
				SelectedPluginItem = aPluginItem.PreviouslySelectedPluginItem;
				aPluginItem.PreviouslySelectedPluginItem = null;
				// The form is read before the item is unloaded and released, so it can still be
				// disposed afterwards.
				Form lForm = (Form)aPluginItem.HostControl;
				UnloadAndReleasePluginItem(aPluginItem);
				if (lForm != null)
					((Form)lForm).Dispose();
			}
			else if (aPluginItem.State == PluginItemState.PluggableObjectCreated)
				UnloadAndReleasePluginItem(aPluginItem);
		}

		private void ShowExternalProcessAsynchronous(PluginItem aPluginItem, object aParameters)
		{
			try
			{
				// The item is unloaded and released right after Invoke returns, whether or not it
				// was invoked. This method never waits for the process.
				aPluginItem.Load(aParameters);
				if (aPluginItem.State == PluginItemState.Loaded)
					aPluginItem.Invoke();
				UnloadAndReleasePluginItem(aPluginItem);
			}
			catch
			{
				UnloadAndReleasePluginItem(aPluginItem);
				throw;
			}
		}

		private object ShowExternalProcessSynchronous(PluginItem aPluginItem, object aParameters)
		{
			// An item that already has a host control is not started again, and null is returned.
			if (aPluginItem.State >= PluginItemState.HostControlCreated)
				return null;
			try
			{
				aPluginItem.Load(aParameters);
				if (aPluginItem.State == PluginItemState.Loaded)
				{
					aPluginItem.Invoke();
					aPluginItem.Unload();
					aPluginItem.ReleasePluggableObject();
					// The exit code is read after unload and release, so those calls must leave it
					// intact.
					return aPluginItem.ExternalProcessExitCode;
				}
				else
				{
					UnloadAndReleasePluginItem(aPluginItem);
					return null;
				}
			}
			catch
			{
				UnloadAndReleasePluginItem(aPluginItem);
				throw;
			}
		}

		private void UnloadAndReleasePluginItem(PluginItem aPluginItem)
		{
			aPluginItem.Unload();
			aPluginItem.ReleasePluggableObject();
			aPluginItem = null;
		}

		#endregion
	}
}
