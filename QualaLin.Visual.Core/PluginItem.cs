using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// One screen or process a plugin offers. The item creates its pluggable object from
	/// PluggableClassAssembly and PluggableClassType in the application folder, has the host
	/// place it in a host control, shows it and unloads it again. Items of the external process
	/// categories run the executable named by PluggableClassAssembly instead.
	/// </summary>
	[ToolboxItem(false)]
	public class PluginItem
	{
		#region Private fields

		private Guid _id;
		private string _caption;
		private string _description;
		private PluginGroup _group;
		private Icon _icon16x16;
		private Icon _icon32x32;
		private PluginItemCategory _category = PluginItemCategory.NonModalForm;
		private bool _visible = true;
		private SecurityAttributeEnum _requiredSecurityAttribute = SecurityAttributeEnum.Edit;
		private int _requiredSecurityToken;
		private string _tag;
		private string _pluggableClassAssembly;
		private string _pluggableClassType;

		private IPlugin _plugin;
		private IAppHost _appHost;
		private PluginItemState _state = PluginItemState.Unloaded;
		private object _parameters;
		private IPluggable _pluggableObject;
		private Control _hostControl;
		private DialogResult _modalFormDialogResult = DialogResult.None;
		private int _externalProcessExitCode;
		private PluginItem _previouslySelectedPluginItem;

		#endregion

		#region Design-time properties

		/// <summary>
		/// Item Id, unique across all loaded plugins.
		/// </summary>
		public Guid Id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Caption.
		/// </summary>
		public string Caption
		{
			get { return _caption; }
			set { _caption = value; }
		}

		/// <summary>
		/// Description.
		/// </summary>
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		/// <summary>
		/// Group the item is listed in, or null.
		/// </summary>
		[DefaultValue(null)]
		public PluginGroup Group
		{
			get { return _group; }
			set { _group = value; }
		}

		/// <summary>
		/// Small icon, or null.
		/// </summary>
		[DefaultValue(null)]
		public Icon Icon16x16
		{
			get { return _icon16x16; }
			set { _icon16x16 = value; }
		}

		/// <summary>
		/// Large icon, or null.
		/// </summary>
		[DefaultValue(null)]
		public Icon Icon32x32
		{
			get { return _icon32x32; }
			set { _icon32x32 = value; }
		}

		/// <summary>
		/// How the host shows the item.
		/// </summary>
		[DefaultValue(PluginItemCategory.NonModalForm)]
		public PluginItemCategory Category
		{
			get { return _category; }
			set { _category = value; }
		}

		/// <summary>
		/// Whether the host lists the item.
		/// </summary>
		[DefaultValue(true)]
		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; }
		}

		/// <summary>
		/// Lowest user security attribute that may open the item.
		/// </summary>
		[DefaultValue(SecurityAttributeEnum.Edit)]
		public SecurityAttributeEnum RequiredSecurityAttribute
		{
			get { return _requiredSecurityAttribute; }
			set { _requiredSecurityAttribute = value; }
		}

		/// <summary>
		/// Security token bits that also grant access when all are present in the user's token;
		/// 0 grants nothing.
		/// </summary>
		[DefaultValue(0)]
		public int RequiredSecurityToken
		{
			get { return _requiredSecurityToken; }
			set { _requiredSecurityToken = value; }
		}

		/// <summary>
		/// Free text the pluggable object reads.
		/// </summary>
		[DefaultValue(null)]
		public string Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		/// <summary>
		/// File name, in the application folder, of the assembly holding the pluggable class; for
		/// external process items, of the executable.
		/// </summary>
		public string PluggableClassAssembly
		{
			get { return _pluggableClassAssembly; }
			set { _pluggableClassAssembly = value; }
		}

		/// <summary>
		/// Full name of the pluggable class.
		/// </summary>
		public string PluggableClassType
		{
			get { return _pluggableClassType; }
			set { _pluggableClassType = value; }
		}

		#endregion

		#region Run-time properties

		/// <summary>
		/// Plugin the item belongs to; set when the plugin registers.
		/// </summary>
		[Browsable(false)]
		public IPlugin Plugin
		{
			get { return _plugin; }
		}

		/// <summary>
		/// The host; set when the plugin registers.
		/// </summary>
		[Browsable(false)]
		public IAppHost AppHost
		{
			get { return _appHost; }
		}

		/// <summary>
		/// Life cycle state.
		/// </summary>
		[Browsable(false)]
		public PluginItemState State
		{
			get { return _state; }
		}

		/// <summary>
		/// The pluggable object while the item is loaded, otherwise null.
		/// </summary>
		[Browsable(false)]
		public IPluggable PluggableObject
		{
			get { return _pluggableObject; }
		}

		/// <summary>
		/// The control hosting the pluggable object, otherwise null.
		/// </summary>
		[Browsable(false)]
		public Control HostControl
		{
			get { return _hostControl; }
		}

		/// <summary>
		/// Dialog result a modal item closes with.
		/// </summary>
		[Browsable(false)]
		public DialogResult ModalFormDialogResult
		{
			get { return _modalFormDialogResult; }
			set { _modalFormDialogResult = value; }
		}

		/// <summary>
		/// Exit code of the last synchronous external process run.
		/// </summary>
		[Browsable(false)]
		public int ExternalProcessExitCode
		{
			get { return _externalProcessExitCode; }
		}

		/// <summary>
		/// Item that was selected when this one opened; the host selects it again on close.
		/// </summary>
		[Browsable(false)]
		public PluginItem PreviouslySelectedPluginItem
		{
			get { return _previouslySelectedPluginItem; }
			set { _previouslySelectedPluginItem = value; }
		}

		/// <summary>
		/// Caption preceded by the group caption, for example "System - Log Viewer".
		/// </summary>
		[Browsable(false)]
		public string GroupQualifiedCaption
		{
			get { return _group == null ? _caption : _group.Caption + " - " + _caption; }
		}

		private bool IsExternalProcess
		{
			get { return _category == PluginItemCategory.ExternalProcessSynchronous || _category == PluginItemCategory.ExternalProcessAsynchronous; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Binds the item to its plugin and the host; called when the plugin registers.
		/// </summary>
		internal void Register(IPlugin aPlugin, IAppHost aAppHost)
		{
			_plugin = aPlugin;
			_appHost = aAppHost;
		}

		/// <summary>
		/// Creates the pluggable object, hidden, from PluggableClassAssembly and PluggableClassType
		/// and loads it. The state is Loaded unless the object cancels its load.
		/// </summary>
		/// <param name="aParameters">Run-time parameters.</param>
		public void Load(object aParameters)
		{
			_parameters = aParameters;
			_modalFormDialogResult = DialogResult.None;
			if (IsExternalProcess)
			{
				_state = PluginItemState.Loaded;
				return;
			}
			_pluggableObject = (IPluggable)Utils.CreateInstance(_pluggableClassAssembly, _pluggableClassType);
			_state = PluginItemState.PluggableObjectCreated;
			if (_pluggableObject is Control)
				((Control)_pluggableObject).Visible = false;
			_pluggableObject.Register(_appHost, this, aParameters);
			bool lIsLoadCancelled = false;
			_pluggableObject.OnLoad(ref lIsLoadCancelled);
			if (!lIsLoadCancelled)
				_state = PluginItemState.Loaded;
		}

		/// <summary>
		/// Has the host create the control that hosts the pluggable object.
		/// </summary>
		/// <returns>The host control.</returns>
		public Control CreateHostControl()
		{
			_hostControl = _appHost.OnCreateHostControl(this);
			_state = PluginItemState.HostControlCreated;
			return _hostControl;
		}

		/// <summary>
		/// Shows the pluggable object and counts the item as open; for external process items,
		/// runs the executable with the run-time parameters as its command line.
		/// </summary>
		public void Invoke()
		{
			string lCommandLine = _parameters == null ? null : _parameters.ToString();
			switch (_category)
			{
				case PluginItemCategory.ExternalProcessSynchronous:
					_externalProcessExitCode = ProcessLauncher.RunSynchronously(AppController.ApplicationCurrentDirectory, _pluggableClassAssembly, lCommandLine, null);
					break;
				case PluginItemCategory.ExternalProcessAsynchronous:
					ProcessLauncher.RunAsynchronously(AppController.ApplicationCurrentDirectory, _pluggableClassAssembly, lCommandLine);
					break;
				default:
					_state = PluginItemState.Invoked;
					_appHost.AddToActivePluginItems(this);
					_pluggableObject.Invoke();
					_state = PluginItemState.Opened;
					break;
			}
		}

		/// <summary>
		/// Hands new run-time parameters to the open pluggable object and lets the host and the
		/// object refresh.
		/// </summary>
		/// <param name="aParameters">Run-time parameters.</param>
		public void RefreshHostControl(object aParameters)
		{
			_parameters = aParameters;
			_pluggableObject.Refresh(aParameters);
			_appHost.OnRefreshHostControl(this);
			_pluggableObject.OnRefreshHostControl();
		}

		/// <summary>
		/// Tells an open item that it was selected or deselected.
		/// </summary>
		/// <param name="aIsSelected">True when selected.</param>
		public void Selected(bool aIsSelected)
		{
			if (_state >= PluginItemState.Opened)
				_state = aIsSelected ? PluginItemState.Active : PluginItemState.Opened;
			if (_pluggableObject != null)
				_pluggableObject.OnSelectPluginItem(aIsSelected);
		}

		/// <summary>
		/// Passes a message to the pluggable object.
		/// </summary>
		/// <returns>The object's reply, or null when nothing is loaded.</returns>
		public object ReceiveMessage(PluginItem aSourcePluginItem, object aMessage)
		{
			return _pluggableObject == null ? null : _pluggableObject.OnReceiveMessage(aSourcePluginItem, aMessage);
		}

		/// <summary>
		/// Returns whether the pluggable object agrees to unload; true when nothing is loaded.
		/// </summary>
		public bool CanUnload()
		{
			return _pluggableObject == null || _pluggableObject.CanUnload();
		}

		/// <summary>
		/// Unloads a loaded pluggable object and stops counting the item as open.
		/// </summary>
		public void Unload()
		{
			if (_pluggableObject != null && _state >= PluginItemState.Loaded)
				_pluggableObject.OnUnload();
			if (_appHost != null)
				_appHost.RemoveFromActivePluginItems(this);
			_state = PluginItemState.Unloaded;
		}

		/// <summary>
		/// Drops the pluggable object and the host control. An object no host control holds is
		/// disposed here; otherwise the host disposes it with its host control.
		/// </summary>
		public void ReleasePluggableObject()
		{
			Control lControl = _pluggableObject as Control;
			if (lControl != null && lControl.Parent == null)
				lControl.Dispose();
			_pluggableObject = null;
			_hostControl = null;
		}

		#endregion
	}
}
