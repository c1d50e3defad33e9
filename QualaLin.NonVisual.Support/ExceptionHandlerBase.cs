using System;
using System.Linq;

namespace QualaLin.NonVisual.Support
{
    /// <summary>
    /// Sets up exception handler that automatically handle and provide mecahnism to
    /// log exceptions. This handler automatically catches and handles domain-wide 
    /// unhandled exceptions.
    /// </summary>
    public abstract class ExceptionHandlerBase
    {
        /// <summary>
        /// Implements the actual logic to handle the exception. For example,
        /// log the exceptoon and show a message box.
        /// </summary>
        /// <param name="aException">The exception to handle.</param>
        /// <param name="aIsAppDomainException">True indicates that the exception is an
        /// unhandled exception from within the current App domain.</param>
        protected abstract void HandleException(Exception aException, bool aIsAppDomainException);

        /// <summary>
        /// Sets up the current app for catching various unexpected
        /// unhandled exceptions.
        /// </summary>
        /// <remarks>This code currently only attaches to the domain wide unhandled exception event.
        /// </remarks>
        public virtual void SetupExceptionHandlers()
        {
            // Removing the handler before adding it means repeated setup calls still attach it
            // only once per instance.
            AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(this.OnUnhandledException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(this.OnUnhandledException);
        }

        /// <summary>
        /// Handles the event that gets raised when an unexpected exception occurs 
        /// in this application domain.
        /// </summary>
        /// <param name="aSender">The source of the event.</param>
        /// <param name="aArguments">Exception data.</param>
        /// <remarks>HandleException is wrapped in a try-catch since we cannot afford to
        /// have any code related to handling exceptions cause a nasty crash.</remarks>
        private void OnUnhandledException(object aSender, UnhandledExceptionEventArgs aArguments)
        {
            // ExceptionObject is typed as object, so an exception object that is not an Exception
            // fails this cast; that failure is swallowed along with any failure in
            // HandleException.
            try { this.HandleException((Exception)aArguments.ExceptionObject, true); }
            catch { } // Swallow exception
        }

    }
}
