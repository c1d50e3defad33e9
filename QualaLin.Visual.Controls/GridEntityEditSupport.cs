/*
 * Ties the grid to the BusinessObjectIntegrator owned by its layout adapter, so entity add, edit,
 * remove and persist operations work through the grid. The constructor turns off the integrator's
 * own loading and position tracking and subscribes to its request events. Each handler answers one
 * request from grid state: the data source, the focused row, the selected rows or the bookmark.
 * Another handler rebinds the grid when the integrator supplies a new EntitySet. The settings,
 * events and entity properties simply forward to the integrator. Enabled is checked only by
 * PersistChanges.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Data.Utils;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Core;

namespace QualaLin.Visual.Controls
{
	/// <summary>
	/// Summary description for GridEntityEditSupport.
	/// </summary>
	[DesignTimeVisible(false)]
	public sealed class GridEntityEditSupport : Component
	{
		private BusinessObjectIntegrator _businessObjectIntegrator;
		private QualaLinGrid _qualaLinGrid;
		private bool _isEnabled;

		public GridEntityEditSupport(QualaLinGrid aQualaLinGrid)
		{
			_qualaLinGrid = aQualaLinGrid;
			// The integrator is shared with the grid's layout adapter, so settings changed through
			// this class affect that adapter too.
			_businessObjectIntegrator = _qualaLinGrid.gridLayoutAdapter.BusinessObjectIntegrator;

			// LoadDataOnInitialize and IsManageCurrentPosition must be false for this class to work
			_businessObjectIntegrator.IsLoadDataOnInitialize = false;
			_businessObjectIntegrator.IsManageCurrentPosition = false;

			WireBusinessObjectIntegratorEvents();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				_qualaLinGrid = null;

			base.Dispose(disposing);
		}

		/// <summary>
		/// Each subscription maps one integrator request onto a QualaLinGrid member or the layout
		/// adapter.
		/// </summary>
		private void WireBusinessObjectIntegratorEvents()
		{
			_businessObjectIntegrator.GetEntitySet += new GetEntitySetEventHandler(_businessObjectIntegrator_GetEntitySet);
			_businessObjectIntegrator.GetCurrentDataRow += new GetCurrentDataRowEventHandler(_businessObjectIntegrator_GetCurrentDataRow);
			_businessObjectIntegrator.SetCurrentDataRow += new SetCurrentDataRowEventHandler(_businessObjectIntegrator_SetCurrentDataRow);
			_businessObjectIntegrator.SetHostControlBookMark += new HostControlBookMarkEventHandler(_businessObjectIntegrator_SetHostControlBookMark);
			_businessObjectIntegrator.GetHostControlBookMark += new HostControlBookMarkEventHandler(_businessObjectIntegrator_GetHostControlBookMark);
			_businessObjectIntegrator.GetSelectedDataRows += new GetSelectedDataRowsEventHandler(_businessObjectIntegrator_GetSelectedDataRows);
			_businessObjectIntegrator.BindWithEntitySet += new BindWithEntitySetEventHandler(_businessObjectIntegrator_BindWithEntitySet);
		}

		///<summary>
		/// Persists all changes in the current EntitySet
		///</summary>
		public void PersistChanges()
		{
			// This is the only member that checks Enabled; calling it while disabled throws
			// instead of doing nothing.
			if (_isEnabled)
				_businessObjectIntegrator.PersistChanges();
			else
				throw new ApplicationException("Can not call PersistChanges if GridEntityEditSupport is disabled.");
		}

		///<summary>
		/// EditMode.Edit will edit the current Entity. EditMode.AddNew can be used to add new entities.
		///</summary>
		///<param name="aEditMode"></param>
		///<returns></returns>
		public bool EditEntity(EditMode aEditMode)
		{
			// Forwards to the integrator without checking Enabled.
			return _businessObjectIntegrator.EditEntity(aEditMode);
		}

		[DefaultValue(false), Description("Enables integrated business object editing capability.")]
		public bool Enabled
		{
			get { return _isEnabled; }
			set { _isEnabled = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public DataModifySettings DataModifySettings
		{
			// Read-only, with Content serialization, so the designer writes the nested settings
			// into the integrator's existing object instead of replacing it.
			get { return _businessObjectIntegrator.DataModifySettings; } 
		}
		[DefaultValue(true), Description("Specifies whether to use PluginItem to add a new entity or copy the current entity.")]
		public bool IsUseEditEntityPlugin
		{
			get { return _businessObjectIntegrator.IsUseEditEntityPlugin; }
			set { _businessObjectIntegrator.IsUseEditEntityPlugin = value; }
		}
		[DefaultValue(null), Description("Specifies the PluginItem GUID the framework will use when editing the current entity.")]
		public string EditEntityPluginGuid
		{
			get { return _businessObjectIntegrator.EditEntityPluginGuid; }
			set { _businessObjectIntegrator.EditEntityPluginGuid = value; }
		}
		[DefaultValue("Remove this row?"), Description("Specifies the message text used when removing an entity.")]
		public string RemoveSingleEntityMessage
		{
			get { return _businessObjectIntegrator.RemoveSingleEntityMessage; }
			set { _businessObjectIntegrator.RemoveSingleEntityMessage = value; }
		}
		[DefaultValue("Remove selected rows?"), Description("Specifies the message text used when removing multiple entities.")]
		public string RemoveMultipleEntityMessage
		{
			get { return _businessObjectIntegrator.RemoveMultipleEntityMessage; }
			set { _businessObjectIntegrator.RemoveMultipleEntityMessage = value; }
		}
		[Description("Specifies whether to save pending changes to current entity and update system information if applicable (LastUpdated and LastUpdateBy) when OK button is pressed on the form associated with edit entity plugin."), DefaultValue(true)]
		public bool IsAutoSaveEntityChanges
		{
			get { return _businessObjectIntegrator.IsAutoSaveEntityChanges; }
			set { _businessObjectIntegrator.IsAutoSaveEntityChanges = value; }
		}
		[DefaultValue(true), Description("Specifies whether to validate current entity when OK button is pressed on the form associated with edit entity plugin.")]
		public bool IsAutoValidateEntity
		{
			get { return _businessObjectIntegrator.IsAutoValidateEntity; }
			set { _businessObjectIntegrator.IsAutoValidateEntity = value; }
		}
		[Description("Fires when data modification has finished.")]
		public event EditFinishedEventHandler EditFinished
		{
			// These events have no storage of their own; subscribing attaches the handler straight
			// to the matching integrator event.
			add { _businessObjectIntegrator.EditFinished+= value; }
			remove { _businessObjectIntegrator.EditFinished -= value; }
		}
		[Description("Fires when data modification has started.")]
		public event EditStartedEventHandler EditStarted
		{
			add { _businessObjectIntegrator.EditStarted+= value; }
			remove { _businessObjectIntegrator.EditStarted-= value; }
		}
		[Description("Fires before any data modification operation starts. Allows for cancelling the operation. Use ObjectTag to pass a parameter to any compatible PucBaseEntityEdit descendent and access the parameter as ObjectTag from there.")]
		public event EditStartingEventHandler EditStarting
		{
			add { _businessObjectIntegrator.EditStarting+= value; }
			remove { _businessObjectIntegrator.EditStarting-= value; }
		}
		[Description("Fires after PersistChanges has been called. ")]
		public event PersistChangesFinishedEventHandler PersistChangesFinished
		{
			add { _businessObjectIntegrator.PersistChangesFinished+= value; }
			remove { _businessObjectIntegrator.PersistChangesFinished-= value; }
		}
		[Description("Fires before PersistChanges has been called. This event is normally called after the edit has finished.")]
		public event EventHandler PersistChangesStarted
		{
			add { _businessObjectIntegrator.PersistChangesStarted+= value; }
			remove { _businessObjectIntegrator.PersistChangesStarted-= value; }
		}
		[Browsable(false)]
		public bool HasCurrentEntity
		{
			get { return _businessObjectIntegrator.HasCurrentEntity; } 
		}
		[Browsable(false)]
		public Entity CurrentEntity
		{
			get { return _businessObjectIntegrator.CurrentEntity; }
		}
		[Browsable(false)]
		public EntitySet EntitySet
		{
			get { return _businessObjectIntegrator.EntitySet; }
		}
		[Browsable(false)]
		public Entity[] SelectedEntities
		{
			get { return _businessObjectIntegrator.SelectedEntities; }
		}

		/// <summary>
		/// The integrator asks for data here: the adapter loads it first, and the result must be an
		/// EntitySet or an exception is thrown.
		/// </summary>
		private void _businessObjectIntegrator_GetEntitySet(object aSender, GetEntitySetEventHandlerArgs aGetEntitySetEventHandlerArgs)
		{
			_qualaLinGrid.gridLayoutAdapter.DoGetData();

			if (_qualaLinGrid.gridLayoutAdapter.DataSourceType == DataSourceType.EntitySet)
				aGetEntitySetEventHandlerArgs.EntitySet = (EntitySet)_qualaLinGrid.gridLayoutAdapter.DataSource;
			else
				throw new ApplicationException("When GridEntityEditingSupport is enabled you must return an EntitySet.");					
		}

		private void _businessObjectIntegrator_GetCurrentDataRow(object aSender, GetCurrentDataRowEventHandlerArgs aCurrentDataRowEventHandlerArgs)
		{
			// The integrator reads the grid's focused row as the current row.
			aCurrentDataRowEventHandlerArgs.DataRow = _qualaLinGrid.FocusedDataRow;
		}

		private void _businessObjectIntegrator_SetCurrentDataRow(object aSender, SetCurrentDataRowEventHandlerArgs aCurrentDataRowEventHandlerArgs)
		{
			// The integrator names a row by field name and value, and the grid finds and scrolls
			// to that row.
			_qualaLinGrid.MakeRowVisible(aCurrentDataRowEventHandlerArgs.FieldName, aCurrentDataRowEventHandlerArgs.FieldValue);
		}

		private void _businessObjectIntegrator_SetHostControlBookMark(object aSender, HostControlBookMarkEventHandlerArgs aHostControlBookMarkEventHandlerArgs)
		{
			// The bookmark arrives as an object; Convert.ToInt32 turns null into 0 and throws on a
			// value it cannot convert.
			_qualaLinGrid.BookMark = Convert.ToInt32(aHostControlBookMarkEventHandlerArgs.BookMark);
		}

		private void _businessObjectIntegrator_GetHostControlBookMark(object aSender, HostControlBookMarkEventHandlerArgs aHostControlBookMarkEventHandlerArgs)
		{
			// The grid's integer bookmark is handed back so the integrator can later restore the
			// position through SetHostControlBookMark.
			aHostControlBookMarkEventHandlerArgs.BookMark = _qualaLinGrid.BookMark;
		}

		private void _businessObjectIntegrator_GetSelectedDataRows(object aSender, GetSelectedDataRowsEventHandlerArgs aGetSelectedDataRowsEventHandlerArgs)
		{
			aGetSelectedDataRowsEventHandlerArgs.DataRows = _qualaLinGrid.SelectedDataRows;
		}

		/// <summary>
		/// Source and type are set before AfterLoadData, so the adapter's post-load step sees the
		/// new EntitySet and its type together.
		/// </summary>
		private void _businessObjectIntegrator_BindWithEntitySet(object aSender, BindWithEntitySetEventHandlerArgs aBindWithEntitySetEventHandlerArgs)
		{
			_qualaLinGrid.gridLayoutAdapter.DataSource = aBindWithEntitySetEventHandlerArgs.EntitySet;
			_qualaLinGrid.gridLayoutAdapter.DataSourceType = DataSourceType.EntitySet;
			_qualaLinGrid.gridLayoutAdapter.AfterLoadData();
		}
	}
}
