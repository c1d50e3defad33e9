/*
 * Provides a popup editor whose drop-down is an embedded grid with a boolean check column, so the
 * user can tick any number of rows. The selection lives in two places: the check column of the
 * grid's DataTable and a SelectedItemCollection. _valueState records which of the two is newer,
 * and SynchronizeSelectedItems copies in that direction when the popup opens or closes and when
 * display text is built. Rows come from the consumer's GetData handler, and a check column is
 * added to the returned table if it is missing. After each refresh the data views are rebuilt and
 * all ticks are cleared. An optional external SelectAllCheckEdit, when checked, disables the
 * control and makes SelectedItems report every row. EndInit (or Initialize, which runs it if
 * needed) must come before SelectedItems is used, and Initialize must run before the popup opens.
 */
using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using System.Reflection;
using QualaLin.Visual.Core;
using QualaLin.NonVisual.Data.BusinessObjects;
using DevExpress.XtraEditors.Popup;
using QualaLin.NonVisual.Support;
using QualaLin.NonVisual.Data.Utils;

namespace QualaLin.Visual.Controls {
	[ToolboxBitmap(typeof(QualaLinLookUpCheckEdit),"QualaLinLookUpCheckEdit.QualaLinLookUpCheckEdit.bmp")]
	public class QualaLinLookUpCheckEdit : QualaLinPopupContainerEdit, System.ComponentModel.ISupportInitialize {

		/// <summary>
		/// Header caption given to the check column when SetupIsSelectedColumnInGridLayout adds it
		/// to the grid layout.
		/// </summary>
		private const string COLUMN_HEADER_SELECTED					= "Selected?";
		/// <summary>
		/// Null means no list of extended member names is handed to the SelectedItemCollection
		/// constructors.
		/// </summary>
		private const string DEFAULT_EXTENDED_MEMBERS				= null;
		private const string DEFAULT_CHECK_STATE_COLUMN				= "IsSelected";
		private const string DEFAULT_NONE_SELECTED_TEXT				= "<None>";
		private const string DEFAULT_ALL_SELECTED_TEXT				= "<All>";
		private const string DEFAULT_VALUE_MEMBER					= "Id";
		private const string DEFAULT_DISPLAY_MEMBER					= "Name";
		/// <summary>
		/// Zero makes AdjustContainerSize take the popup width from the control's own width.
		/// </summary>
		private const int DEFAULT_POPUP_WIDTH						= 0;
		/// <summary>
		/// With this default and APPXGRID_ROWHEIGHT, the popup is 16*(7+2)=144 pixels high.
		/// </summary>
		private const int DEFAULT_POPUP_ROW_COUNT					= 7;
		private const int APPXGRID_ROWHEIGHT						= 16;

		// Conditional state.
		public enum ValueStateEnum {Synchronized, DataSourceHoldsCurrent, SelectedItemsHoldsCurrent, NotSet}
		/// <summary>
		/// Picks the text GetDisplayText shows when no items are selected but the external
		/// SelectAllCheckEdit is checked.
		/// </summary>
		public enum SelectedTextWhenNoneSelectedEnum {ShowSelectedTextAll, ShowSelectedTextNone}

		//
		// Private variables.
		//
		private QualaLin.Visual.Core.IAppHost								_appHost;
		private QualaLin.NonVisual.Data.BusinessObjects.DatabaseSession		_databaseSession;
		private QualaLin.NonVisual.Support.SelectedItemCollection			_selectedItems;
		private QualaLinCheckEdit											_chkSelectAll;
		private bool													_isShowSelectAllOnPopup						= true;
		/// <summary>
		/// Lets Initialize run the EndInit work for instances that were not created through the
		/// designer's BeginInit/EndInit pair.
		/// </summary>
		private bool													_isISupportInitalizeEndInitCalled			= false;
		/// <summary>
		/// Synchronized means the grid ticks and _selectedItems agree. DataSourceHoldsCurrent means
		/// the check column is newer, and SelectedItemsHoldsCurrent means the collection is newer.
		/// NotSet lasts until EndInit; while it holds, GetDisplayText returns an empty string and
		/// SynchronizeSelectedItems throws.
		/// </summary>
		ValueStateEnum													_valueState									= ValueStateEnum.NotSet;
		private SelectedTextWhenNoneSelectedEnum						_selectedTextWhenNoneSelected;			
		private QualaLinGrid												_qualaLinGrid;
		private DevExpress.XtraEditors.PopupContainerControl			_popupContainer;
		private DevExpress.XtraEditors.Repository.PersistentRepository	_gridRepository;
		private RepositoryItemQualaLinCheckEdit								_chkIsSelected;					
		private QualaLinButton												_btnAll;
		/// <summary>
		/// Null until InitializeDataSource assigns the grid's DataSource; IsDataLoaded tests this
		/// field to decide whether data still has to be loaded.
		/// </summary>
		private System.Data.DataTable									_dataTable;
		private System.Data.DataColumn									_dataColumnIsSelected;
		/// <summary>
		/// Sorted by ValueMember so that FindRows can look up a row by its Id in
		/// CopySelectedItemsToGridSelection.
		/// </summary>
		private System.Data.DataView									_dataViewValues;
		/// <summary>
		/// Filtered to rows whose check column is true. Its Count is the number of ticked rows.
		/// </summary>
		private System.Data.DataView									_dataViewSelected;
		private string													_selectedMember;
		private string													_displayMember;
		private string													_valueMember;
		private string													_extendedMembers;
		private string													_selectedTextAll;
		private string													_selectedTextNone;
		private int														_popupWidth;
		private int														_popupRowCount;
		private CancelEventHandler										_beforeSelectAllChecked						= null;
		/// <summary>
		/// Created on the first popup and reused; it is null before the popup has opened once.
		/// </summary>
		private QualaLinCheckEdit											_chkSelectAllInPopup						= null;
		/// <summary>
		/// Serializes RetrieveDataIfNeeded so that concurrent callers trigger at most one grid
		/// load.
		/// </summary>
		private object													_intializeLock								= new Object();

		//
		// TYPED EVENT HANDLERS
		//
		[Description("Fires when QualaLinGrid requires data for the grid. (Fires when DataSupplier is set as Custom.")]
		[Category("QualaLin")]
		private GetDataEventHandler _getDataHandler;


		//
		// Public constructors.
		//
		public QualaLinLookUpCheckEdit() {
			InitializeControls();
		}

		private void InitializeControls() {

			//
			// Instantiate new non-visual objects.
			//
			_extendedMembers						= DEFAULT_EXTENDED_MEMBERS;
			_displayMember							= DEFAULT_DISPLAY_MEMBER;
			_valueMember							= DEFAULT_VALUE_MEMBER;
			_selectedTextAll						= DEFAULT_ALL_SELECTED_TEXT;
			_selectedTextNone						= DEFAULT_NONE_SELECTED_TEXT;
			_popupRowCount							= DEFAULT_POPUP_ROW_COUNT;
			_popupWidth								= DEFAULT_POPUP_WIDTH;
			_selectedMember							= DEFAULT_CHECK_STATE_COLUMN;
			_selectedTextWhenNoneSelected			= SelectedTextWhenNoneSelectedEnum.ShowSelectedTextAll;

			// The popup container hosts both the grid and the All button; Properties.PopupControl
			// makes it the drop-down content.
			_popupContainer							= new DevExpress.XtraEditors.PopupContainerControl();
			_qualaLinGrid								= new QualaLinGrid();
			_chkIsSelected							= new RepositoryItemQualaLinCheckEdit();
			// A DBNull check value is drawn as a grayed checkbox rather than as unticked.
			_chkIsSelected.NullStyle				= StyleIndeterminate.Grayed;
			// The repository owns the check editor so that BindColumnEditor can attach it to the
			// check column by reference.
			_gridRepository							= new DevExpress.XtraEditors.Repository.PersistentRepository();

			//
			// Wire-up the popup & grid.
			//
			Properties.PopupControl					= _popupContainer;
			_qualaLinGrid.Dock							= DockStyle.Fill;
			_popupContainer.Controls.Add(_qualaLinGrid);

			_btnAll									= new QualaLinButton();
			_btnAll.ButtonSize						= QualaLinButtonSize.Custom;
			_btnAll.DialogResult					= DialogResult.Cancel;
			_btnAll.Name							= "btnAll";
			_btnAll.Size							= new System.Drawing.Size(47, 19);
			_btnAll.TabIndex						= 3;
			_btnAll.Text							= @" All";
			_btnAll.ToolTipText						= "";
			_btnAll.BringToFront();
			_popupContainer.Controls.Add(_btnAll);

			_gridRepository.Items.Add(_chkIsSelected);

			// Subscribes only after the grid, popup container and check editor exist, because it
			// hooks their events.
			WireEvents();
		}
		
		// Handler.
		private void _popupContainer_Resize(object sender, System.EventArgs e) {
			RepositionControls();
		}

		// Method
		private void RepositionControls() {
			// Keeps the button 10 pixels from the left edge and flush with the bottom; the
			// container's Resize handler reruns this on every size change.
			_btnAll.Location = new Point(10, _popupContainer.Height - _btnAll.Height);
		}

		/// <summary>
		/// Call order: run EndInit work if it is still pending, check that the member names are not
		/// null, size the popup, then set up the grid. The session is cast to EntitySession in
		/// InitializeEmbeddedGrid, so an incompatible session throws InvalidCastException there.
		/// </summary>
		public void Initialize(IAppHost aAppHost, DatabaseSession aDatabaseSession) {
			if (!_isISupportInitalizeEndInitCalled)
				ISupportInitalizeEndInit();

			_appHost = aAppHost;
			_databaseSession = aDatabaseSession;
			EnsureDataMemberPropertiesAreSet();
			AdjustContainerSize();
			InitializeEmbeddedGrid();
			this.Refresh();
		}

		private void AdjustContainerSize() {
			// Example: PopupRowCount 5 gives 16*(5+2)=112 pixels.
			_popupContainer.Height = APPXGRID_ROWHEIGHT*(_popupRowCount+2);
			// Example: with PopupWidth 0 and a control 200 pixels wide, the popup is 198 wide. The
			// width is read only here, so later resizes of the control are not followed.
			_popupContainer.Width = (_popupWidth==0?this.Width:_popupWidth)-2;
		}

		private void InitializeEmbeddedGrid() {
			_qualaLinGrid.GridActions.Edit.Enabled = true;
			// Turning off the load on initialize leaves loading to RetrieveDataIfNeeded, which
			// runs on first use of the grid or on popup.
			_qualaLinGrid.GridLayout.IsLoadDataOnInitialize = false;
			_qualaLinGrid.Initialize(_appHost, (EntitySession)_databaseSession);
			_qualaLinGrid.GridToolbarVisible = false;
			_qualaLinGrid.BandedGridView.BorderStyle = BorderStyles.NoBorder;
			_qualaLinGrid.BandedGridView.OptionsSelection.InvertSelection = true;
			_qualaLinGrid.IsAllowInPlaceEditing = true;
		}
		
		/// <summary>
		/// Every read of this property first loads data if none has been loaded, so code that uses
		/// it may cause a grid refresh.
		/// </summary>
		private QualaLinGrid InitializedQualaLinGrid {
			get {
				RetrieveDataIfNeeded();
				return _qualaLinGrid;
			}
		}

		/// <summary>
		/// IsDataLoaded becomes true only after the AfterRefreshData handler has run
		/// InitializeDataSource and assigned _dataTable.
		/// </summary>
		private void RetrieveDataIfNeeded() {
			lock (_intializeLock) {
				if (!IsDataLoaded) {
					_qualaLinGrid.RefreshData();
					// Selects the first row only when the grid has rows; an empty result leaves no
					// row selected.
					if (_qualaLinGrid.BandedGridView.RowCount > 0)
						_qualaLinGrid.BandedGridView.SelectRow(0);
				}
			}
		}

		/// <summary>
		/// Runs after every data refresh. All check values are reset to false, so a refresh drops
		/// any selection shown in the grid; the ticks are put back from SelectedItems at the next sync.
		/// </summary>
		private void InitializeDataSource() {
			// The cast throws if the grid's DataSource is not a DataTable.
			_dataTable						= (System.Data.DataTable) _qualaLinGrid.DataSource;
			_dataViewValues					= new System.Data.DataView(_dataTable);
			_dataViewValues.Sort			= _valueMember;
			foreach (System.Data.DataRow dataRow in _dataTable.Rows)
				dataRow[_dataColumnIsSelected] = false;
			// Only Synchronized is demoted. A state of DataSourceHoldsCurrent stays as it is, so a
			// sync right after a refresh copies the now unticked grid into SelectedItems.
			if (_valueState == ValueStateEnum.Synchronized)
				_valueState = ValueStateEnum.SelectedItemsHoldsCurrent;

			_dataViewSelected				= new System.Data.DataView(_dataTable);
			// For example, with the default SelectedMember this filter is "IsSelected = true", which
			// is true for rows whose boolean column holds true.
			_dataViewSelected.RowFilter		= string.Format("{0} = true", this.SelectedMember);
		}

		/// <summary>
		/// Adds a bool column named SelectedMember when the table lacks one; otherwise it reuses
		/// the existing column with whatever type that column already has.
		/// </summary>
		private void CreateIsSelectedColumnIfNotAlreadyPresent(DataTable aSourceTable) {
			if (!aSourceTable.Columns.Contains(SelectedMember))
				_dataColumnIsSelected		= aSourceTable.Columns.Add(SelectedMember, typeof(bool));
			else
				_dataColumnIsSelected		= aSourceTable.Columns[SelectedMember];
		}

		private void SetupIsSelectedColumnInGridLayout() {

			// The column is added and moved to the first position only once. The editor is rebound
			// on every call.
			if (InitializedQualaLinGrid.BandedGridView.Columns[SelectedMember] == null) {

				DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnIsSelected;
				columnIsSelected = _qualaLinGrid.AddColumn(SelectedMember, SelectedMember, COLUMN_HEADER_SELECTED);
				columnIsSelected.AppearanceHeader.TextOptions.HAlignment = columnIsSelected.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
				InitializedQualaLinGrid.BandedGridView.SetColumnPosition(columnIsSelected, 0, 0);
			}

			InitializedQualaLinGrid.BindColumnEditor(_gridRepository, SelectedMember, _chkIsSelected);
		}

		private void WireEvents(){
			QueryDisplayText				+= new DevExpress.XtraEditors.Controls.QueryDisplayTextEventHandler(LookupCheckEditExEditEx_QueryDisplayText);
			this.Popup						+= new System.EventHandler(this.QualaLinLookUpCheckEdit_Popup);
			_qualaLinGrid.GetData				+= new GetDataEventHandler(this._qualaLinGrid_GetData);
			_qualaLinGrid.AfterRefreshData		+= new QualaLin.NonVisual.Support.NoEventArgsEventHandler(_qualaLinGrid_AfterRefreshData);
			_qualaLinGrid.GridActions.Edit.Click+= new System.EventHandler(Edit_Click);
			_qualaLinGrid.BandedGridView.SelectionChanged		+= new DevExpress.Data.SelectionChangedEventHandler(this.GridView_SelectionChanged);
			_qualaLinGrid.BandedGridView.KeyDown				+= new System.Windows.Forms.KeyEventHandler(this.GridView_KeyDown);
			_popupContainer.Resize			+= new System.EventHandler(this._popupContainer_Resize);
			CloseUp							+= new CloseUpEventHandler(QualaLinLookUpCheckEdit_CloseUp);
			_chkIsSelected.CheckStateChanged+= new System.EventHandler(_chkIsSelected_CheckStateChanged);
		}

		/// <summary>
		/// The consumer's handler is called first to fill the event args. Then the check column is
		/// ensured on the EntitySet's table, or on the plain DataTable if no EntitySet was
		/// supplied. Supplying neither throws.
		/// </summary>
		private void _qualaLinGrid_GetData(object aSender, GetDataEventHandlerArgs aEventArgs) {

			_getDataHandler(aSender, aEventArgs);

			if (aEventArgs.EntitySet != null)
				CreateIsSelectedColumnIfNotAlreadyPresent(aEventArgs.EntitySet.DataTable);
			else if (aEventArgs.DataTable != null)
				CreateIsSelectedColumnIfNotAlreadyPresent(aEventArgs.DataTable);
			else
				throw new ApplicationException("Unhandled binding source type.");
		}

		private void _chkIsSelected_CheckStateChanged(object sender, System.EventArgs e) {
			// Commits the edit first, so the focused row already holds the new tick before it is
			// tested.
			_qualaLinGrid.CloseEditorAndCommitRowChanges();
			if (_qualaLinGrid.HasFocusedRow && _qualaLinGrid.FocusedDataRow[_selectedMember].Equals(false) && _chkSelectAllInPopup.Checked) {
				// Setting EditValue to null clears the popup's Select All box without unticking
				// every row, because _chkSelectAllInPopup_CheckStateChanged ignores a null
				// EditValue.
				_chkSelectAllInPopup.EditValue = null;
			}
		}

		[DefaultValue(DEFAULT_EXTENDED_MEMBERS)]
		[Description("A semicolon separated list of column names.  These values will be copied into the SelectedItems collection if this value is set.")]
		[Category("QualaLin")]
		public string ExtendedMembers {
			get{return _extendedMembers;}
			set {_extendedMembers	= value;}
		}

		/// <summary>
		/// Hidden from the property grid; the shown text is produced through QueryDisplayText
		/// instead.
		/// </summary>
		[Browsable(false)]
		new public string Text {
			get{return base.Text;}
			set {base.Text	= value;}
		}

		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[Category("QualaLin")]
		[Description("QualaLinGrid layout properties.")]
		public QualaLinGrid.GridLayoutProperties GridLayout {
			get{return _qualaLinGrid.GridLayout;}
		}
		public bool ShouldSerializeGridLayout() {return true;}

		[Category("QualaLin")]
		[DefaultValue(DEFAULT_DISPLAY_MEMBER)]
		[Description("Display member.")]
		public string DisplayMember {
			get{return _displayMember;}
			set {_displayMember	= value;}
		}

		[DefaultValue(DEFAULT_VALUE_MEMBER)]
		[Category("QualaLin")]
		[Description("Value member.")]
		public string ValueMember {
			get{return _valueMember;}
			set {_valueMember	= value;}
		}

		[DefaultValue(DEFAULT_CHECK_STATE_COLUMN)]
		[Description("Column name that will hold the IsSelected value.  This will be added to the DataSource and View if not returned from the GetData event.")]
		[Category("QualaLin")]
		public string SelectedMember {
			get{return _selectedMember;}
			set {_selectedMember	= value;}
		}
		
		[DefaultValue(DEFAULT_ALL_SELECTED_TEXT)]
		[Category("QualaLin")]
		[Description("Value displayed when all items are selected.  SelectedTextNullState can be set to display this value when no items are selected.")]
		public string SelectedTextAll {
			get{return _selectedTextAll;}
			set {_selectedTextAll	= value;}
		}

		[DefaultValue(DEFAULT_NONE_SELECTED_TEXT)]
		[Category("QualaLin")]
		[Description("Value displayed when no items are selected.")]
		public string SelectedTextNone {
			get{return _selectedTextNone;}
			set {_selectedTextNone	= value;}
		}

		[DefaultValue(SelectedTextWhenNoneSelectedEnum.ShowSelectedTextAll)]
		[Category("QualaLin")]
		[Description("Determines what text is displayed when no items are selected.")]
		public SelectedTextWhenNoneSelectedEnum SelectedTextWhenNoneSelected {
			get{return _selectedTextWhenNoneSelected;}
			set {_selectedTextWhenNoneSelected	= value;}
		}

		[DefaultValue(DEFAULT_POPUP_WIDTH)]
		[Category("QualaLin")]
		[Description("Determines width of popup container.")]
		public int PopupWidth {
			get{return _popupWidth;}
			set {_popupWidth	= value;}
		}

		[DefaultValue(DEFAULT_POPUP_ROW_COUNT)]
		[Category("QualaLin")]
		[Description("Determines number of rows to display in the drop-down.")]
		public int PopupRowCount {
			get{return _popupRowCount;}
			set {_popupRowCount	= value;}
		}

		[DefaultValue(true)]
		[Description("Determines if the 'Select All' checkbox will be displayed on the popup.")]
		[Category("QualaLin")]
		public bool IsShowSelectAllOnPopup {
			get{return _isShowSelectAllOnPopup;}
			set {_isShowSelectAllOnPopup	= value;}
		}

		[Browsable(false)]
		public bool HasSelectedValues{
			// When the grid holds the current selection, ticked rows are counted; in any other
			// state, the collection is counted.
			get{
				return _valueState == ValueStateEnum.DataSourceHoldsCurrent ? 
					_dataViewSelected.Count > 0 : _selectedItems.Count > 0;
			}
		}
		public bool ShouldSerializeHasSelectedValues() {return false;}

		[Browsable(false)]
		[Description("Selected item collection.  This will contain an item for each selected row.  All Member fields will be included (ValueMember, DisplayMember, SelectedMember).")]
		[Category("QualaLin")]
		public QualaLin.NonVisual.Support.SelectedItemCollection SelectedItems {
			get{
				// While the external Select All box is checked, a fresh collection of every row is
				// returned, loading data if needed; _selectedItems is not consulted.
				if (_chkSelectAll != null && _chkSelectAll.Checked)
					return GetAllItemsAsSelectedItemCollection();

				// A sync is needed only when the grid is newer. In the other states the collection
				// is already current and is returned as is.
				if (_valueState == ValueStateEnum.DataSourceHoldsCurrent)
					SynchronizeSelectedItems();

				return _selectedItems;
			}

			set {
				if (_chkSelectAll != null){
					// Assigning items unchecks the external Select All box and re-enables the
					// control, because an explicit list replaces "all".
					_chkSelectAll.Checked							= false;
					SetPopupEnabled();
				}
				_selectedItems.Clear();
				// The items are copied into the existing collection, so the caller's instance is
				// not kept. A null value just leaves the collection empty.
				if(value!=null)QualaLin.NonVisual.Support.SelectedItemCollection.CopyIdsAndDescriptions(value, _selectedItems);
				// The grid ticks are updated from this collection at the next sync, which happens
				// when the popup opens.
				_valueState										= ValueStateEnum.SelectedItemsHoldsCurrent;
				Refresh();
			}
		}
		public bool ShouldSerializeSelectedItems() {return false;}

		/// <summary>
		/// _qualaLinGrid_GetData invokes this delegate directly, so a handler must be attached
		/// before the grid first loads data.
		/// </summary>
		public event GetDataEventHandler GetData {
			add		{_getDataHandler	+= value;}
			remove	{_getDataHandler	-= value;}
		}

		[Category("QualaLin")]
		[Description("Fires before the associated checkbox Checked property is set to true.")]
		public event System.ComponentModel.CancelEventHandler BeforeSelectAllChecked {
			add		{_beforeSelectAllChecked	+= value;}
			remove	{_beforeSelectAllChecked	-= value;}
		}

		private void QualaLinLookUpCheckEdit_Popup(object sender, System.EventArgs e) {
			AddCheckBoxToPopupForm();
		}

		/// <summary>
		/// The checkbox is built on the first popup and reused. It is placed on the popup form, which is reached
		/// through the non-public PopupForm property by reflection, so pInfo is null if that
		/// property is renamed or removed.
		/// </summary>
		private void AddCheckBoxToPopupForm(){
			if (_chkSelectAllInPopup == null) {
				_chkSelectAllInPopup				= new QualaLinCheckEdit();
				_chkSelectAllInPopup.Text			= "Select All";
				_chkSelectAllInPopup.CheckStateChanged	+= new EventHandler(_chkSelectAllInPopup_CheckStateChanged);
			}

			// The popup form is reached only when the box is to be shown. The box is still created
			// when IsShowSelectAllOnPopup is false.
			if (IsShowSelectAllOnPopup) {
				Type typeThis		= this.GetType();
				PropertyInfo pInfo	= typeThis.GetProperty("PopupForm",	BindingFlags.NonPublic | BindingFlags.Instance);
				PopupBaseForm popupForm = pInfo.GetValue(this,null) as PopupBaseForm;

				popupForm.Controls.Add(_chkSelectAllInPopup);
				// Placed 2 pixels above the popup form's bottom edge and anchored bottom-left, so
				// it stays there when the form is resized.
				_chkSelectAllInPopup.Top		= popupForm.Height-(_chkSelectAllInPopup.Height+2);
				_chkSelectAllInPopup.Left		= 25;
				_chkSelectAllInPopup.Anchor		= AnchorStyles.Left|AnchorStyles.Bottom;
			}
			// If the ControlSyncro is in effect, make sure that the CheckBox has the same value PRIOR
			// to showing the PopupForm.
			if (SelectAllCheckEdit != null)
				_chkSelectAllInPopup.Checked = SelectAllCheckEdit.Checked;
		}

		private void QualaLinLookUpCheckEdit_CloseUp(object sender, CloseUpEventArgs e){
			// Example: 5 of 5 rows ticked checks the external box, but 1 of 1 does not, because a
			// single row is not treated as "all".
			if (_dataViewSelected.Count == _dataTable.Rows.Count && _dataViewSelected.Count != 1)
				if (SelectAllCheckEdit != null)
					SelectAllCheckEdit.Checked = true;
		} 

		private void _chkSelectAllInPopup_CheckStateChanged(object sender, System.EventArgs e){
			// A null EditValue comes from the code in _chkIsSelected_CheckStateChanged, so nothing
			// is changed in that case.
			if (_chkSelectAllInPopup.EditValue != null)
				SelectAllDataRows(_chkSelectAllInPopup.Checked);
		}

		protected override void DoShowPopup() {
			// Loads the rows and then applies SelectedItems to the ticks, so the grid shows the
			// current selection when it opens.
			RetrieveDataIfNeeded();
			SynchronizeSelectedItems();
			base.DoShowPopup();
		}
		protected override void DoClosePopup(PopupCloseMode closeMode) {
			// The user edits ticks inside the popup, so the grid is marked newer before closing.
			// The sync afterwards copies those ticks into SelectedItems.
			_valueState							= ValueStateEnum.DataSourceHoldsCurrent;
			base.DoClosePopup(closeMode);
			SynchronizeSelectedItems();
			// If the external Select All box is checked, UpdateControls clears the selection made
			// in the popup and keeps the control disabled.
			UpdateControls();
		}


		private void _qualaLinGrid_AfterRefreshData(object aSender) {
			InitializeDataSource();
		}

		private void LookupCheckEditExEditEx_QueryDisplayText(object sender, DevExpress.XtraEditors.Controls.QueryDisplayTextEventArgs e){
			e.DisplayText							= GetDisplayText();
		}

		/// <summary>
		/// The grid's Edit action ticks the focused row and closes the popup, and the close copies
		/// the ticks into SelectedItems.
		/// </summary>
		private void Edit_Click(object sender, System.EventArgs e) {
			SetIsSelectedForFocusedRow(true);
			DoClosePopup(PopupCloseMode.Normal);
		}

		/// <summary>
		/// True forces a tick. False toggles it, and a DBNull value counts as unticked, so it
		/// becomes true.
		/// </summary>
		private void SetIsSelectedForFocusedRow(bool aIsForceToTrue) {
			if (InitializedQualaLinGrid.HasFocusedRow) {
				if (aIsForceToTrue) {
					InitializedQualaLinGrid.FocusedDataRow[_selectedMember] = true;
				}
				else {
					InitializedQualaLinGrid.FocusedDataRow[_selectedMember] = 
						InitializedQualaLinGrid.FocusedDataRow[_selectedMember] == DBNull.Value ||
						!(bool)InitializedQualaLinGrid.FocusedDataRow[_selectedMember];
				}
			}
		}

		public override void SelectAll(){
			if (_chkSelectAll != null) {
				// If the box is already checked, the check-state handling is rerun directly.
				// Otherwise setting Checked runs it through the handler attached in EndInit.
				if (_chkSelectAll.Checked)
					DoCheckStateChanged();
				else
					_chkSelectAll.Checked = true;
			} else
				SelectAll(true);
		}

		/// <summary>
		/// True ticks every loaded row; false empties the collection and unticks the grid. The
		/// control is refreshed after either, so its text is rebuilt.
		/// </summary>
		public void SelectAll(bool aIsSetToTrue){
			if (aIsSetToTrue)
				SelectAllDataRows(true);
			else
				ClearSelectedItemCollection();

			this.Refresh();
		}

		/// <summary>
		/// BeginUpdate and EndUpdate are paired through finally, so an exception during the loop
		/// does not leave updates suspended.
		/// </summary>
		private void SelectAllDataRows(bool aIsSetToSelected){
			this.BeginUpdate();
			InitializedQualaLinGrid.BeginUpdate();
			try {
				foreach(DataRow dataRow in _dataTable.Rows)
					dataRow[this.SelectedMember]	= aIsSetToSelected;
				// The ticks are now newer than the collection, and the next
				// SynchronizeSelectedItems copies them across.
				_valueState						= ValueStateEnum.DataSourceHoldsCurrent;
			} finally {
				InitializedQualaLinGrid.EndUpdate();
				this.EndUpdate();
			}
		}

		private bool IsDataLoaded {
			get {return _dataTable!=null;}
		}
		/// <summary>
		/// Locks the collection as the other sync methods do. If no data is loaded, only the
		/// collection is cleared and _valueState is left unchanged.
		/// </summary>
		private void ClearSelectedItemCollection(){
			lock (_selectedItems) {
				_selectedItems.Clear();
				if (!IsDataLoaded)
					return;
				// Each unticked row drops out of the filtered view, so index 0 always points at
				// the next ticked row, and the loop ends once the view is empty.
				while (_dataViewSelected.Count > 0)
					_dataViewSelected[0][_selectedMember]	= false;
				_valueState								= ValueStateEnum.DataSourceHoldsCurrent;
			}
		}

		private void SynchronizeSelectedItems() {
			lock (_selectedItems) {
				// NotSet reaches the default branch and throws. Every handled branch ends in
				// Synchronized.
				switch (_valueState){
					case ValueStateEnum.Synchronized:
						break;
					case ValueStateEnum.DataSourceHoldsCurrent:
						CopyGridSelectionToSelectedItems();
						break;
					case ValueStateEnum.SelectedItemsHoldsCurrent:
						CopySelectedItemsToGridSelection();
						break;
					default:
						throw new System.ApplicationException(string.Format("Undefined ValueState.{0}. A new enum value has been added and must be added to SynchronizeSelectedItems", _valueState.ToString()));
				}
				_valueState								= ValueStateEnum.Synchronized;
			}
		}

		private void CopyGridSelectionToSelectedItems(){
			lock (_selectedItems) {
				// Rebuilt from scratch: one item per ticked row in view order, with Id from
				// ValueMember and description from DisplayMember.
				_selectedItems.Clear();
				for (int indexRowView=0;indexRowView<_dataViewSelected.Count;indexRowView++){
					int indexItems	= _selectedItems.Add(_dataViewSelected[indexRowView][this.ValueMember],_dataViewSelected[indexRowView][this.DisplayMember]);
					SelectedItem theSelectedItem	= _selectedItems[indexItems];
					// Extended values are read from the row by column name, so each name in
					// ExtendedItemNames must exist as a column in the table.
					foreach (string extendedItemName in _selectedItems.ExtendedItemNames)
						theSelectedItem[extendedItemName]	= _dataViewSelected[indexRowView][extendedItemName];
				}
			}
		}

		/// <summary>
		/// Ignores the ticks and builds a new collection from every row of the table, with the same
		/// fields that CopyGridSelectionToSelectedItems fills.
		/// </summary>
		private SelectedItemCollection GetAllItemsAsSelectedItemCollection(){
			RetrieveDataIfNeeded();
			SelectedItemCollection allItems	= new SelectedItemCollection(_extendedMembers);
			foreach(DataRow dataRow in _dataTable.Rows){
				int indexItems	= allItems.Add(dataRow[this.ValueMember],dataRow[this.DisplayMember]);
				SelectedItem theSelectedItem	= allItems[indexItems];
				foreach (string extendedItemName in allItems.ExtendedItemNames)
					theSelectedItem[extendedItemName]	= dataRow[extendedItemName];
			}
			return allItems;
		}

		/// <summary>
		/// All rows are cleared first, and then matching rows are set to selected. FindRows depends
		/// on _dataViewValues being sorted by ValueMember. An Id with no matching row is skipped,
		/// and a duplicate Id ticks every matching row.
		/// </summary>
		private void CopySelectedItemsToGridSelection(){
			lock (_selectedItems) {
				InitializedQualaLinGrid.BeginUpdate();
				try {
					// Clearing first means a row whose Id is no longer in the collection ends up
					// unticked.
					foreach (DataRow dataRow in _dataTable.Rows)
						dataRow[SelectedMember] = false;
					foreach (SelectedItem selectedItem in _selectedItems){
						DataRowView[] dataRowViews	= _dataViewValues.FindRows(new object[]{selectedItem.Id});
						DataColumn	  dataColumn	= _dataViewValues.Table.Columns[SelectedMember];
						foreach (DataRowView dataRowView in dataRowViews)
							dataRowView.Row[dataColumn] = 1;
					}
				} finally {
					InitializedQualaLinGrid.EndUpdate();
				}
			}
		}

		/// <summary>
		/// Used only when nothing is selected and the external Select All box is checked. It
		/// returns SelectedTextAll or SelectedTextNone, according to SelectedTextWhenNoneSelected.
		/// </summary>
		private string SelectedTextSelectAllChecked {
			get{
				switch (_selectedTextWhenNoneSelected){
					case SelectedTextWhenNoneSelectedEnum.ShowSelectedTextAll:
						return SelectedTextAll;
					case SelectedTextWhenNoneSelectedEnum.ShowSelectedTextNone:
						return SelectedTextNone;
					default:
						throw new System.ApplicationException(string.Format("Undefined SelectAllWhenNoneSelected.{0}. A new enum value has been added and must be added to SelectedTextWhenNoneSelectedEnum", _selectedTextWhenNoneSelected.ToString()));
				}
			}
		}

		private string GetDisplayText() {
			if (_valueState == ValueStateEnum.NotSet)
				return string.Empty;

			// NotSet gives an empty string. If there are selected values, the text comes from the
			// data source when the grid is newer and from the collection otherwise. With no
			// values, a checked external box gives SelectedTextSelectAllChecked; otherwise the
			// text is SelectedTextNone.
			return
				this.HasSelectedValues ?
					this._valueState == ValueStateEnum.DataSourceHoldsCurrent ? GetDisplayTextFromDataSource() : GetDisplayTextFromSelectedItems() :
					IsSelectAllChecked ? SelectedTextSelectAllChecked : SelectedTextNone;
		}

		private string GetDisplayTextFromSelectedItems() {

			// One item with a description shows that description, and one item with a null
			// description falls back to the data source. Three items show "<3 Selected>".
			return (_selectedItems.Count==1) ? 
				(_selectedItems[0].Description==null)?
					GetDisplayTextFromDataSource() :
				_selectedItems[0].Description.ToString():
				string.Format("<{0} Selected>",_selectedItems.Count);
		}

		private string GetDisplayTextFromDataSource() {

			string displayText = null;
			// Syncs first, so the item count and the ticked rows agree before they are compared.
			SynchronizeSelectedItems();
			// Example: 4 of 4 rows ticked gives SelectedTextAll, "<All>" by default. 1 of 1 gives
			// that row's display member, and 2 of 4 gives "<2 Selected>".
			if (_selectedItems.Count == _dataTable.Rows.Count && _selectedItems.Count != 1)
				displayText		= SelectedTextAll;
			else if (_selectedItems.Count == 1)
				displayText		= this._dataViewSelected[0][DisplayMember].ToString();
			else
				displayText = string.Format("<{0} Selected>", _selectedItems.Count);

			return displayText;
		}

		/// <summary>
		/// Detaches the handlers attached in WireEvents and EndInit, then disposes the popup
		/// container and the grid repository that this control created.
		/// </summary>
		private void DisposeDependantComponents() {
			if (_getDataHandler != null)
				_qualaLinGrid.GetData				-= new GetDataEventHandler(_getDataHandler);
			QueryDisplayText					-= new DevExpress.XtraEditors.Controls.QueryDisplayTextEventHandler(LookupCheckEditExEditEx_QueryDisplayText);
			_qualaLinGrid.AfterRefreshData			-= new QualaLin.NonVisual.Support.NoEventArgsEventHandler(_qualaLinGrid_AfterRefreshData);
			_qualaLinGrid.GridActions.Edit.Click	-= new System.EventHandler(this.Edit_Click);
			_popupContainer.Dispose();
			_gridRepository.Dispose();
			if (_chkSelectAll!=null)
				_chkSelectAll.CheckStateChanged -= new System.EventHandler(_chkSelectAll_CheckStateChanged);
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing) {
			if (disposing)
				DisposeDependantComponents();			
			base.Dispose(disposing);
		}

		//
		// CheckBox SYNCHRONIZATION
		//

		[Description("Checkbox used for select all synchronization")]
		[DefaultValue(null)]
		[Category("QualaLin")]
		public QualaLinCheckEdit SelectAllCheckEdit {
			get {return _chkSelectAll;}
			set {_chkSelectAll = value;}
		}

		/// <summary>
		/// This handler is attached only in EndInit, and only if SelectAllCheckEdit was already
		/// set, so the box must be assigned before EndInit or Initialize runs.
		/// </summary>
		private void _chkSelectAll_CheckStateChanged(object sender, System.EventArgs e) {
			DoCheckStateChanged();
		}

		private void DoCheckStateChanged() {
			// Checking the box clears any individual selection; UpdateControls then disables the
			// editor.
			if (_chkSelectAll.Checked)
				ClearControlValues();
			UpdateControls();
		}

		private bool IsSelectAllChecked {
			get {return _chkSelectAll != null ? _chkSelectAll.Checked : false; }
			set {if (_chkSelectAll != null) _chkSelectAll.Checked = value;}
		}

		private void ClearControlValues(){ 
			// SelectAll(false) leaves the box's state as it was; Checked is set afterwards so that
			// the box ends up checked.
			SelectAll(false); 
			if (_chkSelectAll != null) _chkSelectAll.Checked = true;
		}

		private void UpdateControls() {
			SetPopupSelectedItems();
			SetPopupEnabled(); 
		}

		/// <summary>
		/// While the external box is checked, the individual selection is emptied, so the display
		/// falls to the select-all text.
		/// </summary>
		private void SetPopupSelectedItems() {if (_chkSelectAll != null) if (_chkSelectAll.Checked) SelectAll(false);}

		private void SetPopupEnabled() {
			// The control is enabled unless an external Select All box exists and is checked.
			bool isEnabled = _chkSelectAll != null ? !_chkSelectAll.Checked : true;
			Enabled = isEnabled;
			this.Properties.Enabled = isEnabled;
		}

		/// <summary>
		/// Joins each element's ToString with ", ". Example: {1, 2, 3} gives "1, 2, 3"; an empty
		/// array gives an empty string.
		/// </summary>
		private string GetDelimitedValues(object[] aArray) {
			StringBuilder returnItem = new StringBuilder();
			bool isFirst = true;
			for (int i=0; i<aArray.Length; i++) {
				if (!isFirst)
					returnItem.Append(", ");
				returnItem.Append(aArray[i].ToString());
				isFirst = false;
			}
			return returnItem.ToString();
		}

		/// <summary>
		/// Ensure that the necessary binding properties have been assigned prior to first use of control.
		/// </summary>
		private void EnsureDataMemberPropertiesAreSet() {
			// Only null is rejected; an empty name passes these checks.
			if (_displayMember == null)
				throw new ApplicationException(string.Format("DisplayMember property is not set on {0}.", this.Name));
			if (_valueMember == null)
				throw new ApplicationException(string.Format("ValueMember property is not set on {0}.", this.Name));
			if (_selectedMember== null)
				throw new ApplicationException(string.Format("SelectedMember property is not set on {0}.", this.Name));
		}

		void ISupportInitialize.BeginInit(){}
		void ISupportInitialize.EndInit() {ISupportInitalizeEndInit();}

		/// <summary>
		/// Creates _selectedItems here, so SelectedItems, HasSelectedValues and the sync methods
		/// rely on this having run first.
		/// </summary>
		private void ISupportInitalizeEndInit() {
			_isISupportInitalizeEndInitCalled = true;
			if (_chkSelectAll!=null)
				_chkSelectAll.CheckStateChanged += new System.EventHandler(_chkSelectAll_CheckStateChanged);
			SetPopupEnabled();
			_selectedItems										= new QualaLin.NonVisual.Support.SelectedItemCollection(_extendedMembers);
			// Starts with the empty collection as current, so the first popup applies it and
			// unticks every row.
			_valueState											= ValueStateEnum.SelectedItemsHoldsCurrent;
		}


		private void GridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) {
			ClearAllButFocusedRow();
		}

		/// <summary>
		/// Keeps at most the focused row in the grid's row selection, so clicking or moving through
		/// rows never leaves several rows selected. Ticks are separate and are not affected.
		/// </summary>
		private void ClearAllButFocusedRow() {

			int focusedRowHandle = InitializedQualaLinGrid.FocusedRowHandle;
			int[] selectedRowHandles = InitializedQualaLinGrid.SelectedRowHandles;

			// A null handle array means there is nothing to unselect.
			if (selectedRowHandles == null)
				return;

			InitializedQualaLinGrid.BandedGridView.BeginUpdate();
			try {
				foreach (int selectedRowHandle in selectedRowHandles) {
					if (selectedRowHandle != focusedRowHandle)
						InitializedQualaLinGrid.BandedGridView.UnselectRow(selectedRowHandle);
				}
			} finally {
				InitializedQualaLinGrid.BandedGridView.EndUpdate();
			}
		}

		private void GridView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			SetRowSelectionWhenSpacebarPressed(e.KeyCode);
		}

		private void SetRowSelectionWhenSpacebarPressed(Keys aKeyPressed) {

			// Space toggles the focused row's tick only when focus is on another column, and the
			// change is committed at once.
			if (aKeyPressed == Keys.Space && 
				InitializedQualaLinGrid.BandedGridView.FocusedColumn != InitializedQualaLinGrid.BandedGridView.Columns.ColumnByName(_selectedMember)) {

				SetIsSelectedForFocusedRow(false);
				InitializedQualaLinGrid.CloseEditorAndCommitRowChanges();
			}
		}

		#region public methods

		/// <summary>
		/// Reloads the grid's data. The AfterRefreshData handler then rebuilds the views and clears
		/// every tick.
		/// </summary>
		public void RefrshData() {
			_qualaLinGrid.RefreshData();
		}

		#endregion

	}
}
