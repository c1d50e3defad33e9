/*
 * Captures a point-in-time snapshot of a TaskBase, covering its identity, progress, state, lock
 * and requester, in a serializable object. The constructor, or CreateFromTask, which only calls
 * it, reads every value once. After that, the properties just return the stored fields, and
 * nothing is refreshed from the task. Only three properties derive a value: ProgressCaption from
 * the last log entry, and LockGuid and LockType from the lock scope.
 */
using System;

namespace QualaLin.NonVisual.Support
{

  //****************************************************************************
  // TaskInfo object.
  [Serializable()]
  public class TaskInfo
  {

    //--------------------------------------------------------------------------
    // Backing data.
    private string _name;
    private string _description;
    private Guid _guid;
    private double _elapsedTimeSeconds;
    private double _progressPercent;
    /// <summary>
    /// Only its Message is exposed, through ProgressCaption.
    /// </summary>
    private LogEntry _lastExecutionStep;
    private DateTime _startTime;
    private TaskStateEnum _state;
    private Exception _exception;
    private bool _isInvokedDynamically;
    private int _threadId;
    private LockTypeEnum _lockType;
    /// <summary>
    /// Decides whether LockGuid and LockType return text or null.
    /// </summary>
    private TaskLockScope _lockScope;
    private Guid _lockGuid;
    private Guid _instanceGuid;
    private string _userName;
    private string _machineName;

    //**************************************************************************
    // Service methods.
    public TaskInfo(TaskBase aTask)
    {
      // aTask and its Request must both be non-null, because each one is dereferenced in this
      // constructor.
      _name = aTask.Name;
      _description = aTask.Description;
      _guid = aTask.Guid;
      _elapsedTimeSeconds = aTask.ElapsedTimeSeconds;
      _progressPercent = aTask.ProgressPercent;
      _lastExecutionStep = aTask.LastExecutionStep;
      _startTime = aTask.StartTime;
      _state = aTask.State;
      _exception = aTask.Exception;
      _isInvokedDynamically = aTask.IsInvokedDynamically;
      _threadId = aTask.ThreadId;
      _lockType = aTask.LockType;
      _lockScope = aTask.LockScope;
      _lockGuid = aTask.LockGuid;
      // The instance id, user name and machine name come from the task's Request, not from the
      // task itself.
      _instanceGuid = aTask.Request.InstanceGuid;
      _userName = aTask.Request.UserName;
      _machineName = aTask.Request.MachineName;
    }

    //**************************************************************************
    // Public properties.

    public string Name
    {
      get
      {
        return _name;
      }
    }

    public string Description
    {
      get
      {
        return _description;
      }
    }

    public Guid Guid
    {
      get
      {
        return _guid;
      }
    }

    public double ElapsedTimeSeconds
    {
      get
      {
        return _elapsedTimeSeconds;
      }
    }

    public string ProgressCaption
    {
      get
      {
        // Null when the task has recorded no execution step yet.
        return _lastExecutionStep == null ? null : _lastExecutionStep.Message;
      }
    }

    public double ProgressPercent
    {
      get
      {
        return _progressPercent;
      }
    }

    public DateTime StartTime
    {
      get
      {
        return _startTime;
      }
    }

    public TaskStateEnum State
    {
      get
      {
        return _state;
      }
    }

    public Exception Exception
    {
      get
      {
        return _exception;
      }
    }
    
    public bool IsInvokedDynamically
    {
      get
      {
        return _isInvokedDynamically;
      }
    }
    
    public int ThreadId
    {
      get
      {
        return _threadId;
      }
    }
    
    public TaskLockScope LockScope
    {
      get
      {
        return _lockScope;
      }
    }
    
    public string LockGuid
    {
      get
      {
        // With a scope other than None, the Guid's default ToString gives 32 hex digits in
        // hyphenated groups, such as "xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx".
        return _lockScope == TaskLockScope.None ? null : _lockGuid.ToString();
      }
    }
    
    public string LockType
    {
      get
      {
        // An enum's ToString gives the member name, or the number if the value matches no member.
        return _lockScope == TaskLockScope.None ? null : _lockType.ToString();
      }
    }
    
    public Guid InstanceGuid
    {
      get
      {
        return _instanceGuid;
      }
    }

    public string UserName
    {
      get
      {
        return _userName;
      }
    }

    public string MachineName
    {
      get
      {
        return _machineName;
      }
    }

    //**************************************************************************
    // Overrides.
    public override string ToString()
    {
      // Gives text such as "Id: <guid>, InstId: <guid>, Import (Running), Reading rows, 40%,
      // 12.5sec, by: <user> from: <machine>". A null ProgressCaption shows as empty.
      return String.Format("Id: {0}, InstId: {1}, {2} ({3}), {4}, {5}%, {6}sec, by: {7} from: {8}",
        Guid, InstanceGuid, Name, State, ProgressCaption, ProgressPercent, ElapsedTimeSeconds, UserName, MachineName);
    }

    //**************************************************************************
    // Static methods.
    public static TaskInfo CreateFromTask(TaskBase aTask)
    {
      // Behaves exactly like the constructor and adds no checks of its own.
      return new TaskInfo(aTask);
    }
  }
}
