using System;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data carrying log viewer entries.
	/// </summary>
	public class AddMessageCollectionLogViewerEventHandlerArgs : EventArgs
	{
		#region Private fields

		private LogEntryCollection _logEntries;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aLogEntries">The entries.</param>
		public AddMessageCollectionLogViewerEventHandlerArgs(LogEntryCollection aLogEntries)
		{
			_logEntries = aLogEntries;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The entries.
		/// </summary>
		public LogEntryCollection LogEntries
		{
			get { return _logEntries; }
		}

		#endregion
	}
}
