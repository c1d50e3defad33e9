using System;

namespace QualaLin.NonVisual.Support
{
    /// <summary>
    /// This is the base class for logging class
    /// </summary>
    public abstract class LogBase
    {
        /// <summary>
        /// This field holds a flag to enable or disable the log write process
        /// </summary>
        private bool _isEnabled = true;
        /// <summary>
        /// Set or return _isEnabled
        /// </summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        /// <summary>
        /// Write a message to log
        /// </summary>
        /// <param name="aMessage">The message that is written to Log</param>
        public void Write(string aMessage)
        {
            // Messages with no explicit category date are filed under today's date, with no time
            // part.
            Write(aMessage, false, DateTime.Today);
        }
        /// <summary>
        /// Write a message to log
        /// </summary>
        /// <param name="aMessage">The message that is written to Log</param>
        /// <param name="aCategory">The category of aMessage (use '\' for sub-categories)</param>
        public void Write(string aMessage, params string[] aCategory)
        {
            Write(aMessage, false, DateTime.Today, aCategory);
        }
        /// <summary>
        /// Write a message to log
        /// </summary>
        /// <param name="aMessage">The message that is written to Log</param>
        /// <param name="aCategoryDateTime">The categoryDateTime of aMessage</param>
        /// <param name="aCategory">The category of aMessage (use '\' for sub-categories)</param>
        public void Write(string aMessage, DateTime aCategoryDateTime, params string[] aCategory)
        {
            Write(aMessage, false, aCategoryDateTime, aCategory);
        }
        /// <summary>
        /// Write a message to log and sets the Error to true
        /// </summary>
        /// <param name="aMessage">The aMessage that is written to Log</param>
        public void WriteError(string aMessage)
        {
            Write(aMessage, true, DateTime.Today);
        }
        /// <summary>
        /// Write a message to log, sets the Error to true, and sets the message category
        /// </summary>
        /// <param name="aMessage">The aMessage that is written to Log</param>
        /// <param name="aCategory">The category of aMessage</param>
        public void WriteError(string aMessage, params string[] aCategory)
        {
            Write(aMessage, true, DateTime.Today, aCategory);
        }
        /// <summary>
        /// Write a message to log, sets the Error to true, and sets the message category
        /// </summary>
        /// <param name="aMessage">The aMessage that is written to Log</param>
        /// <param name="aCategoryDateTime">The categoryDateTime of aMessage</param>
        /// <param name="aCategory">The category of aMessage</param>
        public void WriteError(string aMessage, DateTime aCategoryDateTime, params string[] aCategory)
        {
            Write(aMessage, true, aCategoryDateTime, aCategory);
        }
        /// <summary>
        /// Writes the supplied exception to the log and sets the Error to true
        /// </summary>
        /// <param name="aException">The exception to write to log</param>
        public void WriteException(Exception aException)
        {
            // The exception message and source become the first two categories. A null Source
            // still counts as a category slot.
            Write(aException.ToString(), true, DateTime.Today, aException.Message, aException.Source);
        }
        /// <summary>
        /// This method writes a message to log, but before writing the message proceeds with validation
        /// and then calls DoWrite to persist the message. Any exceptions thrown by DoWrite are captured
        /// and the exception is ignored or swallowed. This ensures that the client application continues to function even if 
        /// the log class has some issues.
        /// </summary>
        /// <param name="aMessage">The message that needs to be written to log</param>
        /// <param name="aIsError">Flag to indicate message is an error</param>
        /// <param name="aCategoryDateTime">Category Datetime - Date that each log message is assigned to, typically calendar day the message is written</param>
        /// <param name="aCategory">The category of aMessage (use '\' for sub-categories)</param>
        private void Write(string aMessage, bool aIsError, DateTime aCategoryDateTime, params string[] aCategory)
        {
            // When logging is disabled, nothing is validated or written, so even too many
            // categories pass silently.
            if (!_isEnabled)
                return;

            // The category check sits outside the try, so passing more than three categories is
            // the one error that reaches the caller.
            if (aCategory.Length > 3)
                throw new ApplicationException("Too many categories. A maximum of three categories are permitted.");

            try
            {
                // Application context is read from AppController on every write; any failure
                // there, or inside DoWrite, is swallowed with the rest.
                DoWrite(aMessage, AppController.WorkstationName, AppController.UserName, AppController.ActiveApplication.Id,
                        AppController.ActiveApplication.Version, aIsError, aCategoryDateTime, aCategory);
            }
            catch
            {
                // Swallow the exception. This is to ensure that an error in writing message to log
                // does not bring the client application down.
            }
        }

        /// <summary>
        /// This method is an abstract method that is called from Write method and is an override that is
        /// provided by each class that derives from Log. It is the place where each class that derives from Log
        /// implements its log write process
        /// </summary>
        /// <param name="aMessage">The message that is written to Log</param>
        /// <param name="aWorkstationName">The workstation name</param>
        /// <param name="aUserName">The user name</param>
        /// <param name="aAppName">The application name</param>
        /// <param name="aAppVersion">The application version</param>
        /// <param name="aIsError">Flag to indicate message is an error</param>
        /// <param name="aCategoryDateTime">Category Datetime - Date that each log message is assigned to, typically calendar day the message is written</param>
        /// <param name="aCategory">The category of aMessage (use '\' for sub-categories)</param>
        protected abstract void DoWrite(string aMessage, string aWorkstationName, string aUserName,
                                        string aAppName, string aAppVersion, bool aIsError, DateTime aCategoryDateTime, params string[] aCategory);
        /// <summary>
        /// This method purge log expired log entries based up on their category date/time.
        /// It should be overriden by derived classes if providing the capacity to purge log entries
        /// </summary>
        public virtual void PurgeExpiredData()
        {
        }
    }
}
