/*
 * Runs a subclass's DoWork through a delegate's BeginInvoke and turns the outcome into a final
 * worker state. DoWorkHelper marks the worker Running before DoWork; ServiceCallBack, called when
 * the call ends, collects any exception and then signals completion.
 */
using System;
using System.Threading;
using System.Runtime.Remoting.Messaging;
using NV = QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Support
{
   public abstract class AsyncDelegateWorkerBase : AsyncWorkerBase
   {
      protected abstract void DoWork();

      protected override void DoRunAsynchronously()
        {
            ThreadStart DoWorkDelegate = new ThreadStart(DoWorkHelper);
            DoWorkDelegate.BeginInvoke(new AsyncCallback(ServiceCallBack), _stateChanged);
        }

      private void DoWorkHelper()
        {
         AssignWorkerThreadApplicationSessionId();
            SetState(AsyncWorkerStateEnum.Running);
            DoWork();            
        }

        private void ServiceCallBack(IAsyncResult aAsyncResult)
        {
            AsyncResult myResult = (AsyncResult) aAsyncResult;
            ThreadStart DoWorkDelegate = (ThreadStart)myResult.AsyncDelegate;
            _exception = null;
            try
            {
                // EndInvoke rethrows any exception DoWork threw, so a failure lands in the catch
                // and is kept in _exception.
                DoWorkDelegate.EndInvoke(aAsyncResult);
                aAsyncResult.AsyncWaitHandle.Close();                
            }
            catch (Exception ex)
            {
                _exception = ex;
                SetState(AsyncWorkerStateEnum.Failed);                
            }

            // A cancel requested during the run ends as Cancelled; otherwise success becomes
            // Complete and Failed is left unchanged.
            if (State == AsyncWorkerStateEnum.Cancelling)
                SetState(AsyncWorkerStateEnum.Cancelled);
            else if (State != AsyncWorkerStateEnum.Failed)
                SetState(AsyncWorkerStateEnum.Complete);
            SignalTaskCompletion();        
      }         
   }
}
