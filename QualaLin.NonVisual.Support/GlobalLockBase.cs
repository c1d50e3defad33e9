/*
 * Wraps a subclass's global lock for use in a using block: Acquire stores the lock type and calls
 * AcquireLock, and Dispose or Release calls ReleaseLock once.
 */
using System;

namespace QualaLin.NonVisual.Support
{
    public abstract class GlobalLockBase : IDisposable
    {
        private LockTypeEnum _lockType;
        /// <summary>
        /// Starts true so disposing an object that was never acquired skips ReleaseLock.
        /// </summary>
        private bool _isDisposed = true;

        protected abstract Guid LockGuid { get ; }
        protected abstract string GlobalResourceName { get; }
        protected abstract LockScope LockScope { get; }
        public abstract bool IsLocked(LockTypeEnum aLockType);
        protected abstract void AcquireLock();
        protected abstract void ReleaseLock();

        protected virtual string LockErrorTemplate
        {
            get
            {
                // Slot 0 takes the start time in general format G; slots 1 and 2 fill the runner
                // and workstation.
                return GlobalResourceName + " is being run by {1} from workstation {2}. The process was started on {0:G}. Please retry in a few minutes.";
            }
        }

        public GlobalLockBase Acquire()
        {
            Acquire(LockTypeEnum.ReadWrite);
            return this;
        }

        public GlobalLockBase Acquire(LockTypeEnum aLockType)
        {
            _lockType = aLockType;
            AcquireLock();
            // Cleared only after AcquireLock returns, so if it throws, a later Dispose does not
            // call ReleaseLock.
            _isDisposed = false;
            return this;
        }

        public void Release()
        {
            Dispose();
        }

        public LockTypeEnum LockType
        {
            get
            {
                return _lockType;
            }
        }

        #region IDisposable Members and dtor

        ~GlobalLockBase()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only an explicit Dispose releases the lock; the finalizer just marks the object
        /// disposed, and repeat calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool aIsDisposingByUser)
        {
            if (!_isDisposed)
            {
                if (aIsDisposingByUser)
                {
                    ReleaseLock();
                }

                _isDisposed = true;
            }
        }
        #endregion
    }
}
