using System;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Which kinds of log entries a task request wants recorded. A LogEntryType is let through when
	/// the flag 1 &lt;&lt; (int)LogEntryType is set.
	/// </summary>
	[Flags]
	public enum LogEntryTypeFilterEnum
	{
		/// <summary>Record nothing.</summary>
		None = 0,
		/// <summary>LogEntryType.Message.</summary>
		Message = 1 << (int)LogEntryType.Message,
		/// <summary>LogEntryType.Info.</summary>
		Info = 1 << (int)LogEntryType.Info,
		/// <summary>LogEntryType.Warning.</summary>
		Warning = 1 << (int)LogEntryType.Warning,
		/// <summary>LogEntryType.Error.</summary>
		Error = 1 << (int)LogEntryType.Error,
		/// <summary>LogEntryType.SessionVariable.</summary>
		SessionVariable = 1 << (int)LogEntryType.SessionVariable,
		/// <summary>Record every kind.</summary>
		All = Message | Info | Warning | Error | SessionVariable
	}
}
