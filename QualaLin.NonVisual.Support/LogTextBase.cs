using System;
using System.Threading;

namespace QualaLin.NonVisual.Support
{
    /// <summary>
    /// Turns a log call into one text line and leaves storage to WriteLogLine.
    /// </summary>
    public abstract class LogTextBase : LogBase
    {
        /// <summary>
        /// This method formats the supplied parameters and writes the resulting log line
        /// </summary>
        /// <param name="aMessage">The message that is written to Log</param>
        /// <param name="aWorkstationName">The workstation name</param>
        /// <param name="aUserName">The user name</param>
        /// <param name="aAppName">The application name</param>
        /// <param name="aAppVersion">The application version</param>
        /// <param name="aIsError">Flag to indicate message is an error</param>
        /// <param name="aCategoryDateTime">Category Datetime - Date that each log message is assigned to, typically calendar day the message is written</param>
        /// <param name="aCategory">The category of aMessage (use '\' for sub-categories)</param>
        private string FormatLogLine(string aMessage, string aWorkstationName, string aUserName,
                                     string aAppName, string aAppVersion, bool aIsError, DateTime aCategoryDateTime,
                                     params string[] aCategory)
        {
            // Create category hierarchy for use in log line
            string categories = string.Empty;
            // Each category is prefixed with a backslash, so "A","B" becomes "\A\B". No categories
            // leaves the suffix empty.
            for (int i = 0; i < aCategory.Length; i++)
                categories += @"\" + aCategory[i];
            if (categories != string.Empty)
                categories = ", Categories: " + categories;

            // Formatted log line (column layout enhances readability)
            // Uses Sortable DateTime format
            const string LOG_LINE_TEMPLATE = "{0} | Workstation: {1}, User: {2}, Application: {3}, Version: {4}, IsError: {5}, Message: {6}, CategoryDateTime: {7}, SessionId: {8}, SourceSessionId: {9}, Thread: {10}{11}{12}";

            // Thread name and ID are printed side by side with no separator, and an unnamed thread
            // shows only its ID. The timestamp uses the sortable "s" format so that lines order
            // correctly as text.
            return string.Format(LOG_LINE_TEMPLATE, DateTime.Now.ToString("s"), aWorkstationName, aUserName, aAppName,
                                 aAppVersion, aIsError, aMessage, aCategoryDateTime, AppController.ApplicationSessionId,
                                 AppController.SourceApplicationSessionId, Thread.CurrentThread.Name,
                                 Thread.CurrentThread.ManagedThreadId, categories);
        }

        // Override from LogBase. Formats the message and hands the line to the child class to write
        protected override void DoWrite(string aMessage, string aWorkstationName, string aUserName, string aAppName, string aAppVersion, bool aIsError, DateTime aCategoryDateTime, params string[] aCategory)
        {
            string line = FormatLogLine(aMessage, aWorkstationName, aUserName, aAppName, aAppVersion, aIsError,
                                        aCategoryDateTime, aCategory);
            WriteLogLine(line);
        }

        /// <summary>
        /// Child classes implement this method to do the actual writes
        /// </summary>
        /// <param name="aLogLine">The log line to write</param>
        protected abstract void WriteLogLine(string aLogLine);
    }
}
