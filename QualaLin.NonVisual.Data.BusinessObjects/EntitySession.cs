using System;
using System.Data;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
    /// <summary>
    /// Interface contract to make a BusinessObject data base independant. 
    /// All BusinessObjects are designed to persist themselves via an
    /// EntitySession implementation that is also coded to be data base
    /// independant, ie. it deals with opening and closing connections
    /// to the db and retrieving and updating BusinessObjects.
    /// </summary>
    public abstract class EntitySession : IDisposable
    {
        private bool _isDisposed;

        public abstract void Open();

        public abstract ConnectionState State { get; }

        public abstract EntitySession Clone();

        /// <summary>
        /// Runs only if Dispose was never called, and frees only unmanaged resources, because
        /// managed objects may already have been finalized.
        /// </summary>
        ~EntitySession()
        {
            //If it'sn't been disposed already then do so now.
            Dispose(false);
        }
        
        /// <summary>
        /// Same as Dispose, so a closed session stays disposed and a second Close frees nothing.
        /// </summary>
        public void Close()
        {
            Dispose();
        }

        protected virtual void FreeManagedResources()
        {
        }

        protected virtual void FreeUnmanagedResources()
        {
        }

        public void Dispose()
        {
            //true = IDispoable.Dispose is being called by consuming code
            //and
            //not from finalizer, so we're free to free everything including managed resources.
            Dispose(true);
            // The resources are already freed, so the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag makes sure resources are freed at most once. Overrides must call this base
        /// method or the flag is never set.
        /// </summary>
        protected virtual void Dispose(bool aIsDisposingByUser)
        {
            if (!_isDisposed)
            {
                if (aIsDisposingByUser)
                    FreeManagedResources();

                FreeUnmanagedResources();

                //Set a flag to say we've been disposed so the finalizer doesn't call this again.
                _isDisposed = true;
            }
        }
    }
}
