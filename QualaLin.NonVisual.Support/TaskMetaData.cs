/*
 * Builds a read-only, serializable snapshot of one registered task from its registration record
 * and, when available, its instantiated task object. Registration fields are copied in every case.
 * Name, lock settings, last-run status and synchronization details are copied only when a task
 * object is given. Without one, the snapshot carries placeholder text and is flagged as an
 * instantiation failure. After the constructor runs, the values never change.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Remoting;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Runtime serialization writes the fields below rather than the getters, so any new state must
	/// be kept in a field to be carried along.
	/// </summary>
	[Serializable]
	public class TaskMetaData
	{
		Guid _taskGuid;
		string _name;
		string _description;
		int _estimatedCompletionTimeSeconds;
		bool _isTrackLastRunStatus;
		bool _isInstantiationFailure;
		bool _isSchedulable;
		bool _isSynchronizable;
		TaskLockScope _lockScope;
		/// <summary>
		/// These lock fields stay null or zero, and the scope stays at its default value, whenever
		/// the task reports a lock scope of None.
		/// </summary>
		Guid? _lockGuid;
		string _lockResourceName;
		LockTypeEnum? _lockType;
		uint _lockRetryCount;   
		uint _lockRetrySleepTimeMilliseconds;
		DateTime? _lastRunDateTime;
		string _lastRunOnWorkstation;
		string _lastRunByUser;
		string _lastRunRequestedByUser;
		string _lastRunRequestedFromWorkstation;
		double _lastRunActualCompletionTimeSeconds;
		TaskStateEnum? _lastRunState;
		DateTime? _lastSynchronizedOn;
		string _lastSynchronizedBy;
		string _assemblyPartialFileName;
		string _fullyQualifiedClassName;
		string _targetMachine;

		/// <summary>
		/// Registration fields are assigned before the null check, so even a failed instantiation
		/// still reports its guid, assembly, class and target machine.
		/// </summary>
		public TaskMetaData(TaskRegistrationInfo aTaskRegistrationInfo, TaskBase aTask)
		{
			this._taskGuid = aTaskRegistrationInfo.Guid;
			this._assemblyPartialFileName = aTaskRegistrationInfo.AssemblyPartialFileName;
			this._fullyQualifiedClassName = aTaskRegistrationInfo.FullyQualifiedClassName;
			this._targetMachine = aTaskRegistrationInfo.TargetMachine;

			if(aTask != null){
			
			this._name = aTask.Name;
			this._description = aTask.Description;
			this._estimatedCompletionTimeSeconds = aTask.EstimatedCompletionTimeSeconds;
			this._isTrackLastRunStatus = aTask.IsTrackLastRunStatus;
			this._isInstantiationFailure = false;
			this._isSchedulable = aTask.IsSchedulable;
			this._isSynchronizable = aTask.IsSynchronizable;

			// Lock details are copied only for a scope other than None, so LockScope itself is
			// written only on this path.
			if(aTask.LockScope != TaskLockScope.None){
				this._lockGuid = aTask.LockGuid;
				this._lockResourceName = aTask.LockResourceName;
				this._lockType = aTask.LockType;
				this._lockScope = aTask.LockScope;
				this._lockRetryCount = aTask.LockRetryCount;
				this._lockRetrySleepTimeMilliseconds = aTask.LockRetrySleepTimeMilliseconds;
			}
			
			// When the task returns no run status, the last-run dates and strings stay null and
			// the completion time stays 0.
			TaskRunStatus vTaskRunStatus = aTask.GetTaskRunStatus();
			
			if(vTaskRunStatus != null){
				this._lastRunDateTime = vTaskRunStatus.LastRunDateTime;
				this._lastRunOnWorkstation = vTaskRunStatus.LastRunOnWorkstation;
				this._lastRunByUser = vTaskRunStatus.LastRunByUser;
				this._lastRunRequestedByUser = vTaskRunStatus.RequestedByUser;
				this._lastRunRequestedFromWorkstation = vTaskRunStatus.RequestedFromWorkstation;
				this._lastRunActualCompletionTimeSeconds = vTaskRunStatus.ActualCompletionTimeSeconds;
				this._lastRunState = vTaskRunStatus.TaskState;
			}
			
			// This call is made even when IsSynchronizable is false. Its result is used only when
			// it carries a TaskGuid other than Guid.Empty.
			TaskSynchronizationInfo vTaskSynchronizationInfo = aTask.TaskSynchronizationService.GetSynchronizationInfo();
			
			if(vTaskSynchronizationInfo.TaskGuid != Guid.Empty){
				this._lastSynchronizedOn = vTaskSynchronizationInfo.LastUpdatedOn;
				this._lastSynchronizedBy = vTaskSynchronizationInfo.LastUpdatedBy;
			}

			}
			
			else { // Special Case where the task cannot be instantiated.
				// Only name, description and the failure flag are set here, so descriptive, lock,
				// run and sync values keep their defaults.
				_name = "** Invalid Registration **";
				_description = "Re-register tasks to resolve this failure";
				_isInstantiationFailure = true;	
			}
		}

		public Guid TaskGuid { 
			get{
				return _taskGuid;
			}		
		}

		public string Name { 
			get{
				return _name;
			}
		}

		public string Description { 
			get{
				return _description;
			}
		}

		public int EstimatedCompletionTimeSeconds { 
			get{
				return _estimatedCompletionTimeSeconds;
			}
		}

		public bool IsTrackLastRunStatus { 
			get{
				return _isTrackLastRunStatus;
			}
		}

		/// <summary>
		/// True only on the null-task path, which lets callers tell the placeholder name apart from
		/// a real task.
		/// </summary>
		public bool IsInstantiationFailure { 
			get{
				return _isInstantiationFailure;
			}
		}
		
		public bool IsSchedulable {
			get{
				return _isSchedulable;
			}
		}
		
		public bool IsSynchronizable{
			get{
				return _isSynchronizable;
			}
		}

		public TaskLockScope LockScope {
		 get {
			return _lockScope;
		    }
		}
		
		public LockTypeEnum? LockType {
		 get {
			return _lockType;
		    }
		}
		
		public Guid? LockGuid {
		 get {
			return _lockGuid;
		    }
		}
		
		public string LockResourceName {
		 get {
			return _lockResourceName;
		    }
		}
		
		public uint LockRetryCount {
		 get {
			return _lockRetryCount;
		    }
		}
		
		public uint LockRetrySleepTimeMilliseconds {
		 get {
			return _lockRetrySleepTimeMilliseconds;
		    }
		}
		
		public string AssemblyPartialFileName {
		 get {
			return _assemblyPartialFileName;
		    }
		}

		public string FullyQualifiedClassName {
		 get {
			return _fullyQualifiedClassName;
		    }
		}

		public string TargetMachine {
   		 get{
				return _targetMachine;
		    }
		}
		
		public DateTime? LastRunDateTime { 
		 get {
			return _lastRunDateTime;
		    }
		}
		
		public string LastRunOnWorkstation {
		 get {
			return _lastRunOnWorkstation;
		    }
		}

		public string LastRunByUser {
		 get {
			return _lastRunByUser;
		    }
		}

		public string LastRunRequestedByUser {
		 get {
			return _lastRunRequestedByUser;
		    }
		}

		public string LastRunRequestedFromWorkstation {
		 get {
			return _lastRunRequestedFromWorkstation;
		    }
		}

		public Double LastRunActualCompletionTimeSeconds {
		 get {
			return _lastRunActualCompletionTimeSeconds;
		    }
		}
		
		/// <summary>
		/// Null when the task had no run status or could not be instantiated.
		/// </summary>
		public TaskStateEnum? LastRunState {
		 get {
			return _lastRunState;
		    }
		}
		
		/// <summary>
		/// Null unless the synchronization info had a TaskGuid set.
		/// </summary>
		public DateTime? LastSynchronizedOn {
		 get {
			return _lastSynchronizedOn;
		    }
		}
		
		public string LastSynchronizedBy {
		 get {
			return _lastSynchronizedBy;
		    }
		}
	}
}
