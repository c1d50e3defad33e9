using System;
using System.Collections.Generic;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Makes this process's task manager and scheduler reachable for other machines and finds
	/// theirs. Derived classes register the services and keep the registrations; the base keeps
	/// the registration state and reads which hosts are configured as the system task manager and
	/// scheduler (settings System.TaskManager.HostName and System.TaskScheduler.HostName, where
	/// "=localhost=" or no setting means this workstation).
	/// </summary>
	public abstract class RemotingServiceBase
	{
		#region Private Members

		private const string SYSTEM_TASK_MANAGER_HOST_NAME_KEY = "System.TaskManager.HostName";
		private const string SYSTEM_TASK_SCHEDULER_HOST_NAME_KEY = "System.TaskScheduler.HostName";
		private bool _isRegisteredForRemoteAccess;
		private RemotingRegistrationInfo _registrationInfo;

		private static string GetConfiguredHostName(string aSettingKey)
		{
			string hostName = AppController.AppSettings[AppSettingsBase.QualaLinSettingsSection, aSettingKey, AppSettingsBase.LocalHostAlias];
			return string.Compare(hostName, AppSettingsBase.LocalHostAlias, true) == 0 ? AppController.WorkstationName : hostName.ToUpperInvariant();
		}

		#endregion

		#region Registration

		/// <summary>Whether RegisterForRemoteAccess has run (and UnregisterForRemoteAccess has not).</summary>
		public bool IsRegisteredForRemoteAccess
		{
			get { return _isRegisteredForRemoteAccess; }
		}

		/// <summary>How this process is registered, or null when it is not.</summary>
		public RemotingRegistrationInfo RegistrationInfo
		{
			get { return _registrationInfo; }
			protected set { _registrationInfo = value; }
		}

		/// <summary>Registers this process's services for remote access.</summary>
		public void RegisterForRemoteAccess()
		{
			if (_isRegisteredForRemoteAccess) return;
			RemotingRegistrationInfo registrationInfo;
			DoRegisterServices(out registrationInfo);
			_registrationInfo = registrationInfo;
			_isRegisteredForRemoteAccess = true;
		}

		/// <summary>Withdraws this process's services from remote access.</summary>
		public void UnregisterForRemoteAccess()
		{
			if (!_isRegisteredForRemoteAccess) return;
			DoUnregisterServices();
			_registrationInfo = null;
			_isRegisteredForRemoteAccess = false;
		}

		/// <summary>Restores this process's registration record if it has gone.</summary>
		public void EnsureRegistrationRecordExists()
		{
			DoEnsureRegistrationRecordExists();
		}

		/// <summary>Registers the services and returns the registration.</summary>
		protected abstract void DoRegisterServices(out RemotingRegistrationInfo aRemotingRegistrationInfo);

		/// <summary>Withdraws the services and their registration.</summary>
		protected abstract void DoUnregisterServices();

		/// <summary>Restores the registration record if it has gone.</summary>
		protected abstract void DoEnsureRegistrationRecordExists();

		/// <summary>Whether the registration record of this process exists.</summary>
		protected abstract bool IsRegistrationRecordExists { get; }

		/// <summary>Whether another process is registered as the system task manager.</summary>
		protected abstract bool IsAnyOtherSystemTaskManagersRunning { get; }

		/// <summary>Whether another process is registered as the system task scheduler.</summary>
		protected abstract bool IsAnyOtherSystemTaskSchedulersRunning { get; }

		#endregion

		#region Hosts

		/// <summary>Host of this process's task manager: this workstation.</summary>
		public string LocalTaskManagerHostName
		{
			get { return AppController.WorkstationName; }
		}

		/// <summary>Host configured as the system task manager.</summary>
		public string SystemTaskManagerHostName
		{
			get { return GetConfiguredHostName(SYSTEM_TASK_MANAGER_HOST_NAME_KEY); }
		}

		/// <summary>Host configured as the system task scheduler.</summary>
		public string SystemTaskSchedulerHostName
		{
			get { return GetConfiguredHostName(SYSTEM_TASK_SCHEDULER_HOST_NAME_KEY); }
		}

		/// <summary>Whether this workstation is configured as the system task manager.</summary>
		protected bool IsConfiguredToBeASystemTaskManager
		{
			get { return string.Compare(SystemTaskManagerHostName, LocalTaskManagerHostName, true) == 0; }
		}

		/// <summary>Whether this workstation is configured as the system task scheduler.</summary>
		protected bool IsConfiguredToBeASystemTaskScheduler
		{
			get { return string.Compare(SystemTaskSchedulerHostName, LocalTaskManagerHostName, true) == 0; }
		}

		/// <summary>Whether this process is the system task manager; true when it has no registration (no remoting).</summary>
		public virtual bool IsSystemTaskManager
		{
			get { return _registrationInfo == null || _registrationInfo.IsSystemTaskManager; }
		}

		/// <summary>Whether this process is the system task scheduler; true when it has no registration (no remoting).</summary>
		public virtual bool IsSystemTaskScheduler
		{
			get { return _registrationInfo == null || _registrationInfo.IsSystemTaskScheduler; }
		}

		/// <summary>Proxies of the task managers registered on a machine, or on every machine when aMachineName is null.</summary>
		public List<ITaskManagerRemotable> GetRemoteTaskManagers(string aMachineName)
		{
			List<ITaskManagerRemotable> taskManagers = new List<ITaskManagerRemotable>();
			foreach (RemotingRegistrationInfo registrationInfo in aMachineName == null ? GetAllRegistrationInfos() : GetRegistrationInfo(aMachineName))
				taskManagers.Add(TaskManager.CreateRemoteTaskManagerProxy(registrationInfo.HostAddress));
			return taskManagers;
		}

		#endregion

		#region Registrations and Tasks

		/// <summary>Registers every task found in the application assemblies.</summary>
		public abstract void RegisterAllTasks();

		/// <summary>Registration of the system task manager.</summary>
		public abstract RemotingRegistrationInfo GetSystemTaskManagerRegistrationInfo();

		/// <summary>Registration of the system task scheduler.</summary>
		public abstract RemotingRegistrationInfo GetSystemTaskSchedulerRegistrationInfo();

		/// <summary>Registration at an address.</summary>
		public abstract RemotingRegistrationInfo GetRegistrationInfo(Uri aMachineAddress);

		/// <summary>Every registration.</summary>
		public abstract List<RemotingRegistrationInfo> GetAllRegistrationInfos();

		/// <summary>Registrations of a machine.</summary>
		public abstract List<RemotingRegistrationInfo> GetRegistrationInfo(string aMachineName);

		/// <summary>Every task registration.</summary>
		public abstract List<TaskRegistrationInfo> GetAllTaskRegistrationInfos();

		/// <summary>Registrations of the given tasks.</summary>
		public abstract List<TaskRegistrationInfo> GetTaskRegistrationInfos(List<Guid> aTaskGuidList);

		/// <summary>Registrations of the tasks that can be scheduled.</summary>
		public abstract List<TaskRegistrationInfo> GetAllSchedulableTaskRegistrationInfos();

		/// <summary>Registrations of the synchronizing tasks.</summary>
		public abstract List<TaskRegistrationInfo> GetAllSynchronizableTaskRegistrationInfos();

		/// <summary>Registration of a task.</summary>
		public abstract TaskRegistrationInfo GetTaskRegistrationInfo(Guid aTaskGuid);

		/// <summary>Every registered task.</summary>
		public abstract List<TaskMetaData> GetAllRegisteredTasks();

		/// <summary>The given registered tasks.</summary>
		public abstract List<TaskMetaData> GetRegisteredTasks(List<Guid> aTaskGuidList);

		/// <summary>Every registered task that can be scheduled.</summary>
		public abstract List<TaskMetaData> GetAllSchedulableTasks();

		/// <summary>Every registered synchronizing task.</summary>
		public abstract List<TaskMetaData> GetAllSynchronizableTasks();

		/// <summary>A registered task.</summary>
		public abstract TaskMetaData GetRegisteredTaskByTaskGuid(Guid aTaskGuid);

		#endregion
	}
}
