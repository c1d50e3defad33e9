/*
 * Shows the status of three remote task services (system task manager, system task scheduler and a
 * user-chosen task manager) in a docked side pane, and swaps task views into the rest of the
 * control. When the control is first shown it calls InitializeAndConnectTo, which clears the
 * cached views, opens the connections and then rewrites each pane group's icon, labels and links
 * through UpdateRemoteServiceStatus. Link clicks either toggle a service and reconnect everything,
 * or go through ShowTaskControl, which creates a view once per slot, reuses it afterwards and
 * records it as the active view. Each view receives two callbacks: one for a full refresh and one
 * for running a task. The task callback stores a TaskRequest in a field, and the task runner reads
 * that field back through its GetTaskRequest event while it runs synchronously.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QualaLin.Visual.Controls;
using QualaLin.NonVisual.Support;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using QualaLin.Visual.Core;
using QualaLin.BusinessObjects.General;


namespace QualaLin.Visual.Plugins.SystemPlugin
{
  public partial class PucTaskControlPanel : PluggableUserControlBase
  {
    /// <summary>
    /// Each connection is replaced only when its Prepare method gets past the constructor, so a
    /// failed constructor keeps the previous object and a failed Connect keeps the new, unconnected
    /// one.
    /// </summary>
    private RemoteMachineConnection _systemTaskManagerConnection = null;
    private RemoteMachineConnection _systemTaskSchedulerConnection = null;
    private RemoteMachineConnection _userTaskManagerConnection = null;
    /// <summary>
    /// Shown in the pane as the user task manager's host when no live connection is available; set
    /// from the address before any connect attempt.
    /// </summary>
    private string                  _userTaskManagerHostName = null;
    /// <summary>
    /// Cached views for each service; InitializeAndConnectTo replaces these holders, so the next
    /// Show call on any slot builds a fresh view.
    /// </summary>
    private TaskControls _systemTaskManagerControls;
    private TaskControls _systemTaskSchedulerControls;
    private TaskControls _userTaskManagerControls;
    /// <summary>
    /// The single connections view, built against the system task manager connection and reset to
    /// null alongside the holders above.
    /// </summary>
    private ucActiveConnections _activeConnections;
    /// <summary>
    /// The most recently shown view; this is the one refreshed after a reconnect or a failed change
    /// of connection.
    /// </summary>
    private QualaLinUserControl     _activeTaskControl;


    /// <summary>
    /// Set just before each run so that qualaLinTaskRunner_GetTaskRequest can return it to the
    /// runner.
    /// </summary>
    private TaskRequest _currentTaskRequest;


    public PucTaskControlPanel()
    {
      InitializeComponent();

      QualaLinSupport.ApplyAppearanceSettings(this.dockManager);

      // Every icon starts at Unknown; no connection is attempted until the Shown handler runs.
      this.SetServerStatus(this.picUserTaskManagerStatus, ServerStatusEnum.Unknown);
      this.SetServerStatus(this.picSystemTaskManagerStatus, ServerStatusEnum.Unknown);
      this.SetServerStatus(this.picSystemTaskSchedulerStatus, ServerStatusEnum.Unknown);
    }


    /// <summary>
    /// The enum value is used as the image index, so the order Unknown, UnableToConnect, Stopped,
    /// Started must match the image slots 0 to 3 set in the designer; reordering either one shows
    /// the wrong icon.
    /// </summary>
    private void SetServerStatus(PictureBox aServer, ServerStatusEnum aServerStatus)
    {
      aServer.Image = imageListServerStatus.Images[(int) aServerStatus];
      toolTip.SetToolTip(aServer, EnumSupport.ConvertEnumToHumanReadable(aServerStatus));
    }


    /// <summary>
    /// Both system connections are always rebuilt, but the user connection is rebuilt only for a
    /// non-null address, so a null address leaves the previous user connection and host name in
    /// place.
    /// </summary>
    private void InitializeAndConnectTo(Uri aMachineAddress) 
    {      
      _systemTaskManagerControls = new TaskControls();
      _systemTaskSchedulerControls = new TaskControls();
      _userTaskManagerControls = new TaskControls();
      _activeConnections = null;

      PrepareConnectionToSystemTaskManager();
      PrepareConnectionToSystemTaskScheduler();

      if (aMachineAddress != null)
        PrepareConnectionToTaskManager(aMachineAddress);

      UpdateTaskPaneStatus();
    }


    private void UpdateTaskPaneStatus()
    {
      // Only the scheduler group passes a scheduled-tasks link; both task manager groups pass null
      // so that step is skipped.
      this.UpdateRemoteServiceStatus(_systemTaskManagerConnection, ConnectionServiceType.TaskManager, 
        AppController.Task.RemoteService.SystemTaskManagerHostName,
        picSystemTaskManagerStatus, 
        lblSystemTaskManagerHostName, lblSystemTaskManagerUri, linkSystemTaskManagerState,
        linkSystemTaskManagerRunningTasks, linkSystemTaskManagerRegisteredTasks, null);

      this.UpdateRemoteServiceStatus(_systemTaskSchedulerConnection, ConnectionServiceType.TaskScheduler,
        AppController.Task.RemoteService.SystemTaskSchedulerHostName,
        picSystemTaskSchedulerStatus,
        lblSystemTaskSchedulerHostName, lblSystemTaskSchedulerUri, linkSystemTaskSchedulerState,
        linkSystemTaskSchedulerRunningTasks, linkSystemTaskSchedulerRegisteredTasks, linkSystemTaskSchedulerScheduledTasks);

      this.UpdateRemoteServiceStatus(_userTaskManagerConnection, ConnectionServiceType.TaskManager, _userTaskManagerHostName,
        picUserTaskManagerStatus,
        lblUserTaskManagerHostName, lblUserTaskManagerUri, linkUserTaskManagerState,
        linkUserTaskManagerRunningTasks, linkUserTaskManagerRegisteredTasks, null);
    }


    /// <summary>
    /// Any failure while reading IsAlive, including a null service, is reported as not alive
    /// instead of throwing.
    /// </summary>
    private Boolean IsServiceAlive(IRemoteServiceBase aService)
    {
      try
      {
        return aService.IsAlive;
      }
      catch (Exception)
      {
        return false;
      }
    }


    /// <summary>
    /// A failed or null toggle is ignored, and the full refresh runs anyway so that the pane shows
    /// the state the server actually reports.
    /// </summary>
    private void ToggleServiceState(RemoteMachineConnection aConnection, ConnectionServiceType aServiceType)
    {
      try
      {
        aConnection.ToggleState(aServiceType);
      }
      catch { }

      this.RefreshAllConnectionsAndUpdateTaskPanel(); 
    }



    /// <summary>
    /// IsAlive is treated as connected and IsStarted as running, which gives three outcomes: not
    /// connected gives UnableToConnect, connected but stopped gives Stopped with a "Start" link,
    /// and connected and started gives Started with a "Stop" link.
    /// </summary>
    private void UpdateRemoteServiceStatus(RemoteMachineConnection aConnection, ConnectionServiceType aServiceType, 
                                           string aConnectionHostName,
                                           PictureBox aServiceImage,
                                           QualaLinLabel aServiceHostName, QualaLinLabel aServiceUri,
                                           QualaLinHyperLinkEdit aServiceState,
                                           QualaLinHyperLinkEdit aRunningTasks, QualaLinHyperLinkEdit aRegisteredTasks, QualaLinHyperLinkEdit aScheduledTasks)
    {
      IRemoteServiceBase lService = null;
      Boolean            lIsConnected = false;
      Boolean            lIsServiceAlive = false;

      try
      {
        // TaskManager is chosen only for that exact type and every other type gets TaskScheduler;
        // the cast gives both branches of the conditional the same type.
        lService = (aConnection == null) ? null : (aServiceType != ConnectionServiceType.TaskManager) ? aConnection.TaskScheduler : (IRemoteServiceBase) aConnection.TaskManager;
        if (lService != null)
        {
          lIsConnected = lService.IsAlive;
          lIsServiceAlive = lService.IsStarted;
        }
      }
      catch {}


      // must set the tooltips before the hyperlinks
      this.SetServerStatus(aServiceImage, (lIsConnected) ?
                                          (lIsServiceAlive) ? 
                                              ServerStatusEnum.Started : 
                                              ServerStatusEnum.Stopped : 
                                          ServerStatusEnum.UnableToConnect);
      // The full machine address appears as a tooltip only when connected; otherwise the tooltip
      // is cleared.
      toolTip.SetToolTip(aServiceHostName, (lIsConnected) ? aConnection.MachineAddress.ToString() : String.Empty);


      // The leading spaces keep the text clear of the 16-pixel status picture, which sits over the
      // start of this label.
      aServiceHostName.Text = String.Format("      {0}", (lIsConnected) ? aConnection.HostName : aConnectionHostName);
      aServiceUri.Text = (lIsConnected) ? String.Format("using {0} on port {1}", aConnection.RegistrationInfo.Protocol,
                                        aConnection.RegistrationInfo.PortNumber) : "Unable to connect.";
      // The state link is disabled whenever there is no connection, so the "Start" text shown in
      // that case cannot be clicked.
      aServiceState.Text = (lIsConnected && lIsServiceAlive) ? "Stop" : "Start";

      aServiceState.Enabled = lIsConnected;                              
      if (aRunningTasks != null)
      {       
        aRunningTasks.Enabled = lIsConnected;        
        // Produces text such as "Running tasks (3)" when connected. These remote reads are outside
        // the try block, so a failure here reaches the caller.
        aRunningTasks.Text = "Running tasks " + ((lIsConnected) ? String.Format("({0})", aConnection.TaskManager.RunningTaskCount) :                   
                                                               String.Empty);
      }
  
      if (aScheduledTasks != null)
      {
        aScheduledTasks.Enabled = lIsConnected;
        aScheduledTasks.Text = "Scheduled tasks " + ((lIsConnected) ? String.Format("({0})", aConnection.TaskScheduler.ScheduledJobCount) : 
                                                               String.Empty);
      }

      // The registered-tasks link only changes its enabled state; its designer text stays as it
      // is.
      if (aRegisteredTasks != null)
        aRegisteredTasks.Enabled = lIsConnected;
    }


   


    /// <summary>
    /// The host name is stored before connecting so the pane can still name the machine if the
    /// connect fails; failures are logged, not thrown.
    /// </summary>
    private void PrepareConnectionToTaskManager(Uri aMachineAddress)
    {
      try
      {
        _userTaskManagerHostName = aMachineAddress.Host;
        _userTaskManagerConnection = new RemoteMachineConnection(aMachineAddress);
        _userTaskManagerConnection.Connect();
      }
      catch (Exception lException)
      {
        AppController.Log.WriteException(lException); 
      }
    }


    private void PrepareConnectionToSystemTaskManager()
    {
      try
      {
        // The address comes from the application's system task manager registration; a failure
        // anywhere in this chain is logged and leaves the pane showing the service as unreachable.
        _systemTaskManagerConnection = new RemoteMachineConnection(AppController.Task.RemoteService.GetSystemTaskManagerRegistrationInfo().HostAddress);
        _systemTaskManagerConnection.Connect();
      }
      catch (Exception lException)
      {
        AppController.Log.WriteException(lException);
      }
    }


    private void PrepareConnectionToSystemTaskScheduler()
    {
      try
      {
        _systemTaskSchedulerConnection = new RemoteMachineConnection(AppController.Task.RemoteService.GetSystemTaskSchedulerRegistrationInfo().HostAddress);
        _systemTaskSchedulerConnection.Connect();
      }
      catch (Exception lException)
      {
        AppController.Log.WriteException(lException);
      }
    }



    private void ShowSystemTaskManagerRunningTasks()
    {
      // Each Show wrapper passes its slot by ref, so the first call stores the newly created view
      // in that slot and later calls reuse it.
      ShowTaskControl<ucRunningTasks>(ref _systemTaskManagerControls.RunningTasks, _systemTaskManagerConnection);
    }


    private void ShowSystemTaskSchedulerRunningTasks()
    {
      ShowTaskControl<ucRunningTasks>(ref _systemTaskSchedulerControls.RunningTasks, _systemTaskSchedulerConnection);
    }
    

    private void ShowUserTaskManagerRunningTasks()
    {
      ShowTaskControl<ucRunningTasks>(ref _userTaskManagerControls.RunningTasks, _userTaskManagerConnection);
    }


    private void ShowSystemTaskManagerRegisteredTasks()
    {
      ShowTaskControl<ucRegisteredTasks>(ref _systemTaskManagerControls.RegisteredTasks, _systemTaskManagerConnection);
    }

    private void ShowSystemTaskSchedulerRegisteredTasks()
    {
      ShowTaskControl<ucRegisteredTasks>(ref _systemTaskSchedulerControls.RegisteredTasks, _systemTaskSchedulerConnection);
    }


    private void ShowUserTaskManagerRegisteredTasks()
    {
      ShowTaskControl<ucRegisteredTasks>(ref _userTaskManagerControls.RegisteredTasks, _userTaskManagerConnection);
    }


    private void ShowSystemTaskSchedulerScheduledTasks()
    {
      ShowTaskControl<ucScheduledTasks>(ref _systemTaskSchedulerControls.ScheduledTasks, _systemTaskSchedulerConnection);      
    }


    private void ShowActiveConnections()
    {
      // The connections view is always tied to the system task manager connection.
      ShowTaskControl<ucActiveConnections>(ref _activeConnections, _systemTaskManagerConnection);
    }



    /// <summary>
    /// An existing view is refreshed and brought to the front; a null slot gets a new instance,
    /// which is assigned through the ref parameter and then initialized. In either case the view
    /// becomes the active one.
    /// </summary>
    private void ShowTaskControl<T>(ref T aTaskControl, RemoteMachineConnection aConnection) where T : QualaLinUserControl
    {
      if (aTaskControl != null)
        RefreshTaskControl(aTaskControl);
      else
        CreateTaskControl(aTaskControl = (T)Utils.CreateInstance(typeof(T)), aConnection);

      _activeTaskControl = aTaskControl;
    }


    private void CreateTaskControl(QualaLinUserControl aTaskUserControl, RemoteMachineConnection aConnection)
    {      
      // The view stays hidden while it is added, positioned and docked to fill the control, then
      // is shown once its layout is settled.
      aTaskUserControl.Visible = false; 
      this.Controls.Add(aTaskUserControl);
      aTaskUserControl.Location = new Point(0, 0);
      aTaskUserControl.Size = this.ClientSize;
      aTaskUserControl.Dock = DockStyle.Fill;
      aTaskUserControl.Visible = true;
      ((IQualaLinUserControl)aTaskUserControl).Initialize(this.AppHost, aConnection, new EventHandler(this.FullConnectionRefresh), new EventHandler<RemoteTaskExecutionRequestEventArgs>(this.ExecuteTaskOnRemoteManager));

      // Keeps the new view above earlier views, which remain among the child controls.
      aTaskUserControl.BringToFront();
    }


    private void RefreshTaskControl(QualaLinUserControl aTaskUserControl)
    {
      if (aTaskUserControl != null)
      {
        aTaskUserControl.BringToFront();
        ((IQualaLinUserControl)aTaskUserControl).Refresh();
      }
    }


    private void RefreshActiveTaskControl()
    {
      if (_activeTaskControl != null)
        RefreshTaskControl(_activeTaskControl);
    }
    


    #region Event Handlers


    /// <summary>
    /// The application's own registration address is used as the initial user task manager. The
    /// scheduled-tasks view opens automatically only when the scheduler answers as alive.
    /// </summary>
    private void PucTaskControlPanel_Shown(object aSender)
    {
      this.InitializeAndConnectTo(AppController.Task.RemoteService.RegistrationInfo.HostAddress);

      if (_systemTaskSchedulerConnection != null && IsServiceAlive(_systemTaskSchedulerConnection.TaskScheduler))
        ShowSystemTaskSchedulerScheduledTasks();
    }


    private void linkSystemTaskManagerToggleState_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      ToggleServiceState(_systemTaskManagerConnection, ConnectionServiceType.TaskManager);
    }


    private void linkSystemTaskManagerRunningTasks_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      this.ShowSystemTaskManagerRunningTasks();
    }


    private void linkSystemTaskManagerRegisteredTasks_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      this.ShowSystemTaskManagerRegisteredTasks();
    }

    private void linkSystemTaskSchedulerRunningTasks_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      this.ShowSystemTaskSchedulerRunningTasks();
    }


    private void linkSystemTaskSchedulerRegisteredTasks_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      this.ShowSystemTaskSchedulerRegisteredTasks();
    }


    private void linkSystemTaskSchedulerScheduledTasks_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      this.ShowSystemTaskSchedulerScheduledTasks();
    }


    private void linkSystemTaskSchedulerToggleState_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      this.ToggleServiceState(_systemTaskSchedulerConnection, ConnectionServiceType.TaskScheduler);
    }



    private void linkTaskManagerToggleState_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      ToggleServiceState(_userTaskManagerConnection, ConnectionServiceType.TaskManager);
    }


    private void linkUserTaskManagerRunningTasks_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      this.ShowUserTaskManagerRunningTasks();
    }


    private void linkUserTaskManagerRegisteredTasks_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      this.ShowUserTaskManagerRegisteredTasks();
    }


    /// <summary>
    /// Opens a plugin with a one-element array and expects element 0 to hold an
    /// ActiveConnectionsOptions afterwards. If there is no result or no selected machine, nothing
    /// changes.
    /// </summary>
    private void linkUserTaskManagerChangeConnection_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      Object[]                lPluginParams;
      ActiveConnectionsOptions lOptions;

      lPluginParams = new Object[] { null };
      this.AppHost.OpenPluginItem(new Guid("44f8924b-9991-47f8-8de5-f317be338bc8"), lPluginParams);      
      lOptions = (ActiveConnectionsOptions) lPluginParams[0];
      if (lOptions == null || lOptions.SelectedMachine == null)
        return;

      this.InitializeAndConnectTo(lOptions.SelectedMachine.HostAddress);
      // After reconnecting, a live user manager shows its running tasks; otherwise the previously
      // active view is refreshed.
      if (IsServiceAlive(_userTaskManagerConnection.TaskManager))
        ShowUserTaskManagerRunningTasks();
      else
        RefreshActiveTaskControl();
    }
    

    private void linkShowActiveConnections_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      this.ShowActiveConnections();
    }


    private void FullConnectionRefresh(object sender, EventArgs e)
    {
      this.RefreshAllConnectionsAndUpdateTaskPanel();
    }


    /// <summary>
    /// Reconnects using the current user connection's address. Any exception, including one from a
    /// null user connection, is logged instead of shown.
    /// </summary>
    private void RefreshAllConnectionsAndUpdateTaskPanel()
    {
      try
      {
        this.InitializeAndConnectTo(_userTaskManagerConnection.MachineAddress);
        RefreshActiveTaskControl();
      }
      catch (Exception lException)
      {
        AppController.Log.WriteException(lException);
      }
    }


    private void linkShutDownApplicationServer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      String lMessage;
      lMessage = String.Format("This action will close the hosting application on {0}.{1}{1}                   Close Hosting Application?", AppController.Task.RemoteService.SystemTaskManagerHostName, Environment.NewLine);
      if (AppController.MessageBox.ShowQuestion(lMessage) != QualaLinDialogResult.Yes)
        return;

      AppController.MessageBox.ShowInformation("This function has not yet been implemented.");
    }


    private void linkRestartApplicationServer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      String                          lMessage;      
      lMessage = String.Format("This action will restart the hosting application on {0}.{1}{1}              Close and Restart Hosting Application?", AppController.Task.RemoteService.SystemTaskManagerHostName, Environment.NewLine);
      if (AppController.MessageBox.ShowQuestion(lMessage) != QualaLinDialogResult.Yes)
        return;

      AppController.MessageBox.ShowInformation("This function has not yet been implemented.");
    }


    #endregion


    #region Task Runner


    /// <summary>
    /// A Local run takes progress from the task itself, while System and Custom runs estimate
    /// progress from the expected completion time. Any other location throws.
    /// </summary>
    private void ExecuteTaskOnRemoteManager(object sender, RemoteTaskExecutionRequestEventArgs aEventArgs)
    {
      if (aEventArgs.TaskToRun == null)
        return;

      _currentTaskRequest = new TaskRequest(aEventArgs.TaskToRun.TaskGuid);
      switch (aEventArgs.TaskManagerLocation)
      {
        case TaskManagerLocation.Local:
          {
            qualaLinTaskRunner.TaskManagerLocation = TaskManagerLocation.Local;
            qualaLinTaskRunner.ProgressBarUpdateSource = ProgressBarUpdateSourceEnum.SuppliedByTask;
            LogAndExecuteTask(AppController.Task.RemoteService.LocalTaskManagerHostName, aEventArgs.TaskToRun.Name);
            break;
          }

        case TaskManagerLocation.System:
          {
            qualaLinTaskRunner.TaskManagerLocation = TaskManagerLocation.System;
            qualaLinTaskRunner.ProgressBarUpdateSource = ProgressBarUpdateSourceEnum.SuppliedByExpectedCompletionTime;
            LogAndExecuteTask(_systemTaskManagerConnection.HostName, aEventArgs.TaskToRun.Name);
            break;
          }

        case TaskManagerLocation.Custom:
          {
            qualaLinTaskRunner.TaskManagerLocation = TaskManagerLocation.Custom;
            qualaLinTaskRunner.ProgressBarUpdateSource = ProgressBarUpdateSourceEnum.SuppliedByExpectedCompletionTime;
            // Machines run one after another: each pass points the runner at that machine's
            // address and runs the same request synchronously. An exception stops the remaining
            // machines.
            foreach (RemotingRegistrationInfo lItem in aEventArgs.SelectedMachines)
            {
              qualaLinTaskRunner.CustomTaskManagerUri = lItem.HostAddress;
              LogAndExecuteTask(lItem.MachineName, aEventArgs.TaskToRun.Name);
            }

            break;
          }

        default:
          throw new ApplicationException("Unhandled manager location.");
      }
    }


    /// <summary>
    /// The "Finished" entry is written in the finally block, so it is logged even when the run
    /// throws; the exception is logged first and then rethrown to the caller.
    /// </summary>
    private void LogAndExecuteTask(String aMachineName, String aTaskName)
    {
      this.AppHost.LogViewer.Add(LogEntryType.Info, String.Format("{0}: Task Started", aMachineName), String.Format("Task [{0}] Started", aTaskName));
      try
      {
        qualaLinTaskRunner.RunSynchronously(new WindowsFormsIdleProcessor());
      }
      catch (Exception lException)
      {
        this.AppHost.LogViewer.AddException(lException); 
        throw;
      }
      finally
      {
        this.AppHost.LogViewer.Add(LogEntryType.Info, String.Format("{0}: Task Finished", aMachineName), String.Format("Task [{0}] Finished", aTaskName));
      }
    }

    /// <summary>
    /// The runner asks for its request while it runs, so _currentTaskRequest must already be set by
    /// ExecuteTaskOnRemoteManager.
    /// </summary>
    private void qualaLinTaskRunner_GetTaskRequest(object aSender, GetTaskRequestEventHandlerArgs aEventArgs)
    {
      aEventArgs.TaskRequest = _currentTaskRequest;
    }


    #endregion
  }
}
