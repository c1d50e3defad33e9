/*
 * Lists the tasks running on one remote machine in a grid and lets the user abort one task or all
 * of them. Initialize takes the connection's task manager, clears the host's log viewer and sets
 * the grid title from the machine name before binding the grid. When the grid asks for data,
 * GetData runs a background worker synchronously to fetch the list from the remote task manager
 * and hands the result to the grid. SelectedRunningTask maps the focused row back into that list,
 * and the abort buttons call the task manager and then queue a grid refresh.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Controls;
using QualaLin.Visual.Core;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;


namespace QualaLin.Visual.Plugins.SystemPlugin
{
    public partial class ucRunningTasks : QualaLinUserControl, IQualaLinUserControl
    {
        private IAppHost _appHost;
        private RemoteMachineConnection _connection;
        private EventHandler _notifyParentControlRefresh;
        private EventHandler<RemoteTaskExecutionRequestEventArgs> _notifyParentControlExecuteTask;
        private object[] _parameters;

        private List<TaskInfo> _runningTasks;
        private ITaskManagerRemotable _remoteTaskManager;

        void IQualaLinUserControl.Initialize(IAppHost aAppHost, RemoteMachineConnection aConnection,
                                         EventHandler aNotifyParentControlRefresh,
                                         EventHandler<RemoteTaskExecutionRequestEventArgs> aNotifyParentExecuteTask,
                                         params object[] aParameters)
        {
            _appHost = aAppHost;
            _connection = aConnection;
            _notifyParentControlRefresh = aNotifyParentControlRefresh;
            _notifyParentControlExecuteTask = aNotifyParentExecuteTask;
            _parameters = aParameters;

            // Initialize has to run before any data fetch or abort click, because those use this
            // task manager.
            _remoteTaskManager = aConnection.TaskManager;
            _appHost.LogViewer.Clear();

            qualaLinGridRunningTasks.GridTitle = string.Format("Running tasks on {0}", _connection.RegistrationInfo.MachineName);
            qualaLinGridRunningTasks.Initialize(aAppHost, PluginHost.DatabaseSession);
        }

        void IQualaLinUserControl.Refresh()
        {
            qualaLinGridRunningTasks.RefreshData();
        }

        public ucRunningTasks()
        {
            InitializeComponent();
        }

        /// <summary>
        /// BeginInvoke posts the refresh to the control's message loop instead of running it inside
        /// the button click handler.
        /// </summary>
        private void RefreshRunningTasks()
        {
            BeginInvoke(new MethodInvoker(DoRefreshRunningTasks));
        }

        #region QualaLinGrid event handlers

        private TaskInfo SelectedRunningTask
        {
            get
            {
                // Returns null when no row is focused; otherwise the focused handle is converted
                // to a data source index so a sorted grid still picks the right task.
                return qualaLinGridRunningTasks.HasFocusedRow ?
                    _runningTasks[qualaLinGridRunningTasks.GridView.GetDataSourceRowIndex(qualaLinGridRunningTasks.FocusedRowHandle)]
                    : null;
            }
        }

        private void qualaLinGridRunningTasks_GetData(object aSender, GetDataEventHandlerArgs aEventArgs)
        {
            // This call waits for the fetch to finish, so _runningTasks holds the new list, or
            // null if the fetch failed, when it is handed to the grid.
            GetTasksForServerUsingBackgroundWorker();
            aEventArgs.Object = _runningTasks;
        }

        void DoRefreshRunningTasks()
        {
            qualaLinGridRunningTasks.RefreshData();
        }
        #endregion

        #region Asynchronous Processing Management
        //
        // Asynchronous Processing Management
        //
        private void GetTasksForServerUsingBackgroundWorker()
        {
            try
            {
                // Cleared first so a failed fetch leaves null rather than the previous list.
                _runningTasks = null;
				bgrdGetRunningTasks.RunSynchronously(new WindowsFormsIdleProcessor());
            }
            catch (Exception e)
            {
                AppController.MessageBox.ShowAndLogException(e);
            }
        }
        #endregion

        #region Background workers

        void bgrdGetRunningTasks_PerformWork(AsyncWorkerBase aAsyncWorker)
        {
			// Runs as the worker's job; its result is what GetData passes to the grid once the
			// synchronous run returns.
			_runningTasks = _remoteTaskManager.GetAllRunningTasks();
        }

        #endregion

        #region Abort tasks
        private void barItemAbortAllTasks_ItemClick(object sender, ItemClickEventArgs e)
        {
			// Unlike the single-task abort, an exception here is not caught, and the refresh below
			// is then skipped.
			_remoteTaskManager.TerminateAllTasks();
            RefreshRunningTasks();
        }

        private void barItemAbortTask_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (SelectedRunningTask != null)
            {
				try
				{
					// A failed termination is shown and logged, and the list is still refreshed
					// afterwards.
					_remoteTaskManager.TerminateTask(SelectedRunningTask.InstanceGuid);
				}
				catch (Exception exc)
				{
					AppController.MessageBox.ShowAndLogException(exc);
				}
                
                RefreshRunningTasks();
            }
        }
        #endregion

        private void qualaLinGridRunningTasks_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
			// Abort is enabled only while a row is focused, so the single-task abort always has a
			// task to act on.
			barItemAbortTask.Enabled = SelectedRunningTask == null ? false : true;
        }

        private void qualaLinGridRunningTasks_GridActions_Refresh_Click(object sender, EventArgs e)
        {
            // The Refresh button defers to the parent through the callback instead of refreshing
            // the grid itself; invoking it throws if Initialize received a null callback.
            _notifyParentControlRefresh(this, EventArgs.Empty);
        }
    }
}
