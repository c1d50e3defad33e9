/*
 * Holds a connection to one remote machine, lazily fetching its registration info and its task
 * manager and scheduler proxies from AppController.Task, and tracking whether each service is
 * started. Connect must run first: it fills both proxies and their states, and ToggleState refuses
 * to run until it has.
 */
using System;

namespace QualaLin.NonVisual.Support
{
	///<summary>This class provides abstraction for utilizing the remoting framework to control remote
	///ConsoleHost instances that are running the System.Task service.
	///</summary>
	public class RemoteMachineConnection
	{
		private Uri _machineAddress;
		private RemotingRegistrationInfo _registrationInfo;
		private ITaskManagerRemotable _taskManager = null;
		private ITaskSchedulerRemotable _taskScheduler = null;
		private bool _isTaskManagerStarted;
		private bool _isTaskSchedulerStarted;
		private bool _isInitialized;

		public RemoteMachineConnection(Uri aMachineAddress)
		{
			_machineAddress = aMachineAddress;
		}

		public Uri MachineAddress
		{
			get {return _machineAddress;}
		}

		public string HostName
		{
			get {return _machineAddress.Host;}
		}

		public RemotingRegistrationInfo RegistrationInfo
		{
			// Only a non-null result is cached, so a null lookup is repeated on every read.
			get {return (_registrationInfo != null)?_registrationInfo:(_registrationInfo = AppController.Task.RemoteService.GetRegistrationInfo(MachineAddress));}
		}

		public ITaskSchedulerRemotable TaskScheduler
		{
			get {return (_taskScheduler != null)?_taskScheduler:(_taskScheduler = AppController.Task.RemoteTaskScheduler(MachineAddress)); }
		}

		public ITaskManagerRemotable TaskManager
		{
			get {return (_taskManager != null)?_taskManager:(_taskManager = AppController.Task.RemoteTaskManager(MachineAddress)); }
		}

		public void Connect()
		{
			// Cleared first so that, if reading either state throws, the connection stays
			// uninitialized.
			_isInitialized = false;
			UpdateServiceState();
			_isInitialized = true;
		}

		public void ToggleState(ConnectionServiceType aServiceType)
		{
			CheckIfInitialized();
			bool lIsStarted = (aServiceType == ConnectionServiceType.TaskManager)?_isTaskManagerStarted:_isTaskSchedulerStarted;
			// Reads the fields, not the properties; Connect has already created both proxies
			// through UpdateServiceState.
			IRemoteServiceBase lService = (aServiceType == ConnectionServiceType.TaskManager)?_taskManager:(IRemoteServiceBase)_taskScheduler;
			if (lIsStarted) lService.Stop(); else lService.Start();
			UpdateServiceState();
		}

		private void UpdateServiceState()
		{
			// The properties create each proxy on first use.
			_isTaskManagerStarted = TaskManager.IsStarted;
			_isTaskSchedulerStarted = TaskScheduler.IsStarted;
		}

		private void CheckIfInitialized()
		{
			if (!_isInitialized)
				throw new ApplicationException("You must call Connect before using this functionality.");
		}
	}
}
