/*
 * A user control lists the job schedules in the scheduled-task category in an upper grid. When the
 * history toggle is pressed, a lower grid shows run-status records for the focused schedule.
 * Initialize must run before any data load: it stores the connection's remote scheduler and task
 * manager, stores the parent's callbacks, and binds lookup editors to enum tables. Saved edits,
 * manual runs and grid refresh clicks all end by calling the parent refresh callback rather than
 * reloading only this control. A successful save also restarts the remote scheduler if it is
 * running.
 */
using System;
using QualaLin.Visual.Controls;
using QualaLin.Visual.Core;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;
using QualaLin.BusinessObjects.General;

namespace QualaLin.Visual.Plugins.SystemPlugin
    {
    public partial class ucScheduledTasks : QualaLinUserControl, IQualaLinUserControl
        {
        ////////////////////////////////////////////////
        // Member Variables
        ////////////////////////////////////////////////

        private IAppHost                _appHost;
        /// <summary>
        /// Its registration info supplies the machine name shown in the grid title.
        /// </summary>
        private RemoteMachineConnection _connection;

        /// <summary>
        /// Called with this control as sender whenever the connection's data should be reloaded; it
        /// is invoked without a null check, so Initialize must have set it first.
        /// </summary>
        private EventHandler                                    _notifyParentControlRefresh;
        private EventHandler<RemoteTaskExecutionRequestEventArgs>     _notifyParentExecuteTask;
        private object[]                _parameters;

        /// <summary>
        /// Used to restart timers after edits and to run a job on demand.
        /// </summary>
        private ITaskSchedulerRemotable _remoteTaskScheduler;
        /// <summary>
        /// Handed to the edit dialog and checked to decide whether Run Now is enabled.
        /// </summary>
        private ITaskManagerRemotable   _remoteTaskManager;

        /// <summary>
        /// Holds the last entity set loaded into the upper grid; replaced on every GetData.
        /// </summary>
        private JobScheduleSet          _scheduledJobs;

        /// <summary>
        /// Created lazily by RunStatusManager; read it through that property.
        /// </summary>
        private TaskRunStatusManager    _taskRunStatusManager;

        ////////////////////////////////////////////////
        // Constructor
        ////////////////////////////////////////////////

        public ucScheduledTasks()
            {
            this.InitializeComponent();
            } // Constructor

        /// <summary>
        /// aConnection must be non-null, since its TaskScheduler, TaskManager and RegistrationInfo
        /// are read here.
        /// </summary>
        void IQualaLinUserControl.Initialize(   IAppHost aAppHost,
                                            RemoteMachineConnection aConnection,
                                            EventHandler aNotifyParentControlRefresh,
                                            EventHandler<RemoteTaskExecutionRequestEventArgs> aNotifyParentExecuteTask,
                                            params object[] aParameters)
            {
            this._appHost = aAppHost;

            this._connection    = aConnection;

            this._notifyParentControlRefresh    = aNotifyParentControlRefresh;
            this._notifyParentExecuteTask       = aNotifyParentExecuteTask;

            this._parameters                = aParameters;

            this._remoteTaskScheduler       = aConnection.TaskScheduler;
            this._remoteTaskManager         = aConnection.TaskManager;

            this.qualaLinGrid.Initialize( this._appHost, PluginHost.DatabaseSession );
            this.qualaLinGrid.GridTitle = String.Format("Scheduled tasks on {0}", this._connection.RegistrationInfo.MachineName);

            this.qualaLinGridTaskHistory.Initialize( this._appHost, PluginHost.DatabaseSession );
            // PeriodicityId cells display names from the JobPeriodicity enum table, and TaskStatus
            // cells in the history grid use the TaskStateEnum table.
            this.qualaLinGrid.BindColumnEditor( this.gridRepository, "PeriodicityId", this.lkpJobPeriodicity,
                                                    EnumSupport.EnumToDataTable(typeof(JobPeriodicity)) );

            this.qualaLinGridTaskHistory.BindColumnEditor( this.gridRepository, "TaskStatus", this.repositoryItemRunStatus,
                                                    EnumSupport.EnumToDataTable(typeof(TaskStateEnum)) );


            // The history panel starts collapsed; a false value only collapses the panel and runs
            // no history query.
            this.IsShowTaskHistory = false;
            } // Initialize

        void IQualaLinUserControl.Refresh()
            {
            this.RefreshScheduledTasks();
            } // Refresh

        private void qualaLinGrid_GridEntityEditSupport_PersistChangesFinished(object aSender, PersistChangesFinishedEventHandlerArgs aPersistChangesFinishedEventHandlerArgs)
            {
            // Acts only after a successful save and only if the scheduler is running, so a stopped
            // scheduler stays stopped.
            if (!aPersistChangesFinishedEventHandlerArgs.IsPersistChangesFailed && this._remoteTaskScheduler.IsStarted)
                {
                // Restart so that timers are set again
                this._remoteTaskScheduler.Stop();
                this._remoteTaskScheduler.Start();
                this.RequestFullConnectionRefreshFromParentControl();
                } // if
            } // qualaLinGrid_GridEntityEditSupport_PersistChangesFinished

        private void barItemRunNow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
            {
            // RunSelectedTask reads SelectedScheduledTask without a null check, so it runs only
            // when the grid has a current entity.
            if (this.qualaLinGrid.GridEntityEditSupport.HasCurrentEntity)
                this.RunSelectedTask();
            } // barItemRunNow_ItemClick



        private void qualaLinGrid_GetData(object aSender, GetDataEventHandlerArgs aEventArgs)
            {
            // Each load uses a new manager on the app support session; the result goes to the grid
            // and is also kept in _scheduledJobs.
            aEventArgs.EntitySet = this._scheduledJobs = new JobScheduleManager( PluginHost.AppSupportSession ).GetAllForJobCategoryId( (Int32)JobCategoryEnum.ScheduledTask );
            } // qualaLinGrid_GetData

        private void qualaLinGrid_GridEntityEditSupport_EditStarting(object aSender, EditStartingEventHandlerArgs aEditStartingEventHandlerArgs)
            {
            // The edit plugin receives the task manager as the first element of an object array in
            // ObjectTag.
            aEditStartingEventHandlerArgs.ObjectTag = new object[]{ this._remoteTaskManager };
            } // qualaLinGrid_GridEntityEditSupport_EditStarting

        private void qualaLinGrid_GridActions_RefreshingGridActionState(object aSender, GridActionEventArgs aGridActionEventArgs)
            {
            // Reacts only when the Refresh action's state is recomputed; Run Now stays disabled
            // without a started task manager.
            if (aGridActionEventArgs.GridAction == GridActionEnum.Refresh) // Kicks in when refreshing the grid
                this.barItemRunNow.Enabled = this._remoteTaskManager != null && this._remoteTaskManager.IsStarted;
            } // qualaLinGrid_GridActions_RefreshingGridActionState



        private void RefreshScheduledTasks()
            {
            this.qualaLinGrid.RefreshData();
            } // RefreshScheduledTasks

        private JobSchedule SelectedScheduledTask
            {
            // Returns null when no row is focused; otherwise the current entity is cast, so the
            // grid must hold JobSchedule entities.
            get { return (this.qualaLinGrid.HasFocusedRow) ? (JobSchedule)this.qualaLinGrid.GridEntityEditSupport.CurrentEntity : null; }
            } // SelectedScheduledTask

        private void RunSelectedTask()
            {
            // Answering No returns before anything runs; any other answer proceeds.
            if (AppController.MessageBox.ShowQuestion( String.Format("Run {0} now?", this.SelectedScheduledTask.JobName) ) == QualaLinDialogResult.No)
                return;

            try
                {
                // The job is identified by its name, not its Guid.
                this._remoteTaskScheduler.ExecuteJobNow( this.SelectedScheduledTask.JobName );
                } // try
            catch (Exception e)
                {
                AppController.Log.WriteException(e);
                AppController.MessageBox.ShowError( String.Format("Failed to start task.{0}{0}Error: {1}", Environment.NewLine, e.Message ) );
                } // catch

            // The parent refresh is requested whether the run succeeded or failed, because the
            // catch block does not return.
            this.RequestFullConnectionRefreshFromParentControl();
            } // RunSelectedTask

        private void qualaLinGrid_GridActions_Refresh_Click(object sender, EventArgs e)
            {
            // The Refresh button asks the parent for a full connection refresh instead of
            // reloading only this grid.
            this.RequestFullConnectionRefreshFromParentControl();
            } // qualaLinGrid_GridActions_Refresh_Click

        private void RequestFullConnectionRefreshFromParentControl()
            {
            this._notifyParentControlRefresh( this, EventArgs.Empty );
            } // RequestFullConnectionRefreshFromParentControl

        /// <summary>
        /// The getter reads the toggle button's Down state, while the setter expands or collapses
        /// the lower panel and reloads history when it is shown.
        /// </summary>
        private Boolean IsShowTaskHistory
            {
            set
                {
                this.qualaLinSplitContainer.Panel2Collapsed = !value;
                if (value)
                    this.ShowTaskHistory();
                } // set
            get {return this.barItemTaskHistory.Down; }
            } // IsShowTaskHistory

        private void ShowTaskHistory()
            {
            this.qualaLinGridTaskHistory.RefreshData();
            } // ShowTaskHistory

        private void barItemTaskHistory_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
            {
            // Copies the check button's Down state into the panel visibility.
            this.IsShowTaskHistory = this.barItemTaskHistory.Down;
            } // barItemTaskHistory_ItemClick

        private void qualaLinGridTaskHistory_GetData(object aSender, GetDataEventHandlerArgs aEventArgs)
            {
            // With no focused schedule, the grid gets BlankEntitySet instead of a query; otherwise
            // it gets the run records matching the schedule's Guid.
            aEventArgs.EntitySet = this.SelectedScheduledTask != null ? this.RunStatusManager.GetAllForTaskGuid( this.SelectedScheduledTask.Guid ) : this.RunStatusManager.BlankEntitySet;
            } // qualaLinGridTaskHistory_GetData

        private TaskRunStatusManager RunStatusManager
            {
            // Created on first use and then reused for every later history load.
            get {return this._taskRunStatusManager ?? (this._taskRunStatusManager = new TaskRunStatusManager( PluginHost.AppSupportSession )); }
            } // RunStatusManager
        private void qualaLinGrid_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
            {
            // History reloads for the newly focused schedule only while the panel is visible; when
            // hidden, the reload waits until the setter shows it again.
            if (this.IsShowTaskHistory)
                this.qualaLinGridTaskHistory.RefreshData();
            } // qualaLinGrid_FocusedRowChanged



        } // ucScheduledTasks
    }
