/*
 * Base user control for plugin pages: a host registers it, then drives it through load, show,
 * refresh, selection, messaging and unload by calling its IPluggable methods, and each call raises
 * the matching event for the page's own code. Register must come first, because loading, closing
 * and task execution read PluginItem and AppHost. Showing has two phases: Invoke raises Showing
 * and makes the control visible, and a one-millisecond timer raises Shown on a later tick. Between
 * them a pending flag blocks unloading and refreshing. Runnable components and optional header and
 * footer controls are registered with it and consulted during unload checks and loading.
 */
namespace QualaLin.Visual.Controls

{
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Globalization;
	
	using System.Drawing;
	using System.Data;
	using System.Windows.Forms;
	using System.Threading;
	
	using QualaLin.Visual.Core;
	using QualaLin.NonVisual.Support;

	
	[Designer(typeof(PluggableUserControlBaseDesigner))]
	[ToolboxItem(false)]
	public class PluggableUserControlBase: QualaLinUserControl, IPluggable
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Windows Forms timer, so Tick runs on the UI thread. With Interval 1 it fires once
		/// pending messages have been processed after Invoke returns, which lets the control paint
		/// before OnShown runs.
		/// </summary>
		private System.Windows.Forms.Timer timer;

		private PluginItem _pluginItem;
		private IAppHost _appHost;
		/// <summary>
		/// Set by Register and replaced by every Refresh call, so it always holds the most recent
		/// parameters given by the host.
		/// </summary>
		private object _parameters;
		
		private IButtonControl _acceptButton;
		private IButtonControl _cancelButton;
		private System.Windows.Forms.Control _startFocusControl;
		
		private QualaLinHeader _qualaLinHeader;
		private QualaLinFooter _qualaLinFooter;
		
		/// <summary>
		/// Created on the first registration. While it stays null, no component counts as running.
		/// </summary>
		private ArrayList _runnableComponents;
		/// <summary>
		/// True from the start of OnShowing until OnShown finishes, or until a Showing handler
		/// throws. While true, CanUnload returns false and Refreshing is not raised.
		/// </summary>
		private bool _isShowingPending;

		#region Public Events

		/// <summary>
		/// Event handlers are kept in private delegate fields rather than field-like events, so
		/// ClearEventHandlers can null them all at once.
		/// </summary>
		private CancelEventHandler _loading;
		[Description("Fired when PluginItem is loading. Can be cancelled. (pluggable user control already has been created; host control is not).")]
		[Category("QualaLin")]
		public event CancelEventHandler Loading {
			add {_loading += value;}
			remove {_loading-= value;}
		}
		
		private NoEventArgsEventHandler _refreshing;
		[Description("Fired when the Plugin Item gets opened when it has been previously opened.")]
		[Category("QualaLin")]
		public event NoEventArgsEventHandler Refreshing {
			add {_refreshing += value;}
			remove {_refreshing-= value;}
		}		

		private NoEventArgsEventHandler _unloading;
		[Description("Fired when Plugin Item is being unloaded.")]
		[Category("QualaLin")]
		public event NoEventArgsEventHandler Unloading {
			add {_unloading += value;}
			remove {_unloading-= value;}
		}
		
		private CancelEventHandler _canUnloadQuery;
		[Description("Fired when Plugin Item queries control to check if can be unloaded.")]
		[Category("QualaLin")]
		public event CancelEventHandler CanUnloadQuery {
			add {_canUnloadQuery += value;}
			remove {_canUnloadQuery-= value;}
		}
		
		private NoEventArgsEventHandler _showing;
		[Description("Fired when Plugin Item is showing (both pluggable user control and host control already created but not visible.")]
		[Category("QualaLin")]
		public event NoEventArgsEventHandler Showing {
			add {_showing += value;}
			remove {_showing-= value;}
		}

		private NoEventArgsEventHandler _shown;
		[Description("Fired when Plugin Item is shown.")]
		[Category("QualaLin")]
		public event NoEventArgsEventHandler Shown {
			add {_shown += value;}
			remove {_shown-= value;}
		}
		
		private ReceiveMessageEventHandler _receivingMessage;
		[Description("Fired when Plugin Item receive a message from another Plugin Item.")]
		[Category("QualaLin")]
		public event ReceiveMessageEventHandler ReceivingMessage {
			add {_receivingMessage += value;}
			remove {_receivingMessage-= value;}
		}

		private SelectionChangingEventHandler _selectionChanging;
		[Description("Fired when Plugin Item has been selected or unselected.")]
		[Category("QualaLin")]
		public event SelectionChangingEventHandler SelectionChanging {
			add {_selectionChanging += value;}
			remove {_selectionChanging-= value;}
		}
		
		#endregion Public Events


		public PluggableUserControlBase()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer = new System.Windows.Forms.Timer(this.components);
			//
			// timer
			// 
			this.timer.Interval = 1;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			//
			//	this
			//
			this.Name = "PluggableUserControlBase";
			this.Size = new System.Drawing.Size(242, 150);
			this.ParentChanged += new System.EventHandler(this.PluggableUserControlBase_ParentChanged);
		}


		/// <summary>
		/// Event fields are cleared only inside the components check, after the container has been
		/// disposed. This releases references to all subscribers.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
					
					QualaLin.Visual.Core.Support.ClearBindings(this);
					ClearEventHandlers();
				}
			}
			base.Dispose(disposing);
		}
		
		#region IPluggable
		
		#region IPluggable Properties
		
		[Browsable(false)]
		public PluginItem PluginItem {
			get {return _pluginItem;}
		}

		[Browsable(false)]
		public object Parameters {
			get {return _parameters;}
		}
		
		/// <summary>
		/// Returns null until Register has supplied a PluginItem.
		/// </summary>
		[Browsable(false)]
		public IPlugin Plugin {
			get {
				if (_pluginItem == null) 
					return null;
				else 	
					return _pluginItem.Plugin;
			}
		}
		
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		Form IPluggable.ParentForm {
			get {return this.ParentForm;}
		}

		[Browsable(false)]
		public IAppHost AppHost {
			get {return _appHost;}
		}

		[Browsable(false)]
		public Control HostControl {
			get {return this.Parent;}
		}

		#endregion IPluggable Properties

		#region IPluggable Methods

		/// <summary>
		/// Must precede OnLoad, Close and ExecuteTask. Each of these dereferences PluginItem or
		/// AppHost, and would throw NullReferenceException on a control that was never registered.
		/// </summary>
		public void Register(IAppHost aAppHost, PluginItem aPluginItem, object aParameters) 
		{
			_appHost = aAppHost;
			_pluginItem = aPluginItem;
			_parameters = aParameters;
		}
		
		public void Refresh(object aParameters) 
		{
			_parameters = aParameters;
		}

		/// <summary>
		/// If no Loading handler is attached, the caller's value of aIsLoadCancelled is left as it
		/// was, so a caller passing true still skips the header update.
		/// </summary>
		public void OnLoad(ref bool aIsLoadCancelled) 
		{
			if (_loading != null) {
				CancelEventArgs vLoadingReturn = new CancelEventArgs(false);
				_loading(this, vLoadingReturn);
				// With several handlers sharing one CancelEventArgs, the Cancel value left by the
				// last handler decides.
				aIsLoadCancelled = vLoadingReturn.Cancel;
			}
			
			// The header gets the item's caption and description only if a header was registered
			// before this call.
			if (! aIsLoadCancelled) 
				UpdateHeaderControlInformation();
		}
		
		/// <summary>
		/// Skipped while a show is pending, so a page still between Showing and Shown never
		/// receives Refreshing.
		/// </summary>
		public void OnRefreshHostControl() 
		{
			if (_refreshing != null && ! _isShowingPending) 
				_refreshing(this);
		}
		
	    public virtual void OnSelectPluginItem(bool aIsSelected) 
	    {
			if (_selectionChanging != null)
				_selectionChanging(this, new SelectionChangingEventHandlerArgs(aIsSelected));
		}

		/// <summary>
		/// With several handlers attached, the multicast delegate returns only the last handler's
		/// result. With none attached, it returns null.
		/// </summary>
		public virtual object OnReceiveMessage(PluginItem aSourcePluginItem, object aMessage) 
		{
			if (_receivingMessage != null) 
				return _receivingMessage(this, new ReceiveMessageEventHandlerArgs(aSourcePluginItem, aMessage));
			else
				return null;
		}
		
		/// <summary>
		/// Refusal has a fixed order: a pending show or a running component refuses before
		/// CanUnloadQuery handlers are even asked. The query is raised only when neither applies.
		/// </summary>
		public bool CanUnload() 
		{
			// dont give the chance to antoher button on a form to close this panel before it has finished
			if (_isShowingPending || IsAnyRunnableComponentRunning) 
				return false;
			else 
			{
				if (_canUnloadQuery != null) 
				{
					// Starts uncancelled, so unloading is allowed unless some handler sets Cancel.
					CancelEventArgs vCanUnloadEventArgs = new CancelEventArgs(false);
					_canUnloadQuery(this, vCanUnloadEventArgs);
					if (vCanUnloadEventArgs.Cancel) 
						return false;
				}
				
				return true;
			}
		}
		
		public void OnUnload() 
		{
			if (_unloading != null) 
				_unloading(this);
		}


		/// <summary>
		/// Raises Showing synchronously. If a handler throws, the exception leaves Invoke before
		/// the control is made visible or the timer is started.
		/// </summary>
		public void Invoke() 
		{
			OnShowing();
			this.Visible = true;
			timer.Start();	// OnShown() will follow

		}

		/// <summary>
		/// Stopping first makes the timer fire only once per Invoke.
		/// </summary>
		private void timer_Tick(object sender, System.EventArgs e)
		{
			timer.Stop();
			OnShown();
		}
		
		public void OnShowing() 
		{
			_isShowingPending = true;
			try 
			{
				if (_showing != null) 
					_showing(this);
			} catch 
			{
				// Resets the flag only on failure, so a failed Showing does not block later
				// unloads. On success the flag stays set until OnShown.
				_isShowingPending = false;	// this.Cursor= Cursors.Default is in OnShown() "finally" block
				throw;
			}
		}

 		public void OnShown() 
 		{
			this.Cursor = Cursors.WaitCursor;
			// Update repaints invalid regions synchronously, so the wait cursor is shown before
			// focus changes and Shown handlers run.
			this.Update();	// display immediately with WatiCursor. Changing the WaitCursor with Cursor.Current = Cursors.Wait; doesn't work if called sequentially (no sleep in between)
			try 
			{
				if (_startFocusControl != null) 
				{
					// Select is tried before Focus. Focus succeeds only for a visible control, and
					// by this point Invoke has already made this control visible.
					if (_startFocusControl.CanSelect) 
						_startFocusControl.Select();	// "_startFocusControl.Focus();" failed in cases (event if the StartfocusControl was on).
					else if (_startFocusControl.CanFocus) 
						_startFocusControl.Focus();	// work only if the control's Visible property is TRUE.
				} 
				
				if (_shown != null)
					_shown(this);
			} finally 
			{
				// Runs even if focusing or a Shown handler throws, so the pending flag and cursor
				// are never left set.
				_isShowingPending = false;
				this.Cursor = Cursors.Default;
			}
		}

		private void PluggableUserControlBase_SelectionChanging(object aSender, SelectionChangingEventHandlerArgs aEventArgs)
		{
			if (aEventArgs.IsSelected && ! this.Focused)
				this.Focus();
		}
		
		
 		/// <summary>
 		/// Throws for modal-form categories. Those must close through the DialogResult overload so
 		/// that a result is recorded.
 		/// </summary>
 		public void Close() 
 		{
			PluginItemCategoryType vPluginItemCategory = new PluginItemCategoryType(this.PluginItem.Category);
			if (vPluginItemCategory.IsModalForm) 
				throw new ApplicationException("Close() with no parameters can not be called on IPluggable of " + PluginItem.Category.ToString() + " type.");
			else 
				AppHost.ClosePluginItem(PluginItem);
		}
   
 		/// <summary>
 		/// Stores the dialog result on the item before asking the host to close it. No category
 		/// check is made here, so it works for any category.
 		/// </summary>
 		public void Close(DialogResult aDialogResult) 
 		{
			PluginItem.ModalFormDialogResult = aDialogResult;
			AppHost.ClosePluginItem(PluginItem);
		}
   
		#endregion IPluggable Methods

		#endregion IPluggable

		#region Helpers
		
		/// <summary>
		/// Shorthand for the full overload, passing null for both the task name override and the
		/// confirmation message override.
		/// </summary>
		public TaskOutput ExecuteTask(TaskRequest aTaskRequest, TaskManagerLocation aTaskManagerLocation, ProgressBarUpdateSourceEnum aProgressBarUpdateSource, 
										bool aIsReportExecutionStepsInLogViewer, bool aIsConfirmTaskStartup) 
		{
			return ExecuteTask(aTaskRequest, aTaskManagerLocation, aProgressBarUpdateSource, null, null, 
										aIsReportExecutionStepsInLogViewer, aIsConfirmTaskStartup);
		}

		public TaskOutput ExecuteTask(TaskRequest aTaskRequest, TaskManagerLocation aTaskManagerLocation, ProgressBarUpdateSourceEnum aProgressBarUpdateSource, 
										string aTaskNameOverride, string aConfirmationMessageOverride,
										bool aIsReportExecutionStepsInLogViewer, bool aIsConfirmTaskStartup) 
		{
			PluginItemCategoryType vPluginItemCategory = new PluginItemCategoryType(this.PluginItem.Category);
			
			// Modal forms use a floating progress bar, with log-viewer reporting forced off and
			// only failure or termination reported. Other categories use an embedded bar, pass the
			// caller's log-viewer flag through, and always report the completion state.
			if (vPluginItemCategory.IsModalForm)
				return QualaLinTaskRunner.ExecuteTask(this, aTaskRequest, true, ProgressBarTypeEnum.Floating, aProgressBarUpdateSource, false,
								aTaskManagerLocation, aTaskNameOverride, aConfirmationMessageOverride, 
								false, false, aIsConfirmTaskStartup, 
								TaskCompletionHandling.ReportTaskFailureAndTermination, false, null);
			else 
				return QualaLinTaskRunner.ExecuteTask(this, aTaskRequest, true, ProgressBarTypeEnum.Embedded, aProgressBarUpdateSource, false,
								aTaskManagerLocation, aTaskNameOverride, aConfirmationMessageOverride, 
								true, aIsReportExecutionStepsInLogViewer, aIsConfirmTaskStartup, 
								TaskCompletionHandling.AlwaysReportCompletionState, true, null);
		}
		
		/// <summary>
		/// Also detaches the ParentChanged and SelectionChanging handlers by value. Delegate
		/// equality matches the same method on the same instance.
		/// </summary>
		private void ClearEventHandlers() 
		{
			_loading = null;
			_refreshing = null;
			_unloading = null;
			_canUnloadQuery = null;
			_showing = null;
			_shown = null;
			_receivingMessage = null;
			_selectionChanging = null;
			this.ParentChanged -= new System.EventHandler(this.PluggableUserControlBase_ParentChanged);
			SelectionChanging -= new SelectionChangingEventHandler(PluggableUserControlBase_SelectionChanging);
		}
		
		private void UpdateHeaderControlInformation() 
		{
			if (_qualaLinHeader != null) 
			{
				_qualaLinHeader.Caption = PluginItem.Caption;
				_qualaLinHeader.Description = PluginItem.Description;
			}
		}
		
		/// <summary>
		/// Duplicates are ignored via ArrayList.Contains, which compares with Equals, so
		/// registering the same component twice leaves one entry.
		/// </summary>
		public void RegisterRunnableComponent(IRunnable aRunnableComponent) 
		{
			if (_runnableComponents == null) 
				_runnableComponents = new ArrayList();
			
			if (! _runnableComponents.Contains(aRunnableComponent)) 
				_runnableComponents.Add(aRunnableComponent);
		}
		
		/// <summary>
		/// Stops at the first component reporting IsRunning; for example, one running component out
		/// of three is enough to make CanUnload refuse.
		/// </summary>
		private bool IsAnyRunnableComponentRunning 
		{
			get 
			{
				if (_runnableComponents == null) 
					return false;
				else 
				{
					foreach (IRunnable vRuner in _runnableComponents) 
					{
						if (vRuner.IsRunning) 
							return true;
					}
					return false;
				}
			}
		}
		
		/// <summary>
		/// Only the most recent registration is kept, and it must happen before OnLoad for the
		/// caption and description to be applied.
		/// </summary>
		internal void RegisterHeaderControl(QualaLinHeader aQualaLinHeader) 
		{
			_qualaLinHeader = aQualaLinHeader;
		}

		internal void RegisterFooterControl(QualaLinFooter aQualaLinFooter) 
		{
			_qualaLinFooter = aQualaLinFooter;
		}
		
		internal QualaLinFooter FooterControl 
		{
			get {
				return _qualaLinFooter;
			}
		}
		
		#endregion Helpers

		#region Public Properties
		
		/// <summary>
		/// Only stored and returned here; this class does not click the button itself.
		/// </summary>
		[Category("QualaLin")]
		[Description("The accept button of the host form. Button is clicked when ENTER key is pressed.")]
		[DefaultValue(null)]
		public IButtonControl AcceptButton {
			get {return _acceptButton;}
			set {
				_acceptButton = value;
			}
		}

		[Category("QualaLin")]
		[Description("The cancel button of the host form. Button is clicked when ESC key is pressed.")]
		[DefaultValue(null)]
		public IButtonControl CancelButton {
			get {return _cancelButton;}
			set {
				_cancelButton = value;
			}
		}

		[Category("QualaLin")]
		[Description("The first control to be focused when Pluggable Control is shown.")]
		[DefaultValue(null)]
		public Control StartFocusControl {
			get {return _startFocusControl;}
			set {
				_startFocusControl = value;
			}
		}
		
		#endregion Public Properties

		private void PluggableUserControlBase_ParentChanged(object sender, System.EventArgs e)
		{
		}
		
	}
	
	#region RequestPageNavigationEventHandlerArgs
		
	/// <summary>
	/// Carries either a navigation mode or an explicit page number; PageNumber is meaningful only
	/// when Mode is PageNavigationMode.PageNumber.
	/// </summary>
	public sealed class RequestPageNavigationEventHandlerArgs: EventArgs
	{
		private PageNavigationMode _mode;
		private int _pageNumber;
		
		/// <summary>
		/// PageNumber mode is rejected here because this constructor supplies no number. That mode
		/// is reachable only through the int constructor.
		/// </summary>
		public RequestPageNavigationEventHandlerArgs(PageNavigationMode aMode) 
		{
			if (aMode == PageNavigationMode.PageNumber) 
				throw new ApplicationException("PageNavigationMode.PageNumber is not allowed in this context.");
			_mode = aMode;
		}
		
		public RequestPageNavigationEventHandlerArgs(int aPageNumber) 
		{
			_mode = PageNavigationMode.PageNumber;
			_pageNumber = aPageNumber;
		}
		
		/// <summary>
		/// Returns null instead of throwing when the text is not an integer.
		/// </summary>
		public static RequestPageNavigationEventHandlerArgs Parse(string aPageNumber) 
		{
			int vPageNumber;
			// NumberStyles.Integer allows surrounding whitespace and a leading sign but no group
			// separators: " 12 " gives page 12, "-3" gives -3, and "1,000" returns null.
			if (Int32.TryParse(aPageNumber, NumberStyles.Integer, NumberFormatInfo.CurrentInfo, out vPageNumber)) 
				return new RequestPageNavigationEventHandlerArgs(vPageNumber);
			else 
				return null;
		}
		
		public PageNavigationMode Mode {
			get {return _mode;}
		}
		
		public int PageNumber {
			get {return _pageNumber;}
		}
		
	}
	
	#endregion RequestPageNavigationEventHandlerArgs

}
