/*
 * Serializable record of one log message with its type and category; its text form shows the
 * category only for errors.
 */
using System;

namespace QualaLin.NonVisual.Support
{
    /// <summary>
    /// Summary description for LogEntry.
    /// </summary>
    [Serializable()]
    public class LogEntry
    {
        #region Public Data Members

        public LogEntryType LogEntryType;
        public string Category;
        public string Message;

        #endregion

        #region Construction and Finalization

        private LogEntry()
        {
        }

        public LogEntry(LogEntryType aLogEntryType, string aCategory, string aMessage)
        {
            this.LogEntryType = aLogEntryType;
            this.Category = aCategory;
            this.Message = aMessage;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Formats as "Type: Message" and adds " (Task: Category)" only for Error entries. For
        /// example, Error, "Import", "Failed" gives "Error: Failed (Task: Import)", while an entry
        /// of any other type with the same values gives just "&lt;type&gt;: Failed".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: {1}{2}", this.LogEntryType, this.Message, (this.LogEntryType == LogEntryType.Error) ? string.Format(" (Task: {0})", this.Category) : string.Empty);
        }

        #endregion

    }
}
