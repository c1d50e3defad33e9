/*
 * Runs and tracks tasks on this machine and exposes them to remote callers. Running tasks live in
 * a static list guarded by a static lock, and the started flag is static too, because the type is
 * registered as a SingleCall remoting service that gets a new instance for every call.
 * ExecuteTaskInternal requires Start to have been called, adds the task to the list, runs it and
 * always removes it; lookups and termination read that list. ExecuteTask builds a task by
 * reflection from its registration data and invokes its Execute method, adding nothing to the list
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

namespace QualaLin.NonVisual.Support
{
  /// <summary>
  /// Object suitable for scheduling tasks for synchronous or asynchronous execution.
  /// </summary>
  public sealed class TaskManager : MarshalByRefObject, ITaskManagerRemotable, IRemoteServiceBase
  {
    #region ... Task Execution and Termination ...

    /// <summary>
    /// Shared by all instances; every access to _runningTasks takes it except those in
    /// IsExecutingTasks and TerminateAllTasks.
    /// </summary>
    private static object _lock = new object();
    private static List<TaskBase> _runningTasks = new List<TaskBase>();

    //---------------------------------------------------------------------------------------------//
    private TaskBase GetTaskByInstanceGuid(Guid aTaskInstanceGuid)
    {
      lock (_lock)
      {
        foreach (TaskBase task in _runningTasks)
          if (task.InstanceGuid.Equals(aTaskInstanceGuid))
            return task;
      }
      return null;
    }

    //---------------------------------------------------------------------------------------------//
    public List<TaskInfo> GetAllRunningTasks()
    {
      // The list is built under the lock, so callers get TaskInfo objects from ToTaskInfo rather
      // than the live list.
      List<TaskInfo> runningTaskList = new List<TaskInfo>();
      lock (_lock)
      {
        foreach (TaskBase task in _runningTasks)
          runningTaskList.Add(task.ToTaskInfo());                 
      }
      return runningTaskList;
    }

    //---------------------------------------------------------------------------------------------//
    public int RunningTaskCount
    {
      get 
      {
        lock (_lock)
        {
          return _runningTasks.Count; 
        }
      }
    }

    //---------------------------------------------------------------------------------------------//
    public TaskInfo GetRunningTaskByInstanceGuid(Guid aTaskInstanceGuid)
    {
      lock (_lock)
      {
        TaskBase task = GetTaskByInstanceGuid(aTaskInstanceGuid);
        return task == null ? null : task.ToTaskInfo();
      }
    }

    //---------------------------------------------------------------------------------------------//
    public List<TaskInfo> GetRunningTasksByTaskGuid(Guid aTaskGuid)
    {
      List<TaskInfo> runningTasks = new List<TaskInfo>();
      lock (_lock)
      {
        // Matches on the task's Guid rather than its instance GUID, so several instances of one
        // task can come back.
        foreach (TaskBase task in _runningTasks)
          if (task.Guid.Equals(aTaskGuid))
            runningTasks.Add(task.ToTaskInfo());
      }
      return runningTasks;
    }

    //---------------------------------------------------------------------------------------------//
    public void TerminateTask(Guid aTaskInstanceGuid)
    {
      TaskBase task = null;
      lock (_lock)
      {
        task = GetTaskByInstanceGuid(aTaskInstanceGuid);
      }
      // An instance GUID not in the list throws. Otherwise termination only sets State to
      // Terminating, and the task keeps running until its own code reacts.
      if (task == null)
        throw new ApplicationException("Can't terminate task as it is no longer running.");
      task.State = TaskStateEnum.Terminating;
    }

    //---------------------------------------------------------------------------------------------//
    public void TerminateAllTasks()
    {
      TaskBase task = null;
      // Marks the first running task as Terminating every 100 ms until the list is empty, so this
      // blocks until every task has left the list.
      while (IsExecutingTasks)
      {
        try
        {
          // This read takes no lock; the catch covers the list emptying between the count check
          // and the read.
          task = _runningTasks[0]; 
        }
        catch
        {
          return; // Must be the last task which finished and is being removed to the task list just as we are grabbing it here.
        }
        // Tasks already finished but not yet removed are left alone.
        if (task != null && !task.IsFinished)
          task.State = TaskStateEnum.Terminating;
        Thread.Sleep(100);
      }
    }

    //---------------------------------------------------------------------------------------------//
    public bool IsAlive
    {
      // Returns true whenever a call reaches the service, so a remote caller can use it as a
      // liveness probe.
      get { return true; }
    }

    //---------------------------------------------------------------------------------------------//
    public bool IsExecutingTasks
    {
      get {return _runningTasks.Count > 0; }
    }

    //---------------------------------------------------------------------------------------------//
    public bool IsStarted
    {
      get {return _isStarted;}
    }

    //---------------------------------------------------------------------------------------------//
    public void Start()
    {
      // Only sets the shared flag that ExecuteTaskInternal checks; calling it again does nothing.
      if (!_isStarted)
      {
        _isStarted = true;
      }
    }

    //---------------------------------------------------------------------------------------------//
    public void Stop()
    {
      if (_isStarted)
      {
        // The local scheduler is stopped before the flag clears; tasks already running are not
        // terminated here.
        AppController.Task.LocalTaskScheduler.Stop();
        _isStarted = false;
      }
    }

    //---------------------------------------------------------------------------------------------//
    public List<TaskMetaData> GetAllRegisteredTasks()
    {
      return AppController.Task.RemoteService.GetAllRegisteredTasks();
    }

    //---------------------------------------------------------------------------------------------//
    public List<TaskMetaData> GetAllSchedulableTasks()
    {
      return AppController.Task.RemoteService.GetAllSchedulableTasks();
    }

    //---------------------------------------------------------------------------------------------//
    public List<TaskMetaData> GetRegisteredTasks(List<Guid> aTaskGuidList)
    {
      return AppController.Task.RemoteService.GetRegisteredTasks(aTaskGuidList);
    }

    //---------------------------------------------------------------------------------------------//
    public TaskMetaData GetRegisteredTaskByTaskGuid(Guid aTaskGuid)
    {
      return AppController.Task.RemoteService.GetRegisteredTaskByTaskGuid(aTaskGuid);
    }

    //---------------------------------------------------------------------------------------------//
    public TaskResponse ExecuteTask(TaskRequest aTaskRequest)
    {
      return ExecuteTask(aTaskRequest, null, null, null);
    }

    //---------------------------------------------------------------------------------------------//
    public TaskResponse ExecuteTask(
      TaskRequest aTaskRequest, 
      TaskProgressDelegate aReportingProgress,
      TaskExecutionEntryDelegate aReportintgExecutionStep,
      TaskExecutionEntryCollectionDelegate aReportintgExecutionSteps)
    {
      // The registration data supplies the assembly and class name from which the task instance is
      // created.
      TaskRegistrationInfo taskInfo = AppController.Task.RemoteService.GetTaskRegistrationInfo(aTaskRequest.TaskGuid);
      TaskBase task = (TaskBase)Utils.CreateInstance(
        taskInfo.AssemblyPartialFileName,
        taskInfo.FullyQualifiedClassName);

      // Is this task instance inteaded to be invoked dynamically?
      if (!task.IsAllowDynamicInvocation)
        throw new ApplicationException(String.Format(
          "Task '{0}' is only allowed to be executed directly.",
          task.Name));

      // Last setup the registion/metadata for the task and flag it as a dynamically
      // invoked task.
			task.Request                    = aTaskRequest;
      // Marks the instance as dynamically invoked; event handlers are attached only for the
      // delegates that are not null.
      task.IsInvokedDynamically       = true;
      if (aReportingProgress != null)
        task.ReportingTaskProgress        += aReportingProgress;
      if (aReportintgExecutionStep != null)
        task.ReportingTaskExecutionStep   += aReportintgExecutionStep;
      if (aReportintgExecutionSteps != null)
        task.ReportingTaskExecutionSteps  += aReportintgExecutionSteps;

      // Finally, execute the task...
      try
      { 
        // Execute is bound at run time to a public instance method whose parameters match
        // InputParameters, so the request's parameter array must fit one Execute overload in count
        // and types.
        return (TaskResponse )task.GetType().InvokeMember(
          "Execute", 
          System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public, 
          null, 
          task, 
          aTaskRequest.InputParameters);
      }
      catch(TargetInvocationException e)
      {
        // Unwraps the reflection wrapper so callers see the exception the task itself threw.
        throw e.InnerException;
      }
    }

    //---------------------------------------------------------------------------------------------//
    //
    // Task-based thread execution (entry point)
    // Starts the execution of task and sets up the necessary data and
    // context information for the task during execution. The task is
    // tracked as running until it completes or fails.
    //
    internal void ExecuteTaskInternal(TaskBase aTask)
    {
      // Start must have been called first; otherwise the task is never listed or run.
      if (!IsStarted)
        throw new ApplicationException(String.Format(
          "Cannot execute '{0}' when the task manager on {1} has not been started.",
          aTask.Name,
          AppController.WorkstationName));
      
      // Track the execution of tasks on the machine (this)
      lock (_lock)
      {
        _runningTasks.Add(aTask);
      }
      try
      {
				// Sets the shared source session id from the request before the task runs.
				AppController.SourceApplicationSessionId    = aTask.Request.ApplicationSessionGuid;
        aTask.State                                 = TaskStateEnum.Running;
        aTask.TaskRunning();
        // Completed is set only when TaskRunning returns; if it throws, State stays Running and
        // the exception propagates once the task has been removed from the list.
        aTask.State                                 = TaskStateEnum.Completed;
      }
      finally
      {
        lock (_lock)
        {
          // Removal sits in finally so a failed task does not stay listed.
          _runningTasks.Remove(aTask);
        }
      }
    }

    #endregion

    //---------------------------------------------------------------------------------------------//
    internal static void RegisterWithRemotingService()
    {
      // SingleCall creates a fresh TaskManager for each remote call, which is why all state in
      // this class is static.
      RemotingConfiguration.RegisterWellKnownServiceType(
        typeof(TaskManager), 
        TASK_MANAGER_REGISTERED_TASK_TOKEN, 
        WellKnownObjectMode.SingleCall);
    }

    //---------------------------------------------------------------------------------------------//
    internal static ITaskManagerRemotable CreateRemoteTaskManagerProxy(Uri aServerAddress)
    {
      // Uses the same token as the registration, so the proxy reaches the service registered above
      // on the given server.
      return Utils.CreateRemotableObjectProxy<ITaskManagerRemotable>(
        aServerAddress, 
        TASK_MANAGER_REGISTERED_TASK_TOKEN);
    }

    #region ... Dynamically Registered Tasks ...
    
    // Registered (remotable) tasks
    private const string TASK_MANAGER_REGISTERED_TASK_TOKEN    = "QualaLin.NonVisual.Support.Dll.QualaLin.NonVisual.Support.TaskManager";
    /// <summary>
    /// Static so the flag persists across the per-call instances.
    /// </summary>
    private static bool _isStarted;

    #endregion
  }
}
