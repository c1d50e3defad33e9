/*
 * Runs a task through a subclass while tracking a state machine, raising state and progress
 * events, and letting callers either start it and return or block until it ends. RunAsynchronously
 * stores the inputs, creates a completion event, sets the running flag and hands off to
 * DoRunAsynchronously; the work calls SignalTaskCompletion when done. WaitForTaskCompletion polls
 * that event, then closes it and clears the running flag, so a worker can start again only after a
 * wait. SetState updates State under the lock and raises StateChanged, moving each handler onto
 * its target's thread when that target requires it. RunSynchronously chains these calls and
 * rethrows the stored exception on failure.
 */
using System;
using System.ComponentModel;

using System.Threading;

using QualaLin.NonVisual;

namespace QualaLin.NonVisual.Support
{
  public abstract class AsyncWorkerBase : IRunnable
  {
    #region Protected Members (utility methods)

    /// <summary>
    /// Guards the state change, the stored exception and the teardown of the completion event;
    /// several state properties read under it as well.
    /// </summary>
    protected object _lockObject = new object();

    /// <summary>
    /// Failure cause: SetState logs it on a move to Failed and RunSynchronously throws it, so a
    /// subclass should assign it before setting Failed.
    /// </summary>
    protected Exception _exception = null;


    private AsyncWorkerStateEnum _state;


    /// <summary>
    /// Created fresh for each run and null when no run is pending; SignalTaskCompletion sets it and
    /// WaitForTaskCompletion closes it.
    /// </summary>
    private ManualResetEvent _runSynchronouslyCompletionEvent = null;


    private object[] _inputParameters = null;
    private object[] _outputParameters = null;


    /// <summary>
    /// Set when a run starts and cleared only by WaitForTaskCompletion, so it stays true after the
    /// work ends until someone waits.
    /// </summary>
    private bool _isRunningServiceFlag;
    #endregion Protected Members





    #region Public Properties

    public bool IsRunning { get { return _isRunningServiceFlag; } }


    public object[] InputParameters { get { return _inputParameters; } }

    public object[] OutputParameters { get { return _outputParameters; } set { _outputParameters = value; } }

    #endregion Public Properties








    #region Protected Task Support

    /// <summary>
    /// Subclasses start the work here and may return before it ends, but the work must call
    /// SignalTaskCompletion or WaitForTaskCompletion keeps polling forever.
    /// </summary>
    protected abstract void DoRunAsynchronously ();




    protected void SignalTaskCompletion ()
    {
      if (_runSynchronouslyCompletionEvent != null)
      {
        _runSynchronouslyCompletionEvent.Set();
      }
    }




  
    // Invokes the specified System.Delegate using the appropriate Invoke mechanism for the target object (i.e.: if the target object is an ISynchronizeInvoke, uses its Invoke());  
    // this is GUI thread safe.
    protected void InvokeDelegateWithThreadSwitch (Delegate aDelegate, EventArgs aEventArgs)
    {
      // Each subscriber is invoked separately so each target's thread needs are checked on their
      // own; a null delegate, meaning no subscribers, does nothing.
      if (aDelegate != null)  foreach (Delegate vDelegate in aDelegate.GetInvocationList())
                                    DoInvokeDelegateWithThreadSwitch(vDelegate, aEventArgs);
    }




  
    private void DoInvokeDelegateWithThreadSwitch (Delegate aDelegate, EventArgs aEventArgs)
    {
      ISynchronizeInvoke vSynchronizeInvoke = aDelegate.Target as ISynchronizeInvoke;   // If the delegate target is an ISynchronizeInvoke, use its Invoke method; else, just dynamic-invoke on this thread.


      // Invoke blocks until the handler finishes on the target's thread; the sender passed is
      // always this worker.
      if (vSynchronizeInvoke != null && vSynchronizeInvoke.InvokeRequired)  vSynchronizeInvoke.Invoke(aDelegate, new object[] {this, aEventArgs});

      else                                                                  aDelegate.DynamicInvoke(new object[] {this, aEventArgs});
    }



   

    protected void SetState (AsyncWorkerStateEnum aAsyncWorkerState)
    {
      // Setting the current state again raises no event.
      if (_state != aAsyncWorkerState)  // Only change the previous state if the new state has changed.
      {
        lock (_lockObject)
        {
          _state = aAsyncWorkerState;


          if (_state == AsyncWorkerStateEnum.Failed)   AppController.Log.WriteException(_exception);
        }


        try
        {
          // Raised outside the lock; if a handler throws, the exception is logged and not passed
          // on, and handlers later in the list are not called.
          InvokeDelegateWithThreadSwitch(_stateChanged, new AsyncWorkerStateChangedEventHandlerArgs(aAsyncWorkerState));
        }
        catch (Exception ex)
        {
          AppController.Log.WriteException(ex);
        }
      }
    }
    #endregion Protected Task Support




    #region Public & Internal Properties Members

    public bool IsFailed { get { return State == AsyncWorkerStateEnum.Failed; } }

    public bool IsCancelling { get { return State == AsyncWorkerStateEnum.Cancelling; } }

    public bool IsComplete { get { return State == AsyncWorkerStateEnum.Complete; } }



    /// <summary>
    /// True for any of the four end states.
    /// </summary>
    public bool IsFinished { get { lock (_lockObject) { return State == AsyncWorkerStateEnum.Cancelled || State == AsyncWorkerStateEnum.Terminated || State == AsyncWorkerStateEnum.Failed ||
                                                                                                                                                                                              State == AsyncWorkerStateEnum.Complete; } } }


    public bool IsCancelledOrTerminated { get { lock (_lockObject) { return State == AsyncWorkerStateEnum.Cancelled || State == AsyncWorkerStateEnum.Terminated; } } }


    /// <summary>
    /// True while work is active: Running, or partway through cancelling or terminating.
    /// </summary>
    public bool IsAlive { get { lock (_lockObject) { return State == AsyncWorkerStateEnum.Running || State == AsyncWorkerStateEnum.Cancelling || State == AsyncWorkerStateEnum.Terminating; } } }
    #endregion Public & Internal Properties




    #region Public Interface

    public event AsyncWorkerStateChangedDelegate StateChanged   // Async-worker's internal state machine has changed.
    {
      add     { _stateChanged += value; }
      remove  { _stateChanged -= value; }
    }


    internal AsyncWorkerStateChangedDelegate _stateChanged;





    public event AsyncWorkerProgressChangedDelegate ProgressChanged   // Async-worker has some task status/progress to report.
    {
      add     { _progressChanged += value; }
      remove  { _progressChanged -= value; }
    }


    internal AsyncWorkerProgressChangedDelegate _progressChanged;











    // [ Properties ] ------------------------------------------------

    // Task results:
    // -------------

    public Exception Exception { get { lock (_lockObject) { return _exception; } } }



    public AsyncWorkerStateEnum State { get { return _state; } }

    public virtual bool CanTerminate { get { return false; } }




    /// <summary>
    /// Only requests cancellation by moving Running to Cancelling; the work has to notice it
    /// through State or IsCancelling and stop itself.
    /// </summary>
    public virtual void Cancel ()     {     if (State == AsyncWorkerStateEnum.Running)  SetState(AsyncWorkerStateEnum.Cancelling);

                                            else                                        throw new ApplicationException("Cannot cancel a task that is not running.");    }




 
    public double RunSynchronously (IdleProcessorBase aIdleProcessor, params object[] aInputParameters)
    {
      StopWatch vTaskDurationTimer = new StopWatch();  vTaskDurationTimer.Start();


      // Throws if the worker is still flagged as running from an earlier run that was never waited
      // on.
      RunAsynchronously(aInputParameters);


      WaitForTaskCompletion(aIdleProcessor);


      // A Cancelled or Terminated run returns normally; only Failed throws.
      if (State == AsyncWorkerStateEnum.Failed)     throw Exception; 


      // The time covers starting, the work and the wait.
      return vTaskDurationTimer.Stop().SecondsElapsed;
    }





    public void RunAsynchronously (params object[] aInputParameters)
    {
      if (_isRunningServiceFlag)  throw new ApplicationException("Cannot run a task that is already running.");


      _inputParameters   = aInputParameters;


      // Made before the flag is set, so a wait started right after this call has an event to block
      // on.
      _runSynchronouslyCompletionEvent = new ManualResetEvent(false);


      try
      {
        _isRunningServiceFlag = true;

        DoRunAsynchronously();
      }
      catch
      {
        // If starting throws, the event is set so a later wait returns at once instead of polling
        // forever.
        SignalTaskCompletion();

        throw;
      }
    }






 
    public void WaitForTaskCompletion (IdleProcessorBase aIdleProcessor)
    {
      // Polls in 100 ms steps so the caller's idle processor runs between checks; a 350 ms task
      // gives about three OnIdle calls. With no event, because nothing was started or the run was
      // already waited on, it returns at once.
      while (_runSynchronouslyCompletionEvent != null && !_runSynchronouslyCompletionEvent.WaitOne(100, false))
                                                                if (aIdleProcessor != null) aIdleProcessor.OnIdle();


      // Teardown under the lock resets the worker for the next RunAsynchronously.
      if (_runSynchronouslyCompletionEvent != null)   lock (_lockObject)
                                                      {
                                                        _runSynchronouslyCompletionEvent.Close();   _runSynchronouslyCompletionEvent = null;


                                                        _isRunningServiceFlag = false;
                                                      }
    }





    /// <summary>
    /// Raised like state changes, on each subscriber's thread where needed; unlike SetState, an
    /// exception from a handler reaches the caller.
    /// </summary>
    public void UpdateTaskProgress (double aPercentComplete)
    {
      InvokeDelegateWithThreadSwitch(_progressChanged, new AsyncWorkerProgressChangedEventHandlerArgs(aPercentComplete));
    }






    public void UpdateTaskProgress (string aProgressStatus)
    {
      InvokeDelegateWithThreadSwitch(_progressChanged, new AsyncWorkerProgressChangedEventHandlerArgs(aProgressStatus));
    }







    /// <summary>
    /// The default refuses; a subclass that supports termination overrides this and CanTerminate,
    /// which reports false here.
    /// </summary>
    public virtual void Terminate ()
    {
      throw new ApplicationException("This task type does not support task termination.");
    }
    #endregion Public Interface





    protected void AssignWorkerThreadApplicationSessionId ()
    {
      AppController.SourceApplicationSessionId = AppController.ApplicationSessionId;
    }
  }
}
