using System;
using System.Threading;

namespace QualaLin.NonVisual.Support
{
	public abstract class AsyncThreadWorkerBase : AsyncWorkerBase 
	{
		private	Thread				_thread;
		private	bool					_isBackgoundThread;

		// Derived classes implements this abstract method.
		protected abstract void DoWork();

		#region Propeties

		public bool IsBackgroundThread
		{
			get {return _isBackgoundThread;}
			set {_isBackgoundThread = value;}
		}
		#endregion

		#region AysncWorkerBase methods

		protected override void DoRunAsynchronously()
		{
			// Each call creates a new thread; the field then refers only to the latest one.
			ThreadStart threadStart = new ThreadStart(DoWorkHelper);
		
			_thread = new Thread(threadStart);
			// A background thread does not keep the process alive once foreground threads end.
			_thread.IsBackground = _isBackgoundThread;
			_thread.Name = "AsyncWorkerTaskBase";
			_thread.Start();
		}

		private void DoWorkHelper()
		{
			AssignWorkerThreadApplicationSessionId();
			
			_exception = null;

			SetState(AsyncWorkerStateEnum.Running);

			try
			{
				DoWork();

				// Note that the state may have been set to cancelling by
				// someone.
				if(State == AsyncWorkerStateEnum.Cancelling)
					SetState(AsyncWorkerStateEnum.Cancelled);
				else
					SetState(AsyncWorkerStateEnum.Complete);

				// Completion is signalled after the final state is set, so anything waiting sees it.
				SignalTaskCompletion();
			}
			catch(Exception exception)
			{
				// Reset the abort so the thread unwinds normally and the Terminated state is kept
				// rather than the abort rethrown.
				if(exception is ThreadAbortException)
				{
					SetState(AsyncWorkerStateEnum.Terminated);
					Thread.ResetAbort();
				}
				else
				{
					_exception = exception;
					SetState(AsyncWorkerStateEnum.Failed);
				}

				// The failure is kept in _exception rather than rethrown.
				// However, we gotta signal the task as done.
				SignalTaskCompletion();
			}
		}

		public override	void	Terminate()
		{
			// This may or may not be the last state.  The task may complete
			// with AsyncWorkerBase.State == AsyncWorkerStateEnum.Terminated before
			// we get here.
			SetState(AsyncWorkerStateEnum.Terminating);

			// Requires a started thread; calling before DoRunAsynchronously leaves the field null.
			_thread.Abort();
		}

		public override	bool	CanTerminate {get {return true;}}
		#endregion
	}
}
