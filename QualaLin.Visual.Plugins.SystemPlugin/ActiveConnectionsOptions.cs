/*
 * Carries the choices from a connection picker: a remote task manager reference, a multi-select
 * flag and an array of selected machines, and SelectedMachine gives a single-machine view of that
 * array.
 */
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
	public class ActiveConnectionsOptions
	{
		#region Module Declarations
		ITaskManagerRemotable _remoteTaskManager;
        RemotingRegistrationInfo[] _selectedMachines;
		bool _isMultiSelect;
		#endregion

		#region Constructor

		/// <summary>
		/// Leaves the selection array null, so SelectedMachines and SelectedMachine both return
		/// null until a selection is assigned.
		/// </summary>
		public ActiveConnectionsOptions()
		{
			_remoteTaskManager = null;
			_isMultiSelect = false;
		}

		public ActiveConnectionsOptions(ITaskManagerRemotable aRemoteTaskManager, bool aIsMultiSelect)
		{
			_remoteTaskManager = aRemoteTaskManager;
			_isMultiSelect = aIsMultiSelect;
		}
		#endregion
	
		#region Properties
		public QualaLin.NonVisual.Support.ITaskManagerRemotable RemoteTaskManager
		{
			get { return this._remoteTaskManager; }
			set { this._remoteTaskManager = value; }
		}
		public QualaLin.NonVisual.Support.RemotingRegistrationInfo[] SelectedMachines
		{
			get { return this._selectedMachines; }
			set { this._selectedMachines = value; }
		}
        public QualaLin.NonVisual.Support.RemotingRegistrationInfo SelectedMachine
		{
            // Returns null when the array is null or has no elements, and otherwise the first
            // element: with two machines selected, only index 0 is returned.
            get { return (_selectedMachines == null || _selectedMachines.Length <= 0) ? null : _selectedMachines[0]; }
			set 
			{
                if (_selectedMachines == null)
                {
                    _selectedMachines = new RemotingRegistrationInfo[1];
                    _selectedMachines[0] = value;
                }
			}
		}
		public bool IsMultiSelect
		{
			get { return this._isMultiSelect; }
			set { this._isMultiSelect = value; }
		}

		#endregion
	}
}
