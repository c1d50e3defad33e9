/*
 * Defines the event-argument types and the result struct that the visual controls exchange with
 * their event handlers. Most are plain holders: a handler fills in the bar manager extension list
 * or the task request, and the focused column is fixed when the arguments are built.
 * GetDataEventHandlerArgs brings an entity session to the handler and lets it hand back one data
 * source. Setting EntitySet, DataTable or Object clears the other two and records in
 * DataSourceType which kind was set. TaskOutput pairs a task state with an array of output
 * parameters.
 */
using System;
using System.Data;
using DevExpress.XtraGrid.Columns;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Controls
{
	#region -------- GetBarManagerExtensionCollectionEventHandlerArgs -------
	public sealed class GetBarManagerExtensionCollectionEventHandlerArgs : System.EventArgs
	{
		#region Private Field
		/// <summary>
		/// Stays null until a handler assigns a collection through BarManagerExtensionList.
		/// </summary>
		private BarManagerExtensionCollection _barManagerExtensionList;
		#endregion

		#region public constructor
		public GetBarManagerExtensionCollectionEventHandlerArgs()
		{
		}
		#endregion

		#region public properties
		public BarManagerExtensionCollection BarManagerExtensionList
		{
			get
			{
				return _barManagerExtensionList;
			}
			set
			{
				_barManagerExtensionList = value;
			}		
		}
		#endregion
	}
	#endregion
	#region -------- InplaceEditorClosedEventHandlerArgs -------
	public sealed class InplaceEditorClosedEventHandlerArgs : System.EventArgs
	{
		#region Private Field
		private GridColumn _focusedGridColumn;
		#endregion

		#region public constructor
		/// <summary>
		/// The column is set only here and has no setter, so handlers can read it but cannot
		/// replace it.
		/// </summary>
		public InplaceEditorClosedEventHandlerArgs(GridColumn aFocusedGridColumn)
		{
			_focusedGridColumn = aFocusedGridColumn;
		}
		#endregion

		#region public properties
		public GridColumn FocusedGridColumn
		{
			get
			{
				return _focusedGridColumn;
			}
		}
		#endregion
	}
	#endregion
	#region -------- GetDataEventHandlerArgs -------
	/// <summary>
	/// Data Events
	/// </summary>
	public sealed class GetDataEventHandlerArgs : System.EventArgs
	{
		#region Private Fields
		private EntitySession	_entitySession;
		private EntitySet		_entitySet;
		private DataTable		_dataTable;
		private object			_object;
		/// <summary>
		/// Set only by the three data-source setters; before any of them runs it holds the enum's
		/// default value.
		/// </summary>
		private DataSourceType	_objectType;
		#endregion
    


		#region public constructor
		public GetDataEventHandlerArgs(EntitySession aEntitySession)
		{
			_entitySession = aEntitySession;
		}
		#endregion

		#region public initialization methods
		/// <summary>
		/// Every setter calls this first, so at most one of the three sources is non-null. For
		/// example, setting DataTable after EntitySet leaves EntitySet null and DataSourceType
		/// equal to DataTable.
		/// </summary>
		private void ClearDataSources()
		{
			_entitySet = null;
			_dataTable = null;
			_object = null;
		}
		#endregion


		#region public properties
		public DataSourceType DataSourceType
		{
			get
			{
				return _objectType;
			}
		}
    
		public EntitySession EntitySession
		{
			get
			{
				return _entitySession;
			}
		}

		public EntitySet EntitySet
		{
			set
			{
				// Assigning null still clears the other sources and marks the kind as EntitySet,
				// so DataSourceType can name a kind whose field is null.
				ClearDataSources();
				_entitySet = value;
				_objectType = DataSourceType.EntitySet;
			}
			get
			{
				return _entitySet;
			}
		}

		public DataTable DataTable
		{
			get
			{
				return _dataTable;
			}
			set
			{
				ClearDataSources();
				_dataTable = value;
				_objectType = DataSourceType.DataTable;
			}
		}


		/// <summary>
		/// Same clear-then-mark pattern as EntitySet and DataTable, for a source that is neither of
		/// those types.
		/// </summary>
		public object Object
		{
			get
			{
				return _object;
			}
			set
			{
				ClearDataSources();
				_object = value;
				_objectType = DataSourceType.Object;
			}
		}
		#endregion
	}
	#endregion

	#region -------- GetTaskRequestsEventHandlerArgs -------
	public sealed class GetTaskRequestEventHandlerArgs : System.EventArgs
	{
		#region Private Field
		private TaskRequest _taskRequest;
		#endregion

		#region public constructor
		public GetTaskRequestEventHandlerArgs()
		{
		}
		#endregion

		#region public properties
		public TaskRequest TaskRequest
		{
			get
			{
				return _taskRequest;
			}
			set
			{
				_taskRequest = value;
			}
		}
		#endregion
	}
	#endregion
	#region -------- TaskOutput -------
	public struct TaskOutput
	{
		#region Private Fields
		private TaskStateEnum	_taskState;
		private object[]		_outputParameters;
		#endregion

		#region public constructor
		/// <summary>
		/// The array reference is stored as passed, so the caller and the reader share it;
		/// default(TaskOutput) has a null OutputParameters.
		/// </summary>
		public TaskOutput(TaskStateEnum aTaskState, object[] aOutputParameters)
		{
			_taskState = aTaskState;
			_outputParameters = aOutputParameters;
		}
		#endregion

		#region public properties
		public TaskStateEnum TaskState
		{
			get
			{
				return _taskState;
			}
		}
		public object[] OutputParameters
		{
			get
			{
				return _outputParameters;
			}
		}
		#endregion
	}
	#endregion
}
