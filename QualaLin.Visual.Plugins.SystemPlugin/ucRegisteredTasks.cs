/*
 * Lists the tasks registered on one remote machine connection, shows the run history of the
 * focused task in a collapsible lower pane, and hands run and refresh requests to the parent
 * control. The host must call IQualaLinUserControl.Initialize first, because the data handlers
 * read the connection, the callbacks and the host stored there. The all-tasks grid's GetData keeps
 * the fetched list in _tasks, SelectedTaskMetaData indexes that list to find the focused task, and
 * the history grid loads rows for that task.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;
using QualaLin.BusinessObjects.General;
using QualaLin.Visual.Core;
using QualaLin.Visual.Controls;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
  public partial class ucRegisteredTasks : QualaLinUserControl, IQualaLinUserControl
  {
    private IAppHost _appHost;

    private RemoteMachineConnection _connection;

    private EventHandler _notifyParentControlRefresh;

    private EventHandler<RemoteTaskExecutionRequestEventArgs> _notifyParentControlExecuteTask;

    private object[] _parameters;

    /// <summary>
    /// Holds exactly the list bound to the all-tasks grid, so a data-source row index maps straight
    /// to its TaskMetaData.
    /// </summary>
    private List<TaskMetaData> _tasks;

    private TaskRunStatusManager _taskRunStatusManager;

    public ucRegisteredTasks()
    {
      InitializeComponent();
    }

    #region IQualaLinUserControl members

    void IQualaLinUserControl.Initialize(IAppHost aAppHost, RemoteMachineConnection aConnection,
      EventHandler aNotifyParentControlRefresh, EventHandler<RemoteTaskExecutionRequestEventArgs> aNotifyParentExecuteTask, params object[] aParameters)
    {
      _appHost = aAppHost;
      _connection = aConnection;
      _notifyParentControlRefresh = aNotifyParentControlRefresh;
      _notifyParentControlExecuteTask = aNotifyParentExecuteTask;
      _parameters = aParameters;

      qualaLinGridAllTasks.Initialize(_appHost, PluginHost.DatabaseSession);
      qualaLinGridAllTasks.GridTitle = String.Format("Registered tasks on {0}", _connection.RegistrationInfo.MachineName);

      qualaLinGridTaskHistory.Initialize(_appHost, PluginHost.DatabaseSession);
      // The lookup editor stores each TaskStateEnum value as Id and shows its Name, so the
      // TaskStatus column displays state names instead of raw numbers.
      qualaLinGridTaskHistory.BindColumnEditor(gridRepository, "TaskStatus", repositoryItemRunStatus,
        EnumSupport.EnumToDataTable(typeof(TaskStateEnum)));
      
      // The three menu entries are added in a fixed order, and barItemRunTask_ListItemClick picks
      // the target by that position.
      PopulateRunMenu();

      // Do not show task history initially.
      IsShowTaskHistory = false;
    }

    void IQualaLinUserControl.Refresh()
    {
      qualaLinGridAllTasks.RefreshData();
      // The menu is rebuilt so its captions show the host names the remote service reports at this
      // moment.
      PopulateRunMenu();
    }
    #endregion

    #region Controls handling
    private void qualaLinGridAllTasks_GetData(object aSender, GetDataEventHandlerArgs aEventArgs)
    {
      // One assignment both feeds the grid and refreshes the _tasks cache, so the two cannot drift
      // apart after a reload.
      aEventArgs.Object = _tasks = _connection.TaskManager.GetAllRegisteredTasks();
    }

    private void barItemRegisterTasks_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      string message = String.Format("Register tasks system wide for all clients using assemblies from this client ({0}).",
        AppController.WorkstationName);

      if (AppController.MessageBox.ShowQuestion(message) == QualaLinDialogResult.Yes)
      {
        AppController.Task.RemoteService.RegisterAllTasks();

        // Refresh grid.
        qualaLinGridAllTasks.RefreshData();
      }
    }

    private void qualaLinGridAllTasks_GridActions_Refresh_Click(object sender, EventArgs e)
    {
      // Both grids' Refresh buttons are wired here, so refreshing either one asks the parent to
      // refresh instead of reloading locally.
      _notifyParentControlRefresh(this, EventArgs.Empty);
    }

    private void barItemShowHistory_ItemClick(object sender, ItemClickEventArgs e)
    {
      IsShowTaskHistory = barItemShowHistory.Down;
    }

    private TaskMetaData SelectedTaskMetaData
    {
      // The focused row handle is converted to a data-source index so the lookup stays right when
      // the grid is sorted or filtered. For example, visible row 0 may be _tasks[5]. With no
      // focused row the result is null.
      get { return qualaLinGridAllTasks.HasFocusedRow ?
        _tasks[qualaLinGridAllTasks.GridView.GetDataSourceRowIndex(qualaLinGridAllTasks.FocusedRowHandle)] : null; }
    }

    private void qualaLinGridAllTasks_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
      if (IsShowTaskHistory)
        qualaLinGridTaskHistory.RefreshData();
    }

    private void qualaLinGridTaskHistory_GetData(object aSender, GetDataEventHandlerArgs aEventArgs)
    {
      // With no task selected a blank set is bound, which clears the history pane instead of
      // keeping old rows.
      aEventArgs.EntitySet = SelectedTaskMetaData != null ?
        RunStatusManager.GetAllForTaskGuid(SelectedTaskMetaData.TaskGuid) : RunStatusManager.BlankEntitySet;
    }

    private void barItemRunTask_ListItemClick(object sender, ListItemClickEventArgs e)
    {
      // The item stays disabled while the request is dispatched, and the finally block enables it
      // again even if the callback throws.
      barItemRunTaskList.Enabled = false;

      try
      {
        // Index 0 targets the local task manager and index 1 the system one. Any other index opens
        // a machine picker, and no request is sent when that picker returns null.
        if (e.Index == 0)
          _notifyParentControlExecuteTask(this, new RemoteTaskExecutionRequestEventArgs(TaskManagerLocation.Local, SelectedTaskMetaData));
        else if (e.Index == 1)
          _notifyParentControlExecuteTask(this, new RemoteTaskExecutionRequestEventArgs(TaskManagerLocation.System, SelectedTaskMetaData));
        else
        {
          RemotingRegistrationInfo[] machines = SelectActiveConnectionUri();
          if (machines != null)
            _notifyParentControlExecuteTask(this, new RemoteTaskExecutionRequestEventArgs(TaskManagerLocation.Custom, machines, SelectedTaskMetaData));
        }
      }
      finally
      {
        barItemRunTaskList.Enabled = true;
      }
    }
    #endregion

    private bool IsShowTaskHistory
    {
      get { return barItemShowHistory.Down; }
      set 
      { 
        // Collapsing Panel2 hides the history grid and gives the task grid the full height.
        qualaLinSplitContainer.Panel2Collapsed = value == false;
        
        if (value)
          ShowTaskHistory();   // forces refresh.
      }
    }

    private void ShowTaskHistory()
    {
      // force refresh.
      qualaLinGridTaskHistory.RefreshData();
    }

    private TaskRunStatusManager RunStatusManager
    {
      // The manager is created on first use and reused for every later history load.
      get { return _taskRunStatusManager ?? (_taskRunStatusManager = new TaskRunStatusManager(PluginHost.AppSupportSession)); }
    }

    private void PopulateRunMenu()
    {
      barItemRunTaskList.Strings.Clear();
      barItemRunTaskList.Strings.Add(String.Format("Run Task on Local Task Manager     [{0}]",
        AppController.Task.RemoteService.LocalTaskManagerHostName));

      barItemRunTaskList.Strings.Add(String.Format("Run Task on System Task Manager [{0}]",
        AppController.Task.RemoteService.SystemTaskManagerHostName));

      barItemRunTaskList.Strings.Add(String.Format("Run Task on..."));
    }

    private RemotingRegistrationInfo[] SelectActiveConnectionUri()
    {
      ActiveConnectionsOptions options = new ActiveConnectionsOptions();
      options.IsMultiSelect = true;

      object[] obj = new object[] { options };
      // The options object travels in an array so the opened plugin can write a result back into
      // its slot. Reading obj[0] again after the call picks up any object the plugin put there.
      _appHost.OpenPluginItem(new Guid("d459b982-15e5-4916-a001-d34b93245c5b"), obj);
      
      options = (ActiveConnectionsOptions) obj[0];
      return options != null ? options.SelectedMachines : null;   // may be null
    }
  }
}
