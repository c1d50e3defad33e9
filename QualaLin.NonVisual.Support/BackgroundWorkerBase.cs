using System;
using System.ComponentModel;
using System.Threading;
using System.Timers;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Base class used to either subject another class to be run as a task.
	/// or to be used directly as a component.
	///
	/// - Threads - requires performWork delegate. Can handle both synchronus and asynchronous
	///   method calls. Can use this class as a component and add it to the form.
	///
	/// - Delegates - requires performWork delegate. Can handle both synchronus and asynchronous
	///   method calls. Can use this class as a component and add it to the form.
	///   
	/// - User supplied - different task class is wired into the base class and then run either
	///   synchronously or asynchronously. This can also be run from a form using the visual
	///   designer. Even though you cannot run the background worker as a component at
	///   least the form designer will keep your settings.
	///   
	/// </summary>
	public class BackgroundWorkerBase : Component, IRunnable
	{
		private bool _hasUserSuppliedAsyncWorker;
		protected AsyncWorkerTypeEnum _asyncWorkerType;
		protected AsyncWorkerPerformWorkDelegate _performWork;
		protected AsyncWorkerBase _asyncWorker;
		protected AsyncWorkerStateChangedDelegate _stateChanged;
		protected AsyncWorkerProgressChangedDelegate _progressChanged;


		#region Constructors

		public BackgroundWorkerBase(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public BackgroundWorkerBase()
		{
			///
			/// This call is required by the Windows.Forms Designer.
			///
			InitializeComponent();
		}
		#endregion


		#region Dispose

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion


		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		private System.ComponentModel.Container components = null;

		#region Properties

		[Browsable(false)]
		public bool IsRunning
		{
			// Reports false, not an exception, before any worker exists; most other members below
			// dereference the worker directly and need a run to have started.
			get { return (_asyncWorker == null || !_asyncWorker.IsRunning) ? false : true; }
		}

		[Browsable(false)]
		public object[] OutputParameters
		{
			get { return _asyncWorker.OutputParameters; }
		}
		#endregion


		#region Methods

		/// <summary>
		/// Add custom async worker of your choice.
		/// </summary>
		public void InitializeInternalWorker(AsyncWorkerBase aAsyncWorker)
		{
			// The supplied worker is used only when AsyncType is UserSupplied; the other types
			// replace it on the next run.
			_asyncWorker = aAsyncWorker;
			_hasUserSuppliedAsyncWorker = true;
		}

		public bool RunSynchronously(IdleProcessorBase aIdleProcessor, params object[] aInputParameters)
		{
			// DoInitialize creates a new worker for every run under Thread and Delegate, so state
			// from an earlier run is not kept.
			if (!this.DoInitialize()) return false;
			_asyncWorker.RunSynchronously(aIdleProcessor, aInputParameters);
			return this.DoFinalize();
		}

		public bool RunAsynchronously(params object[] aInputParameters)
		{
			if (this.IsAlive) return false;
			if (!this.DoInitialize()) return false;
			_asyncWorker.RunAsynchronously(aInputParameters);
			// Returns at once; completion and failure are reported through the state-changed
			// handler.
			return true;
		}

		protected virtual bool DoInitialize()
		{
			switch (_asyncWorkerType)
			{
				case AsyncWorkerTypeEnum.Thread:
					_asyncWorker = new AsyncThreadGenericWorker();
					((AsyncThreadGenericWorker)_asyncWorker)._performWork = _performWork;
					break;

				case AsyncWorkerTypeEnum.Delegate:
					_asyncWorker = new AsyncDelegateGenericWorker();
					((AsyncDelegateGenericWorker)_asyncWorker)._performWork = _performWork;
					break;

				case AsyncWorkerTypeEnum.UserSupplied:
					// verify that the user has initialized an internal worker
					if (!_hasUserSuppliedAsyncWorker) throw new ApplicationException("When using UserSupplied async worker type you must call Initialize() first.");

					// clear the flag so that the worker class can be reused.
					_hasUserSuppliedAsyncWorker = false;
					break;

				default:
					throw new ApplicationException(string.Format("AsyncWorkerTypeEnum '{0}' is not supported.", _asyncWorkerType));
			}

			// attach event handlers
			_asyncWorker._progressChanged = _progressChanged;
			_asyncWorker._stateChanged = _stateChanged;

			return true;
		}

		protected virtual bool DoFinalize()
		{
			return true;
		}

		[Browsable(false)]
		public Exception Exception
		{
			get { return _asyncWorker.Exception; }
		}

		[Browsable(false)]
		public AsyncWorkerStateEnum State
		{
			get { return _asyncWorker.State; }
		}

		[Browsable(false)]
		public bool IsCancelling
		{
			get { return _asyncWorker.IsCancelling; }
		}

		[Browsable(false)]
		public bool IsFailed
		{
			get { return _asyncWorker.IsFailed; }
		}

		[Browsable(false)]
		public bool IsComplete
		{
			get { return _asyncWorker.IsComplete; }
		}

		[Browsable(false)]
		public bool IsFinished
		{
			get { return _asyncWorker.IsFinished; }
		}

		[Browsable(false)]
		public bool IsCancelledOrTerminated
		{
			get { return _asyncWorker.IsCancelledOrTerminated; }
		}

		[Browsable(false)]
		public bool IsAlive
		{
			get { return (_asyncWorker == null || !_asyncWorker.IsAlive) ? false : true; }
		}

		[Browsable(false)]
		public bool CanTerminate
		{
			get { return _asyncWorker.CanTerminate; }
		}

		public void Cancel()
		{
			_asyncWorker.Cancel();
		}

		public void Terminate()
		{
			_asyncWorker.Terminate();
		}

		public void UpdateTaskProgress(double aPercentComplete)
		{
			_asyncWorker.UpdateTaskProgress(aPercentComplete);
		}

		public void UpdateTaskProgress(string aProgressStatus)
		{
			_asyncWorker.UpdateTaskProgress(aProgressStatus);
		}

		protected void EnsureTaskNotAlive()
		{
			// Used by setters so the worker type cannot change while a worker is still alive.
			if (this.IsAlive) throw new ApplicationException("Cannot change AsyncWorkerType while task is running.");
		}

		public void WaitForTaskCompletion(IdleProcessorBase aIdleProcessor)
		{
			// Returns at once when no worker is alive, including before the first run.
			if (this.IsAlive)
				_asyncWorker.WaitForTaskCompletion(aIdleProcessor);
		}
		#endregion
	}
}
