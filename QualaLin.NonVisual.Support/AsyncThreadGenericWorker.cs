namespace QualaLin.NonVisual.Support
{
   /// <summary>AsyncThreadGenericWorker supports creation of a background thread alternate that can 
   /// be runtime useful, opaque to current thread and initiated either implicitly by 
   /// a system like threading timer or model loop or 
   /// creation of a thread directly using the System.Threading namespace.</summary>
   public sealed class AsyncThreadGenericWorker : AsyncThreadWorkerBase
   {     
      /// <summary>
      /// Internal so that code in the same assembly can call or inspect the handlers directly
      /// instead of going through the event.
      /// </summary>
      internal AsyncWorkerPerformWorkDelegate _performWork;
      /// <summary>Provides a work delegate to handle the work completed in a model or 
      /// non model hosted worker thread.</summary>
      public event AsyncWorkerPerformWorkDelegate PerformWork
      {
         add { _performWork += value; }
         remove { _performWork -= value; }
      }

      /// <summary>Performs the work as indicated by the call to Start.</summary>
      protected override void DoWork()
      {
         // With no handler attached the worker does nothing and finishes normally.
         if (_performWork != null)
            _performWork(this);
      }
   }
}
