using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Support;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Design;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;

namespace QualaLin.Visual.Controls
{
	/// <summary><see cref="QualaLinUserControl" /> that extends the functionality of the standard <see cref="DevExpress.XtraGrid" /> component.</summary>
	[ToolboxItem(true), DefaultEvent("GridToolBarButtonClick"),
	ToolboxBitmap(typeof(QualaLinGrid), "QualaLinGrid.QualaLinGrid.bmp"),
	Designer(typeof(QualaLinGrid.QualaLinGridControlDesigner))]
	public sealed partial class QualaLinGrid: QualaLinUserControl, ISupportInitialize
	{
		private bool _isUseInitialDesignTimePresentation;

		private GridActionProperties _gridActionProperties;
		private GridLayoutProperties _layoutProperties;

		private GridEntityEditSupport _gridEntityEditSupport;
		private GridDocumentSupport _gridDocumentSupport;
		private GridBorderLines _gridBorderLines;

		private bool _isInitializingToolbar;
		private GridColumn _lastUpdatedColumn;
		private GridColumn _lastUpdatedByColumn;
		private GridColumn _idColumn;
		private bool _isAnySystemColumnsAvailable;

		private GridAction _gridActionAdd;
		private GridAction _gridActionEdit;
		private GridAction _gridActionRemove;
		private GridAction _gridActionRefresh;
		private GridAction _gridActionCopy;
		private GridAction _gridActionSave;
		private GridActionClose _gridActionClose;

		private GetCustomBarManagersCollectionEventHandler _getExternalBarManagers;
		private InplaceEditorClosedEventHandler _inplaceEditorClosed;

		private bool _isQualaLinGridEnabled = false;

		private PersistentRepository _externalRepository;
		private KeyEventHandler _gridProcessKey;

		private DevExpress.XtraGrid.GridControl gridControl;
		private AdvBandedGridView bandedGridView;
		private GridBand gridBand1;
		private BarManager gridBarManager;
		private Bar toolbarMain;
		private BarSubItem mnuGrid;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarButtonItem barItemQueryEditor;
		private BarButtonItem barItemSaveSettings;
		private BarButtonItem barItemLayoutEditor;
		private BarStaticItem barItemTitle;
		private BarSubItem barItemColumnMenu;
		private BarButtonItem barItemAddRow;
		private BarButtonItem barItemPrintPreview;
		private BarButtonItem barItemFullExpand;
		private BarButtonItem barItemFullCollapse;
		private BarButtonItem barItemClearGrouping;
		private BarButtonItem barItemBestFitColumn;
		private BarButtonItem barItemColumnChooser;
		private BarButtonItem barItemExportToExcel;
		private BarButtonItem barItemPrint;
		private BarButtonItem barItemEditRow;
		private BarButtonItem barItemRemoveRow;
		private BarSubItem barItemExportMenu;
		private BarButtonItem barItemGridFilter;
		private BarButtonItem barItemGroupPanel;
		private BarButtonItem barItemResetColumns;
		private BarSubItem barItemGridMenu;
		private BarButtonItem barItemRefresh;
		private BarStaticItem barItemGridInfo;
		private BarButtonItem barItemSearchGrid;
		private BarButtonItem barItemLayoutInfo;
		private BarButtonItem barItemCopySelectedRowsToClipboard;
		private BarButtonItem barItemCopyAllRowsToClipBoard;
		private BarButtonItem barItemSelectAllRows;
		private BarButtonItem barItemExportToText;
		private BarButtonItem barItemExportToHtml;
		private BarButtonItem barItemExportToXml;
		private BarButtonItem barItemCopyTotalRows;
		private BarSubItem barItemGroupingMenu;
		private BarSubItem barItemCopyMenu;
		private BarButtonItem barItemColumnAutoWidth;
		private BarButtonItem barItemCustomColumns;
		private BarButtonItem barItemCopy;
		private BarButtonItem barItemAddMissingColumns;
		private BarButtonItem barItemSaveChanges;
		private BarButtonItem barItemShowBands;
		private BarButtonItem barItemMultiSelectStatus;
		private PopupMenu gridPopupMenu;
		private System.Windows.Forms.Panel panelGrid;
		internal DevExpressGridLayoutAdapter gridLayoutAdapter;
		private BarAndDockingController barAndDockingController;
		private ImageList imageList;
		private BarButtonItem barItemCopyCell;
		private BarSubItem barItemLayoutMenu;
		private BarSubItem barItemOptionMenu;
		private BarButtonItem barItemShowGroupRowTotals;
		private BarButtonItem barItemShowRowTotals;
		private BarButtonItem barItemShowSystemColumns;

		#region WinInterface

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit()
		{
			ISupportInitalizeEndInit();
		}
		private void ISupportInitalizeEndInit()
		{
			_isISupportInitalizeEndInitCalled = true;
			_barManagerExtensionList.ListChanged += BarManagerExtension_ListChanged;
			InitializeToolbar();
			AddLinksFromGridMenuToGridPopupMenu();
			if ( IsRuntimeMode ) SetGridEnabledState( this.Enabled );
		}

		#endregion //WinInterface

		#region AssistMenu

		/// <summary>
		/// Get column of the grid by fieldname and validates that the column exists.
		/// </summary>
		/// <param name="aColumnName">Column name (fieldname).</param>
		/// <returns>True if the column exists, otherwise false.</returns>
		private bool ValidateColumnExists( string aColumnName )
		{
			// Looks up the column by field name through the view's Columns indexer, which yields
			// null when no column has that field name. A missing column shows a warning to the
			// user and returns false; no exception is thrown.
			AdvBandedGridView lGrid = bandedGridView;
			BandedGridColumn lColumn = lGrid.Columns[aColumnName];

			if ( lColumn == null )
				AppController.MessageBox.ShowWarning( String.Format( "The column ({0}) does not exist in the Columns collection of the grid and cannot be bound to the lookup.", aColumnName ) );

			return ( lColumn != null );
		}

		#endregion //AssistMenu

		#region EditGrid

		/// <summary>
		/// Runs for the adapter's AdapteeFocusedRowChangedOrRefresh event and is unsubscribed in
		/// ClearDependentComponents. It is skipped while the grid control is disposing. Otherwise
		/// it refreshes the info caption and passes the data row behind the new focused handle to
		/// the document support.
		/// </summary>
		private void gridLayoutAdapter_FocusedRowChanged( object sender, FocusedRowChangedEventArgs aEventArgs )
		{
			if ( !gridControl.GridDisposing )
			{
				UpdateGridInfoCaption( aEventArgs.FocusedRowHandle );
				this.GridDocumentSupport.ShowDocumentsForFocusedRow( gridLayoutAdapter.GetDataRowByRowHandle( aEventArgs.FocusedRowHandle ) );
			}
		}

		/// <summary>
		/// The caption has three forms. With more than one row selected it shows a selection count.
		/// For a valid data row it shows position and total, and because row handles are zero-based
		/// the handle gets 1 added: handle 4 of 20 rows reads "5/20 rows". For a group row it shows
		/// the child count. With no data rows or an invalid handle it is cleared.
		/// </summary>
		private void UpdateGridInfoCaption( int aRowHandle )
		{
			if ( gridControl.GridDisposing ) return;

			if ( bandedGridView.SelectedRowsCount > 1 )
				barItemGridInfo.Caption = String.Format( "{0} rows selected", bandedGridView.SelectedRowsCount );
			else
			{
				if ( bandedGridView.DataRowCount > 0 && bandedGridView.IsValidRowHandle( aRowHandle ) )
				{
					barItemGridInfo.Caption = ( !bandedGridView.IsGroupRow( aRowHandle ) ?
						String.Format( "{0}/{1} rows", aRowHandle + 1, bandedGridView.DataRowCount ) :
						String.Format( "{0} child rows", bandedGridView.GetChildRowCount( aRowHandle ) ) );
				}
				else barItemGridInfo.Caption = String.Empty;
			}
		}

		/// <summary>
		/// Syncs the Enabled and Down state of the menu items with the view's current options. It
		/// runs before the popup menu opens and during initialization, so the check marks reflect
		/// changes made elsewhere. It does nothing at design time.
		/// </summary>
		private void SetMenuItemsCheckedStatus()
		{
			if ( DesignMode ) return;

			barItemSelectAllRows.Enabled = bandedGridView.OptionsSelection.MultiSelect;
			barItemShowSystemColumns.Enabled = this._isAnySystemColumnsAvailable;

			// The group-row-totals toggle is disabled when group footers show only for expanded
			// groups.
			barItemShowGroupRowTotals.Enabled = bandedGridView.GroupFooterShowMode != GroupFooterShowMode.VisibleIfExpanded;
			// Copy totals, expand all, collapse all and clear grouping are usable only while at
			// least one column is grouped.
			barItemCopyTotalRows.Enabled = barItemFullCollapse.Enabled = barItemFullExpand.Enabled = barItemClearGrouping.Enabled = bandedGridView.GroupedColumns.Count > 0;
			// The query editor is offered only when data arrives through the Binding data
			// supplier.
			barItemQueryEditor.Enabled = ( gridLayoutAdapter.DataSupplier == DataSupplierEnum.Binding );

			barItemLayoutMenu.Enabled = gridLayoutAdapter.IsInitialized;
			barItemLayoutInfo.Enabled = barItemSaveSettings.Enabled = barItemResetColumns.Enabled = barItemCustomColumns.Enabled = gridLayoutAdapter.IsBindingUsed;

			barItemGroupPanel.Down = bandedGridView.OptionsView.ShowGroupPanel;
			barItemGridFilter.Down = bandedGridView.OptionsCustomization.AllowFilter;
			barItemColumnAutoWidth.Down = bandedGridView.OptionsView.ColumnAutoWidth;

			barItemShowBands.Down = bandedGridView.OptionsView.ShowBands;
			barItemShowRowTotals.Down = bandedGridView.OptionsView.ShowFooter;
			barItemMultiSelectStatus.Down = bandedGridView.OptionsSelection.MultiSelect;
			barItemShowSystemColumns.Down = this.IsSystemColumnsVisibleInGrid;

			// While the toggle is disabled it is shown unpressed whatever the footer mode is. When
			// enabled, it is pressed only for VisibleAlways.
			barItemShowGroupRowTotals.Down = barItemShowGroupRowTotals.Enabled ?
				bandedGridView.GroupFooterShowMode == GroupFooterShowMode.VisibleAlways :
				false;

			// Layout and system-column commands appear only for an initialized layout and a user
			// at DeveloperAll level or above.
			BarItemVisibility lVisibility =
				( gridLayoutAdapter.IsInitialized == true && AppController.Security.UserSecurityAttribute >= SecurityAttributeEnum.DeveloperAll ) ?
				BarItemVisibility.Always : BarItemVisibility.Never;
			// A single chained assignment gives all eight listed items the same visibility value.
			barItemShowRowTotals.Visibility = 
				barItemShowGroupRowTotals.Visibility = 
				barItemShowBands.Visibility = 
				barItemLayoutMenu.Visibility = 
				barItemShowSystemColumns.Visibility = 
				barItemResetColumns.Visibility = 
				barItemAddMissingColumns.Visibility = 
				barItemCustomColumns.Visibility = lVisibility;
		}

		/// <summary>
		/// The getter is true only when at least one system column was found and at least one of
		/// the three found columns is currently visible.
		/// </summary>
		private bool IsSystemColumnsVisibleInGrid
		{
			get
			{
				return _isAnySystemColumnsAvailable &&
					(_lastUpdatedColumn != null && _lastUpdatedColumn.Visible ||
					_lastUpdatedByColumn != null && _lastUpdatedByColumn.Visible ||
					_idColumn != null && _idColumn.Visible );
			}
			// The setter shows or hides all three system columns together. When none was found it
			// does nothing.
			set
			{
				if ( _isAnySystemColumnsAvailable )
				{
					this.ShowSystemColumn( this._idColumn, value );
					this.ShowSystemColumn( this._lastUpdatedByColumn, value );
					this.ShowSystemColumn( this._lastUpdatedColumn, value );
				}
			}
		}

		/// <summary>
		/// A null column, meaning its field was not found, is skipped. Visibility is changed
		/// through ShowColumn and HideColumn by field name.
		/// </summary>
		private void ShowSystemColumn( GridColumn aGridColumn, bool aIsVisible )
		{
			if ( aGridColumn != null )
			{
				if ( aIsVisible )
					this.ShowColumn( aGridColumn.FieldName );
				else
					this.HideColumn( aGridColumn.FieldName );
			}
		}

		/// <summary>
		/// Opens a save dialog whose extension and file name come from aDefaultExtension; for
		/// example, "xls" proposes "Report.xls". The exporter is picked by comparing DefaultExt
		/// with the lowercase strings "csv", "xls", "html" and "xml".
		/// </summary>
		private void ExportReport( string aDefaultExtension, string aFilter )
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.DefaultExt = "csv";
			dlg.DefaultExt = aDefaultExtension;
			dlg.Filter = aFilter;
			dlg.FileName = "Report." + aDefaultExtension;
			// Nothing is exported unless the user confirms the dialog with OK.
			if ( dlg.ShowDialog() == DialogResult.OK )
			{
				// The wait cursor is reset in the finally block, so a failed export does not leave
				// it on.
				Cursor = Cursors.WaitCursor;
				try
				{
					if ( dlg.DefaultExt == "csv" ) gridLayoutAdapter.ExportToCsv( dlg.FileName );
					else if ( dlg.DefaultExt == "xls" ) gridLayoutAdapter.ExportToExcel( dlg.FileName );
					else if ( dlg.DefaultExt == "html" ) gridLayoutAdapter.ExportToHtml( dlg.FileName );
					else if ( dlg.DefaultExt == "xml" ) gridLayoutAdapter.ExportToXml( dlg.FileName );
					AppController.MessageBox.ShowInformation( String.Format( "Report {0} exported.", dlg.FileName ) );
				}
				catch ( Exception ex )
				{
					// Export exceptions are shown to the user and logged instead of propagating to
					// the toolbar click.
					AppController.MessageBox.ShowAndLogException( ex );
				}
				finally
				{
					Cursor = Cursors.Default;
				}
			}
		}

		private void PrintGrid()
		{
			// The wait cursor covers the whole print call and is restored in finally even if
			// printing throws.
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				gridLayoutAdapter.Print();
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void PrintPreviewGrid()
		{
			// Same cursor handling as PrintGrid, here around the print preview.
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				gridLayoutAdapter.PrintPreview();
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// All toolbar buttons, shortcut keys and double-click edits go through this method.
		/// Pending cell edits are committed first, so the action sees the committed row values.
		/// Focused-row-change events stay suspended for the whole action.
		/// </summary>
		private void OnGridToolBarButtonClick( BarItem aSender, GridActionEnum aGridAction )
		{
			CloseEditorAndCommitRowChanges();
			gridLayoutAdapter.SuspendFocusedRowChangeEvent();
			try
			{
				// When the sender item is disabled the action itself is skipped. The selection
				// trimming below and the resume in finally still run.
				if ( aSender.Enabled )
				{
					// Add moves focus to the first visible column, so the new row starts editing
					// at its left edge.
					if ( aGridAction == GridActionEnum.Add && bandedGridView.VisibleColumns.Count > 0 )
						bandedGridView.FocusedColumn = bandedGridView.VisibleColumns[0];

					// In multi-select mode, Add and Copy first clear the selection so only the new
					// row ends up involved.
					if ( bandedGridView.OptionsSelection.MultiSelect &&
						( aGridAction == GridActionEnum.Add || aGridAction == GridActionEnum.Copy ) )
						bandedGridView.ClearSelection();

					ManageFocusedRowEventsForAddAndCopyActions( aGridAction );

					// A handler registered on the matching GridAction takes priority. Refresh
					// falls back to RefreshData, and every other action falls back to the business
					// object integrator.
					bool lIsEventHandled = IsButtonClickHandledByOwnEventHandler( aSender, aGridAction );

					if ( !lIsEventHandled )
					{
						// try to use BusinessObjectIntegrator
							if ( aGridAction == GridActionEnum.Refresh ) RefreshData();
						else lIsEventHandled = IsButtonClickHandledByBusinessObjectIntegrator( aSender, aGridAction );
					}
				}

				// keep only the focused row selected after remove or when the edit entity plugin is used
				if ( bandedGridView.OptionsSelection.MultiSelect && gridLayoutAdapter.HasFocusedRow )
				{
					// After Remove, or whenever the edit entity plugin is in use, the selection is
					// reduced to just the focused row.
					if ( aGridAction == GridActionEnum.Remove || GridEntityEditSupport.IsUseEditEntityPlugin )
					{
						bandedGridView.ClearSelection();
						bandedGridView.SelectRow( bandedGridView.FocusedRowHandle );
					}
				}
			}
			finally
			{
				// Resuming in finally keeps each suspend paired with a resume even when a handler
				// throws.
				gridLayoutAdapter.ResumeFocusedRowChangeEvent();
			}
		}

		/// <summary>
		/// Only applies when in-place editing is off and the action is Add or Copy. It resumes and
		/// immediately re-suspends the focused-row-change event, so suspension still holds for the
		/// rest of the caller, whose finally block does the final resume.
		/// </summary>
		private void ManageFocusedRowEventsForAddAndCopyActions( GridActionEnum aGridAction )
		{
			if ( !IsAllowInPlaceEditing && ( aGridAction == GridActionEnum.Add || aGridAction == GridActionEnum.Copy ) )
			{
				gridLayoutAdapter.ResumeFocusedRowChangeEvent();
				gridLayoutAdapter.SuspendFocusedRowChangeEvent();
			}
		}

		/// <summary>
		/// Returns true only when entity edit support is enabled and the action is Add, Edit, Copy,
		/// Save or Remove. Save persists changes, and the other four open the entity editor in the
		/// matching EditMode. Refresh, Close, or disabled support return false.
		/// </summary>
		private bool IsButtonClickHandledByBusinessObjectIntegrator( BarItem aSender, GridActionEnum aGridAction )
		{
			bool lIsEventHandled = true;
			if ( _gridEntityEditSupport.Enabled )
			{
				switch ( aGridAction )
				{
					case GridActionEnum.Add:
						gridLayoutAdapter.BusinessObjectIntegrator.EditEntity( EditMode.AddNew );
						break;
					case GridActionEnum.Edit:
						gridLayoutAdapter.BusinessObjectIntegrator.EditEntity( EditMode.Edit );
						break;
					case GridActionEnum.Copy:
						gridLayoutAdapter.BusinessObjectIntegrator.EditEntity( EditMode.Copy );
						break;
					case GridActionEnum.Save:
						gridLayoutAdapter.BusinessObjectIntegrator.PersistChanges();
						break;
					case GridActionEnum.Remove:
						gridLayoutAdapter.BusinessObjectIntegrator.EditEntity( EditMode.Remove );
						break;
					default:
						lIsEventHandled = false;
						break;
				}
			}
			else lIsEventHandled = false;
			return lIsEventHandled;
		}

		/// <summary>
		/// Returns the IsEventHandled flag of the GridAction that matches the action. Any action
		/// not listed returns false.
		/// </summary>
		private bool IsButtonClickHandledByOwnEventHandler( BarItem aSender, GridActionEnum aGridAction )
		{
			bool lIsEventHandled = true;
			switch ( aGridAction )
			{
				case GridActionEnum.Add:
					lIsEventHandled = _gridActionAdd.IsEventHandled;
					break;
				case GridActionEnum.Edit:
					lIsEventHandled = _gridActionEdit.IsEventHandled;
					break;
				case GridActionEnum.Refresh:
					lIsEventHandled = _gridActionRefresh.IsEventHandled;
					break;
				case GridActionEnum.Remove:
					lIsEventHandled = _gridActionRemove.IsEventHandled;
					break;
				case GridActionEnum.Copy:
					lIsEventHandled = _gridActionCopy.IsEventHandled;
					break;
				case GridActionEnum.Save:
					lIsEventHandled = _gridActionSave.IsEventHandled;
					break;
				case GridActionEnum.Close:
					lIsEventHandled = _gridActionClose.IsEventHandled;
					break;
				default:
					lIsEventHandled = false;
					break;
			}

			return lIsEventHandled;
		}

		/// <summary>
		/// Forwards the key to the external key subscribers, with this control as the sender.
		/// </summary>
		private void OnGridProcessKey( KeyEventArgs aKeyEventArgs )
		{
			if ( _gridProcessKey != null ) _gridProcessKey( this, aKeyEventArgs );
		}

		/// <summary> Closes grid editor for current cell and commits focused row modifications</summary>
		public void CloseEditorAndCommitRowChanges()
		{
			// Does nothing when in-place editing is disabled. Closing the editor first pushes the
			// typed value into the row; EndEdit on the focused DataRow then commits its pending
			// values.
			if ( !gridLayoutAdapter.IsAllowInPlaceEditing ) return;

			bandedGridView.CloseEditor();
			if ( FocusedDataRow != null ) FocusedDataRow.EndEdit();
		}

		/// <summary>
		/// Runs the EndInit work itself when the control was never initialized through
		/// ISupportInitialize. Toolbar visibility is re-applied from the stored field. System
		/// column detection, menu state and action state are refreshed only while the grid is
		/// enabled.
		/// </summary>
		private void InitializeQualaLinGrid()
		{
			if ( !_isISupportInitalizeEndInitCalled ) ISupportInitalizeEndInit();
			this.GridToolbarVisible = _isGridToolbarVisible;

			this.GridDocumentSupport.Initialize();
			gridLayoutAdapter.ApplyGridEditDefaultsAndStyles();
			if ( this.Enabled )
			{
				this.DetermineAvailabilityOfLastUpdatedColumns();
				SetMenuItemsCheckedStatus();
				RefreshGridActionState();
			}
		}
		/// <summary>
		/// Looks up three fixed field names. The flag is true when at least one of them exists in
		/// the grid. It is re-run after missing columns are added, because new columns may include
		/// these fields.
		/// </summary>
		private void DetermineAvailabilityOfLastUpdatedColumns()
		{
			this._lastUpdatedColumn = GetColumnByFieldName( "LastUpdated" );
			this._lastUpdatedByColumn = GetColumnByFieldName( "LastUpdatedBy" );
			this._idColumn = GetColumnByFieldName( "Id" );
			this._isAnySystemColumnsAvailable = _lastUpdatedColumn != null || _lastUpdatedByColumn != null || _idColumn != null;
		}
		/// <summary>
		/// Event handlers are detached before the helper objects are disposed. Data bindings and
		/// the data source are cleared last, which releases the grid's reference to the data.
		/// </summary>
		private void ClearDependentComponents()
		{
			gridLayoutAdapter.AdapteeFocusedRowChangedOrRefresh -= gridLayoutAdapter_FocusedRowChanged;
			this.EnabledChanged -= new EventHandler( QualaLinGrid_EnabledChanged );
			_gridProcessKey = null;
			_layoutProperties.Dispose();
			_gridActionProperties.Dispose();
			_gridEntityEditSupport.Dispose();
			if ( _externalRepository != null ) _externalRepository.Dispose();
			gridControl.DataBindings.Clear();
			gridControl.DataSource = null;
		}

		/// <summary>
		/// Modifiers must match exactly: Ctrl+Shift+C, for example, triggers none of these
		/// branches. Insert maps to Add, Ctrl+Delete to Remove, F5 to Refresh, Ctrl+A to select
		/// all, Ctrl+C to copy the selected rows, Ctrl+F to search and Ctrl+P to print.
		/// </summary>
		private void gridControl_ProcessGridKey( object sender, KeyEventArgs e )
		{
			if ( e.KeyCode == Keys.Insert && e.Modifiers == Keys.None )
			{
				OnGridToolBarButtonClick( barItemAddRow, GridActionEnum.Add );
				e.Handled = true;
			}
			else if ( e.KeyCode == Keys.Delete && e.Modifiers == Keys.Control )
			{
				OnGridToolBarButtonClick( barItemRemoveRow, GridActionEnum.Remove );
				e.Handled = true;
			}
			else if ( e.KeyCode == Keys.Return && e.Modifiers == Keys.None )
			{
				// Enter opens the row editor only when in-place editing is off. Otherwise the key
				// is left unhandled for the cell editor.
				if ( !IsAllowInPlaceEditing )
				{
					OnGridToolBarButtonClick( barItemEditRow, GridActionEnum.Edit );
					e.Handled = true;
				}
			}
			else if ( e.KeyCode == Keys.F5 && e.Modifiers == Keys.None )
			{
				OnGridToolBarButtonClick( barItemRefresh, GridActionEnum.Refresh );
				e.Handled = true;
			}
			else if ( e.KeyCode == Keys.A && e.Modifiers == Keys.Control )
			{
				bandedGridView.SelectAll();
				e.Handled = true;
			}
			else if ( e.KeyCode == Keys.C && e.Modifiers == Keys.Control )
			{
				CopySelectedRowsToClipboard();
				e.Handled = true;
			}
			else if ( e.KeyCode == Keys.F && e.Modifiers == Keys.Control )
			{
				gridLayoutAdapter.ShowSearchForm();
				e.Handled = true;
			}
			else if ( e.KeyCode == Keys.P && e.Modifiers == Keys.Control )
			{
				PrintGrid();
				e.Handled = true;
			}
			// The external key handler receives every key, including the ones handled above, and
			// can check e.Handled to tell them apart.
			OnGridProcessKey( e );
		}

		#endregion //EditGrid

		#region EditGridMenu

		/// <summary>
		/// The Windows Forms designer calls these ShouldSerialize methods to decide whether a
		/// property is written into designer code. The grid toolbar is always written; bookmark,
		/// focused row handle and font never are.
		/// </summary>
		private bool ShouldSerializeGridToolBar()
		{
			return true;
		}
		private bool ShouldSerializeBookMark() { return false; }
		/// <summary>
		/// The layout XML is written only when the initial design-time presentation is to be used.
		/// </summary>
		private bool ShouldSerializeGridLayoutXml() { return _isUseInitialDesignTimePresentation; }
		private bool ShouldSerializeFocusedRowHandle() { return false; }
		private bool ShouldSerializeFont() { return false; }

		private void CopySelectedRowsToClipboard()
		{
			// Copies the rows in the current SelectedRowHandles to the clipboard through the
			// adapter.
			gridLayoutAdapter.CopyRowsToClipboard( SelectedRowHandles );
		}

		private void CopyAllRowsToClipboard()
		{
			gridLayoutAdapter.CopyAllRowsToClipboard();
		}

		private void CopyAllTotalRowsToClipboard()
		{
			gridLayoutAdapter.CopyAllTotalRowsToClipboard();
		}

		private void CopyFocusedCellToClipboard()
		{
			gridLayoutAdapter.CopyFocusedCellToClipboard();
		}

		#endregion //EditGridMenu

		#region EditGridEvents

		/// <summary>
		/// Edit starts only for a double-click on a cell, row or row indicator while a row with a
		/// non-negative handle is focused. Clicks on headers and group rows, whose handles are
		/// negative, are ignored.
		/// </summary>
		private void gridControl_DoubleClick( object sender, EventArgs e )
		{
			GridHitInfo lHitInfo = gridLayoutAdapter.GridHitInfo;
			if ( ( lHitInfo.HitTest == GridHitTest.RowCell ||
				lHitInfo.HitTest == GridHitTest.Row ||
				lHitInfo.HitTest == GridHitTest.RowIndicator ) &&
				FocusedRowHandle >= 0 )
				OnGridToolBarButtonClick( barItemEditRow, GridActionEnum.Edit );
		}

		private void bandedGridView_ShowGridMenu( object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e )
		{
			// For column and row menus, the custom popup opens at the mouse position after its
			// item states are refreshed.
			if ( e.MenuType == GridMenuType.Column ||
				e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row )
			{
				SetMenuItemsCheckedStatus();
				gridPopupMenu.ShowPopup( Control.MousePosition );
			}
		}

		/// <summary>
		/// Clearing the popup first keeps links from doubling when this method runs again. Each
		/// item is re-added with its BeginGroup flag, so the separators match the grid menu.
		/// </summary>
		private void AddLinksFromGridMenuToGridPopupMenu()
		{
			gridPopupMenu.ClearLinks();
			foreach ( BarItemLink lSubItemLink in barItemGridMenu.ItemLinks )
				gridPopupMenu.ItemLinks.Add( lSubItemLink.Item, lSubItemLink.BeginGroup );
		}

		private void bandedGridView_SelectionChanged( object sender, DevExpress.Data.SelectionChangedEventArgs e )
		{
			// Keeps the "rows selected" caption in step with the selection as it changes.
			UpdateGridInfoCaption( FocusedRowHandle );
		}

		private void bandedGridView_FocusedColumnChanged( object sender, FocusedColumnChangedEventArgs e )
		{
			gridLayoutAdapter.AdjustIncrementalSearchForFocusedColumn();
		}

		private void bandedGridView_ShownEditor( object sender, EventArgs e )
		{
			gridLayoutAdapter.AdjustFocusedEditorPropertiesBeforeShowing( sender );
		}
		/// <summary>
		/// Converts input values containing a culture specific currency symbol into a number.
		/// </summary>
		private void bandedGridView_ValidatingEditor( object sender, BaseContainerValidateEditorEventArgs e )
		{
			// The focused column decides the conversion. Decimal and double use the Currency style
			// with the current culture, so under an en-US culture "$1,234.50" becomes 1234.50. Int
			// uses the Number style, so "1,200" becomes 1200 but a currency symbol fails. Other
			// column types pass through unchanged and are marked valid.
			GridColumn aColumn = ( sender as ColumnView ).FocusedColumn;

			try
			{
				if ( aColumn.ColumnType == typeof( decimal ) )
					e.Value = decimal.Parse( e.Value.ToString(), System.Globalization.NumberStyles.Currency );
				else if ( aColumn.ColumnType == typeof( double ) )
					e.Value = double.Parse( e.Value.ToString(), System.Globalization.NumberStyles.Currency );
				else if ( aColumn.ColumnType == typeof( int ) )
					e.Value = int.Parse( e.Value.ToString(), System.Globalization.NumberStyles.Number );

				e.Valid = true;
			}
			catch
			{
				// A failed parse of any kind, including a null value whose ToString throws, marks
				// the entry as invalid.
				e.Valid = false;
			}
		}

		private void bandedGridView_HiddenEditor( object sender, EventArgs e )
		{
			// Notifies subscribers, passing the column that was focused when the in-place editor
			// closed.
			if ( _inplaceEditorClosed != null ) _inplaceEditorClosed( this, new InplaceEditorClosedEventHandlerArgs( ( (ColumnView) sender ).FocusedColumn as GridColumn ) );
		}

		private void barItemAddMissingColumns_ItemClick( object sender, ItemClickEventArgs e )
		{
			// Asks for confirmation first. Adding fields keeps the current layout, then the
			// system-column lookup is repeated.
			if( AppController.MessageBox.ShowQuestion( "This action preserves the current layout and adds missing columns from the active datasource. Proceed with this action?" ) == QualaLinDialogResult.Yes )
			{
				gridLayoutAdapter.AddMissingFieldsFromDataSourceToLayout();
				this.DetermineAvailabilityOfLastUpdatedColumns();
			}
		}

		#endregion //EditGridEvents
	}
}
