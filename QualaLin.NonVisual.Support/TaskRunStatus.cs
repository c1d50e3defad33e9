/*
 * Carries a read-only snapshot of one task run: who requested it and from where, where and by whom
 * it last ran, its estimated and actual durations in seconds, its state and any error text.
 */
using System;

namespace QualaLin.NonVisual.Support
{
	///<summary>This class is used to convey task status.
	///</summary>
	public class TaskRunStatus
	{
		private Guid _taskGuid;
		private DateTime _lastRunDateTime;
		private string _lastRunOnWorkstation;
		private string _lastRunByUser;
		private string _requestedByUser;
		private string _requestedFromWorkstation;
		private double _estimatedCompletionTimeSeconds;
		private double _actualCompletionTimeSeconds;
		private TaskStateEnum _taskState;
		private string _errorDescription;

		/// <summary>
		/// Stores every argument exactly as given with no checks, so null strings, any guid or
		/// negative durations pass straight through.
		/// </summary>
		public TaskRunStatus(Guid aTaskGuid, DateTime aLastRunDateTime, string aLastRunOnWorkstation, string aLastRunByUser, string aRequestedByUser, string aRequestedFromWorkstation, double aEstimatedCompletionTimeSeconds, double aActualCompletionTimeSeconds, TaskStateEnum aTaskState, string aErrorDescription)
		{	
			_taskGuid = aTaskGuid;
			_lastRunDateTime = aLastRunDateTime;
			_lastRunOnWorkstation = aLastRunOnWorkstation;
			_lastRunByUser = aLastRunByUser;
			_requestedByUser = aRequestedByUser;
			_requestedFromWorkstation = aRequestedFromWorkstation;

			// Both durations are seconds as doubles, so fractions survive; comparing them, such as
			// 12.5 estimated against 15 actual, needs no unit conversion.
			_estimatedCompletionTimeSeconds = aEstimatedCompletionTimeSeconds;
			_actualCompletionTimeSeconds = aActualCompletionTimeSeconds;
			_taskState = aTaskState;
			_errorDescription = aErrorDescription;
		}

		/// <summary>
		/// No setters exist, so the values fixed at construction are what every reader sees.
		/// </summary>
		public Guid TaskGuid
		{
			get {return _taskGuid;}
		}

		public DateTime LastRunDateTime
		{
			get {return _lastRunDateTime;}
		}

		public string LastRunOnWorkstation
		{
			get {return _lastRunOnWorkstation;}
		}

		public string LastRunByUser
		{
			get {return _lastRunByUser;}
		}

		public string RequestedByUser
		{
			get {return _requestedByUser;}
		}

		public string RequestedFromWorkstation
		{
			get {return _requestedFromWorkstation;}
		}

		public double EstimatedCompletionTimeSeconds
		{
			get {return _estimatedCompletionTimeSeconds;}
		}

		public double ActualCompletionTimeSeconds
		{
			get {return _actualCompletionTimeSeconds;}
		}

		public TaskStateEnum TaskState
		{
			get {return _taskState;}
		}

		public string ErrorDescription
		{
			get {return _errorDescription;}
		}
	}
}
