/*
 * Adds host-aware UI behaviour to a background worker. It finds an application host either from an
 * explicit Initialize call or through the pluggable user control that hosts it. During
 * initialization it takes an embedded, floating or no progress bar from that host and subscribes
 * to the async worker's state and progress events. When work starts it either disables the host or
 * shows the bar, and on cancelling, termination, completion or failure it re-enables the host or
 * hides the bar. Configuration setters refuse changes while the worker is alive, and subclasses
 * hook into cancellation and disposal through two virtual methods.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Core;

namespace QualaLin.Visual.Controls
{
	public class QualaLinBackgroundWorkerBase : BackgroundWorkerBase
	{
		public QualaLinBackgroundWorkerBase()
			: base()
		{
		}
		public QualaLinBackgroundWorkerBase(System.ComponentModel.IContainer container)
			: base(container)
		{
		}

		/// <summary>
		/// Set only by Initialize(IAppHost); while it is null, AppHost falls back to the component
		/// host's AppHost.
		/// </summary>
		private QualaLin.Visual.Core.IAppHost _appHost;
		private bool _canCancel;
		private PluggableUserControlBase _componentHost;
		/// <summary>
		/// Read once in DoInitialize to pick which of the host's bars goes into _iProgressBar.
		/// </summary>
		private ProgressBarTypeEnum _progressBarType = ProgressBarTypeEnum.Embedded;
		/// <summary>
		/// When a bar is in use this flag is passed to Show; without a bar it decides whether
		/// AppHost.Enabled is turned off while running.
		/// </summary>
		private bool _isDisableAppHost = true;
		/// <summary>
		/// Selects between progress reported by the task and an AutoUpdate timed by
		/// _expectedCompletionTimeSeconds.
		/// </summary>
		QualaLin.NonVisual.Support.ProgressBarUpdateSourceEnum _progressBarUpdateSource = QualaLin.NonVisual.Support.ProgressBarUpdateSourceEnum.SuppliedByTask;
		/// <summary>
		/// Null when ProgressBarType is None, which makes the state and progress handlers fall back
		/// to toggling AppHost.Enabled or doing nothing.
		/// </summary>
		protected IProgressBar _iProgressBar;
		protected string _progressCaption;
		protected string _progressStatusForAutoUpdate;
		/// <summary>
		/// Seconds handed to AutoUpdate; stays 60 unless a subclass sets it before the Running
		/// state.
		/// </summary>
		protected int _expectedCompletionTimeSeconds = 60;

		[Browsable(false)]
		[DefaultValue(null)]
		public PluggableUserControlBase ComponentHost
		{
			get { return this._componentHost; }
			// At runtime the worker registers itself with the new host; a null value only clears
			// the field and registers nothing.
			set
			{
				_componentHost = value;
				if (!(this.DesignMode) && _componentHost != null)
					_componentHost.RegisterRunnableComponent(this);
			}
		}

		public override System.ComponentModel.ISite Site
		{
			get
			{
				return base.Site;
			}
			set
			{
				base.Site = value;
				// In the designer the root component of the design surface becomes the component
				// host, so AppHost resolves without RegisterRunnableComponent; a root of another
				// type gives null through the as cast.
				if (value != null && this.DesignMode)
				{
					IDesignerHost host = (IDesignerHost)value.GetService(typeof(IDesignerHost));
					this._componentHost = host.RootComponent as PluggableUserControlBase;
				}
			}
		}


		[Browsable(false)]
		public QualaLin.Visual.Core.IAppHost AppHost
		{
			// An explicit app host wins; otherwise the component host's AppHost is used, and null
			// results when neither is set.
			get { return this._appHost != null ? this._appHost : (this._componentHost != null ? this._componentHost.AppHost : null); }
		}

		[Browsable(false)]
		public bool IsInitialized
		{
			// Becomes true as soon as any host resolves, including through ComponentHost alone.
			get { return this.AppHost != null; }
		}

		[Description("SuppliedByTask expects the task will report progress or that you will call UpdateProgress on the Task from within the PerformWork event handler. Use SuppliedByExpectedCompletionTime when the task does not report progress and you have to estimate how long it would take."), DefaultValue(QualaLin.NonVisual.Support.ProgressBarUpdateSourceEnum.SuppliedByTask), Category("QualaLin")]
		public QualaLin.NonVisual.Support.ProgressBarUpdateSourceEnum ProgressBarUpdateSource
		{
			get { return this._progressBarUpdateSource; }
			set
			{
				CheckIfPropertyCanBeChanged();
				this._progressBarUpdateSource = value;
			}
		}

		[Category("QualaLin"), DefaultValue(false), Description("Set this true if you will allow the user to cancel the operation. For any multi-step operations, you should check in the PerformWork event handler if the task has been cancelled.")]
		public bool CanCancel
		{
			get { return this._canCancel; }
			set
			{
				CheckIfPropertyCanBeChanged();
				this._canCancel = value;
			}
		}

		[DefaultValue(ProgressBarTypeEnum.Embedded), Description("An embedded progress bar is shown within the QualaLin status bar, while a floating progress bar is shown as a separate dialog."), Category("QualaLin")]
		public ProgressBarTypeEnum ProgressBarType
		{
			get { return this._progressBarType; }
			set
			{
				CheckIfPropertyCanBeChanged();
				this._progressBarType = value;
			}
		}

		[DefaultValue(true), Category("QualaLin"), Description("Specifies whether to disable application user interface while running background operation.")]
		public bool IsDisableAppHost
		{
			get { return _isDisableAppHost; }
			set
			{
				CheckIfPropertyCanBeChanged();
				_isDisableAppHost = value;
			}
		}

		public void Initialize(IAppHost aAppHost)
		{
			// Both Initialize overloads fail once a host is resolvable, even when it came from
			// ComponentHost rather than an earlier Initialize call.
			if (this.IsInitialized) 
				throw new ApplicationException("QualaLinBackgroundWorker has been already initialized.");
			this._appHost = aAppHost;
		}

		public void Initialize(PluggableUserControlBase aComponentHost)
		{
			if (this.IsInitialized)
				throw new ApplicationException("QualaLinBackgroundWorker has been already initialized.");
			this.ComponentHost = aComponentHost;
		}

		protected override bool DoInitialize()
		{
			// Fails before the base initialization runs, so nothing is subscribed when no host can
			// be found.
			if (this.AppHost == null)
				throw new ApplicationException("QualaLinBackgroundWorker must be either hosted by a pluggable user control or initialized with an instance of AppHost.");

			base.DoInitialize();

			// Subscriptions are made after base.DoInitialize, since they attach to the
			// _asyncWorker that the base works with.
			_asyncWorker.StateChanged += _asyncWorker_StateChanged;
			_asyncWorker.ProgressChanged += _asyncWorker_ProgressChanged;
			// Example: Embedded takes AppHost.EmbeddedProgressBar, Floating takes
			// AppHost.FloatingProgressBar, None leaves the field null.
			_iProgressBar = (_progressBarType == ProgressBarTypeEnum.None) ? null : ((_progressBarType == ProgressBarTypeEnum.Embedded) ? this.AppHost.EmbeddedProgressBar : this.AppHost.FloatingProgressBar);
			return true;
		}

		void _asyncWorker_StateChanged(AsyncWorkerBase aAsyncWorker, AsyncWorkerStateChangedEventHandlerArgs aEventArgs)
		{
			switch (aEventArgs.State)
			{
				case AsyncWorkerStateEnum.Running:
					if (this._iProgressBar == null)
						AppHost.Enabled = !_isDisableAppHost;
					else
					{
						// The bar starts with a marquee animation, and OnCancel is supplied as the
						// callback the bar uses for cancellation.
						this._iProgressBar.Show(this._isDisableAppHost, this._progressCaption, ShowProgressBarEnum.MarqueeAnimation, this._canCancel, OnCancel);
						// Only in the expected-time mode does the bar advance by itself, using the
						// status text and the expected seconds.
						if (this._progressBarUpdateSource == QualaLin.NonVisual.Support.ProgressBarUpdateSourceEnum.SuppliedByExpectedCompletionTime)
							this._iProgressBar.AutoUpdate(this._progressStatusForAutoUpdate, _expectedCompletionTimeSeconds);
					}
					break;
				// Cancelling already restores the UI, so the bar closes or the host re-enables
				// as soon as cancellation is requested, before the task ends.
				case AsyncWorkerStateEnum.Cancelling:
				case AsyncWorkerStateEnum.Terminated:
				case AsyncWorkerStateEnum.Complete:
				case AsyncWorkerStateEnum.Failed:
					// The host is re-enabled unconditionally, whatever _isDisableAppHost was.
					if (this._iProgressBar == null)
						AppHost.Enabled = true;
					else
						this._iProgressBar.Hide();
					break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The cleanup hook runs only on managed disposal and before the base releases its own
			// resources.
			if (disposing)
				BackgroundWorkerCleanUp();
			base.Dispose(disposing);
		}

		void _asyncWorker_ProgressChanged(AsyncWorkerBase aAsyncWorker, AsyncWorkerProgressChangedEventHandlerArgs aEventArgs)
		{
			if (this._iProgressBar == null) return;
			// Numeric reports set the percentage; any other report replaces the status text.
			if (aEventArgs.IsNumericProgress)
				this._iProgressBar.Update(aEventArgs.PercentComplete);
			else
				this._iProgressBar.Update(aEventArgs.ProgressStatus);
		}

		#region Progress Bar handling code

		/// <summary>
		/// Runs the Cancelling hook, then blocks until the task finishes, using a
		/// WindowsFormsIdleProcessor during the wait.
		/// </summary>
		private void OnCancel()
		{
			Cancelling();
			if (_asyncWorker != null)
				_asyncWorker.WaitForTaskCompletion(new WindowsFormsIdleProcessor());
		}

		/// <summary>
		/// Empty here; an override must do the actual cancel request, since OnCancel only waits
		/// afterwards.
		/// </summary>
		protected virtual void Cancelling()
		{
		}

		protected virtual void BackgroundWorkerCleanUp()
		{
		}

		#endregion

		#region Utility methods

		/// <summary>
		/// Every configurable setter calls this; changes pass before a worker exists or once it is
		/// no longer alive.
		/// </summary>
		protected void CheckIfPropertyCanBeChanged()
		{
			if (this._asyncWorker != null && this._asyncWorker.IsAlive)
				throw new ApplicationException("Cannot change Property while task is running.");
		}

		#endregion
	}
}
