/*
 * Serializable request that names a task by GUID and carries its input arguments and a log-entry
 * filter. At creation it also stamps a new instance GUID, plus the current session ID, workstation
 * name and user name read from AppController.
 */
using System;

namespace QualaLin.NonVisual.Support
{

	[Serializable]
	public sealed class TaskRequest
	{
		#region Public Constructors
		
		/// <summary>
		/// Defaults the filter to LogEntryTypeFilterEnum.All and forwards to the full constructor.
		/// </summary>
		public TaskRequest(Guid aTaskGuid, params object[] aInputParameters) : this(aTaskGuid, LogEntryTypeFilterEnum.All, aInputParameters)
		{
		}
		
		public TaskRequest(Guid aTaskGuid, LogEntryTypeFilterEnum aLogEntryTypeFilter, params object[] aInputParameters)
		{
			_taskGuid = aTaskGuid;
			_logEntryTypeFilter = aLogEntryTypeFilter;
			_inputParameters = aInputParameters;
		}
		#endregion Public Constructors
		#region Public Properties
		
		public Guid TaskGuid
		{
			get{return _taskGuid;}
		}
		public Guid InstanceGuid
		{
			get {return _instanceGuid;}
		}
		public string MachineName
		{
			get {return _machineName;}
		}
		public string UserName
		{
			get {return _userName;}
		}
		public LogEntryTypeFilterEnum LogEntryTypeFilter
		{
			get {return _logEntryTypeFilter;}
			set {_logEntryTypeFilter = value;}
		}
		
		internal Guid ApplicationSessionGuid
		{
			get {return _applicationSessionGuid;}
		}
		
		public object[] InputParameters
		{
			get {return _inputParameters;}
		}
		#endregion Public Properties
		#region Private Members
		
		/// <summary>
		/// Field initializers run before either constructor body, so each request captures these
		/// values when it is created, not when it is run.
		/// </summary>
		private Guid _instanceGuid = Guid.NewGuid();
		private Guid _applicationSessionGuid = AppController.ApplicationSessionId;

		private string _machineName = AppController.WorkstationName;
		private string _userName = AppController.UserName;
		
		private Guid _taskGuid;
		private object[] _inputParameters;
		private LogEntryTypeFilterEnum _logEntryTypeFilter;
		#endregion Private Members
	}

}
