using System;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// The host's log viewer as plugins see it. It keeps no entries: each call raises an event
	/// the host application handles by showing, filling or clearing its log view.
	/// </summary>
	public class AppHostLogViewer : IDisposable
	{
		#region Events

		/// <summary>
		/// Occurs when an entry is added.
		/// </summary>
		public event AddMessageLogViewerEventHandler LogViewerAdd;

		/// <summary>
		/// Occurs when entries are added.
		/// </summary>
		public event AddMessageCollectionLogViewerEventHandler LogViewerAddRange;

		/// <summary>
		/// Occurs when the log is cleared.
		/// </summary>
		public event EventHandler LogViewerClear;

		/// <summary>
		/// Occurs when the log viewer is to be shown.
		/// </summary>
		public event ShowLogViewerEventHandler LogViewerShow;

		/// <summary>
		/// Occurs when the log viewer is to be hidden.
		/// </summary>
		public event EventHandler LogViewerHide;

		#endregion

		#region Methods

		/// <summary>
		/// Adds an entry.
		/// </summary>
		public void Add(LogEntry aLogEntry)
		{
			if (LogViewerAdd != null)
				LogViewerAdd(this, new AddMessageLogViewerEventHandlerArgs(aLogEntry));
		}

		/// <summary>
		/// Adds an entry made of a type, a category and a message.
		/// </summary>
		public void Add(LogEntryType aLogEntryType, string aCategory, string aMessage)
		{
			Add(new LogEntry(aLogEntryType, aCategory, aMessage));
		}

		/// <summary>
		/// Adds an error entry for an exception, with the messages of its inner exceptions.
		/// </summary>
		public void AddException(Exception aException)
		{
			Add(LogEntryType.Error, aException.GetType().Name, Utils.GetFullExceptionMessage(aException));
		}

		/// <summary>
		/// Adds entries.
		/// </summary>
		public void AddRange(LogEntryCollection aLogEntries)
		{
			if (LogViewerAddRange != null)
				LogViewerAddRange(this, new AddMessageCollectionLogViewerEventHandlerArgs(aLogEntries));
		}

		/// <summary>
		/// Clears the log.
		/// </summary>
		public void Clear()
		{
			if (LogViewerClear != null)
				LogViewerClear(this, EventArgs.Empty);
		}

		/// <summary>
		/// Shows the log viewer.
		/// </summary>
		/// <param name="aCaption">Caption, or empty to keep the current one.</param>
		public void Show(string aCaption)
		{
			if (LogViewerShow != null)
				LogViewerShow(this, new ShowLogViewerEventHandlerArgs(aCaption));
		}

		/// <summary>
		/// Hides the log viewer.
		/// </summary>
		public void Hide()
		{
			if (LogViewerHide != null)
				LogViewerHide(this, EventArgs.Empty);
		}

		/// <summary>
		/// Drops the subscribers.
		/// </summary>
		public void Dispose()
		{
			LogViewerAdd = null;
			LogViewerAddRange = null;
			LogViewerClear = null;
			LogViewerShow = null;
			LogViewerHide = null;
		}

		#endregion
	}
}
