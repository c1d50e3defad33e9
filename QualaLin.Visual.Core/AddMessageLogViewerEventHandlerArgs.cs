using System;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data carrying a log viewer entry.
	/// </summary>
	public class AddMessageLogViewerEventHandlerArgs : EventArgs
	{
		#region Private fields

		private LogEntry _logEntry;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aLogEntry">The entry.</param>
		public AddMessageLogViewerEventHandlerArgs(LogEntry aLogEntry)
		{
			_logEntry = aLogEntry;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The entry.
		/// </summary>
		public LogEntry LogEntry
		{
			get { return _logEntry; }
		}

		#endregion
	}
}
