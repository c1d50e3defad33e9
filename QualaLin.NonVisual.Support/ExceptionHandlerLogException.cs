using System;

namespace QualaLin.NonVisual.Support
{
    /// <summary>
    /// Provides a rule that will log any unhandled exception.
    /// </summary>
    public class ExceptionHandlerLogException : ExceptionHandlerBase
    {
        /// <summary>
        /// Logs the unhandled exception.
        /// </summary>
        /// <param name="aException">The exception to log.</param>
        /// <param name="aIsAppDomainException"></param>
        protected override void HandleException(Exception aException, bool aIsAppDomainException)
        {
            // Every unhandled exception is logged, whatever the value of aIsAppDomainException.
            AppController.Log.WriteException(aException);
        }
    }
}
