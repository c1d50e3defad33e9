using System;
using System.Diagnostics;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Times an operation run inside a using block and writes a log entry when the operation took
	/// longer than expected. The entry carries NotificationMessage as set by the block; a block that
	/// never set it (e.g. because it threw) is reported with the failure message.
	/// </summary>
	public sealed class OperationCompletionNotification : IDisposable
	{
		private OperationCompletionAction _action;
		private long _expectedCompletionTimeMilliseconds;
		private string _operationName;
		private string _failureMessage;
		private string _notificationMessage;
		private Stopwatch _stopwatch = Stopwatch.StartNew();

		/// <summary>Starts timing an operation.</summary>
		/// <param name="aAction">When to notify.</param>
		/// <param name="aExpectedCompletionTimeMilliseconds">Longest run time that needs no notification.</param>
		/// <param name="aOperationName">Name of the operation, used as the log category.</param>
		/// <param name="aFailureMessage">Message written when the block set no NotificationMessage.</param>
		public OperationCompletionNotification(OperationCompletionAction aAction, long aExpectedCompletionTimeMilliseconds, string aOperationName, string aFailureMessage)
		{
			_action = aAction;
			_expectedCompletionTimeMilliseconds = aExpectedCompletionTimeMilliseconds;
			_operationName = aOperationName;
			_failureMessage = aFailureMessage;
		}

		/// <summary>Details of the operation's outcome, written with the notification.</summary>
		public string NotificationMessage
		{
			get { return _notificationMessage; }
			set { _notificationMessage = value; }
		}

		/// <summary>Stops timing and writes the notification when it is due.</summary>
		public void Dispose()
		{
			_stopwatch.Stop();
			if (_action == OperationCompletionAction.NotifyWhenExpectedCompletionTimeExceeded && _stopwatch.ElapsedMilliseconds > _expectedCompletionTimeMilliseconds)
				AppController.Log.Write(string.Format("{0} took {1} msec, expected at most {2} msec.{3}{4}", _operationName, _stopwatch.ElapsedMilliseconds,
					_expectedCompletionTimeMilliseconds, Environment.NewLine, _notificationMessage ?? _failureMessage), "OperationCompletionNotification", _operationName);
		}
	}
}
