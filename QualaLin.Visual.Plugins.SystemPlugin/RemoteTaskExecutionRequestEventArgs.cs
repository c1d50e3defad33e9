/*
 * Event data for a request to run a task through a task manager, holding the task and the location
 * kind plus, depending on the constructor used, either a custom task manager URI or an array of
 * selected machines.
 */
using System;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
	public class RemoteTaskExecutionRequestEventArgs:EventArgs
	{

		private TaskMetaData _taskToRun;
        private Uri _customTaskManagerUri;
		private TaskManagerLocation _taskManagerLocation;
        private RemotingRegistrationInfo[] _selectedMachines;

		/// <summary>
		/// Sets only the location and the task, so CustomTaskManagerUri and SelectedMachines stay
		/// null.
		/// </summary>
		public RemoteTaskExecutionRequestEventArgs(TaskManagerLocation aTaskManagerLocation, TaskMetaData aTaskToRun)
		{
			this._taskManagerLocation  = aTaskManagerLocation;
			this._taskToRun = aTaskToRun;
		}

        /// <summary>
        /// Sets the custom URI and leaves SelectedMachines null.
        /// </summary>
        public RemoteTaskExecutionRequestEventArgs(TaskManagerLocation aTaskManagerLocation, Uri aCustomTaskMangerUri, TaskMetaData aTaskToRun)
		{
			this._taskManagerLocation  = aTaskManagerLocation;
            this._customTaskManagerUri=aCustomTaskMangerUri;
			this._taskToRun = aTaskToRun;
		}

        public RemoteTaskExecutionRequestEventArgs(TaskManagerLocation aTaskManagerLocation, RemotingRegistrationInfo[] aSelectedMachines, TaskMetaData aTaskToRun)
		{
			this._taskManagerLocation  = aTaskManagerLocation;
			this._selectedMachines = aSelectedMachines;
			this._taskToRun = aTaskToRun;
		}

		public TaskManagerLocation TaskManagerLocation
		{
			get { return this._taskManagerLocation; }
		}
        public Uri CustomTaskManagerUri
        {
            get { return this._customTaskManagerUri; }
        }

		public TaskMetaData TaskToRun
		{
			get { return this._taskToRun; }
		}

        /// <summary>
        /// Returns the array reference passed to the constructor rather than a copy, so later
        /// changes the caller makes to that array show up here.
        /// </summary>
        public RemotingRegistrationInfo[] SelectedMachines
		{
			get { return this._selectedMachines; }
		}
	}
}
