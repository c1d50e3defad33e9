/*
 * Implements every remoting service hook as a no-op: registration and unregistration do nothing,
 * single lookups return null, list lookups return new empty lists, and the state flags report no
 * other managers or schedulers running and an existing registration record. Callers therefore see
 * a service with nothing registered instead of an error.
 */
using System;
using System.Collections.Generic;

namespace QualaLin.NonVisual.Support
{
	///<summary>This REMOTING service is used when your application does not desire to implement REMOTING functionality.  
	///It derives from RemotingServiceBase but does not attempt to implement the functionality.</summary>
	///<remarks>It may be easier to edit AppController and Application Settings to remove Task API entirely rather than inherit this class.</remarks>
	///<seealso cref="QualaLin.NonVisual.Support.IRemoteServiceBase"></seealso>.
	///<seealso cref="QualaLin.NonVisual.Support.RemotingServiceBase"></seealso>.
	public class RemotingServiceNull : RemotingServiceBase
	{
		protected override void DoRegisterServices(out RemotingRegistrationInfo aRemotingRegistrationInfo)
		{
			// An out parameter must be assigned before return, so null is passed back as the
			// registration info.
			aRemotingRegistrationInfo = null;
		}

		protected override void DoUnregisterServices()
		{
		}

		protected override void DoEnsureRegistrationRecordExists()
		{
		}

		public override void RegisterAllTasks()
		{
		}

		/// <summary>
		/// Both system lookups return null, matching GetRegistrationInfo for any machine address.
		/// </summary>
		public override RemotingRegistrationInfo GetSystemTaskManagerRegistrationInfo()
		{
			return null;
		}

		public override RemotingRegistrationInfo GetSystemTaskSchedulerRegistrationInfo()
		{
			return null;
		}

		public override RemotingRegistrationInfo GetRegistrationInfo(Uri aMachineAddress)
		{
			return null;
		}

		public override List<RemotingRegistrationInfo> GetAllRegistrationInfos()
		{
			// A new list is built on each call, so a caller that adds to it does not affect later
			// results.
			return new List<RemotingRegistrationInfo>();
		}

		public override List<RemotingRegistrationInfo> GetRegistrationInfo(string aMachineName)
		{
			return new List<RemotingRegistrationInfo>();
		}

		public override List<TaskRegistrationInfo> GetAllTaskRegistrationInfos()
		{
			return new List<TaskRegistrationInfo>();
		}

		public override List<TaskRegistrationInfo> GetTaskRegistrationInfos(List<Guid> aTaskGuidList)
		{
			return new List<TaskRegistrationInfo>();
		}

		public override List<TaskRegistrationInfo> GetAllSchedulableTaskRegistrationInfos()
		{
			return new List<TaskRegistrationInfo>();
		}

		public override List<TaskRegistrationInfo> GetAllSynchronizableTaskRegistrationInfos()
		{
			return new List<TaskRegistrationInfo>();
		}

		public override List<TaskMetaData> GetAllRegisteredTasks()
		{
			return new List<TaskMetaData>();
		}

		public override List<TaskMetaData> GetRegisteredTasks(List<Guid> aTaskGuidList)
		{
			return new List<TaskMetaData>();
		}

		public override List<TaskMetaData> GetAllSchedulableTasks()
		{
			return new List<TaskMetaData>();
		}

		public override List<TaskMetaData> GetAllSynchronizableTasks()
		{
			return new List<TaskMetaData>();
		}

		public override TaskMetaData GetRegisteredTaskByTaskGuid(Guid aTaskGuid)
		{
			// Returns null whatever guid is given, as nothing is ever registered.
			return null;
		}

		public override TaskRegistrationInfo GetTaskRegistrationInfo(Guid aTaskGuid)
		{
			return null;
		}
		
		/// <summary>
		/// Always false, so nothing here ever reports competing task managers or schedulers on
		/// other systems.
		/// </summary>
		protected override bool IsAnyOtherSystemTaskManagersRunning
		{
			get {return false;}
		}

		protected override bool IsAnyOtherSystemTaskSchedulersRunning
		{
			get {return false;}
		}

		/// <summary>
		/// Reports the record as present, which agrees with DoEnsureRegistrationRecordExists doing
		/// nothing.
		/// </summary>
		protected override bool IsRegistrationRecordExists
		{
			get {return true;}
		}
	}
}
