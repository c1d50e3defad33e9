/*
 * A user control that wraps a DevExpress banded grid with a toolbar and menu, and forwards most
 * data, layout, search and export work to gridLayoutAdapter. Menu handlers either flip view
 * options straight from a check item's Down state or route an action through shared helpers such
 * as OnGridToolBarButtonClick and ExportReport. InitializeToolbar builds the toolbar by inserting
 * items from the grid's own BarManagerExtension list and from any list returned by the
 * GetExternalBarManagers event. Each toolbar item's enabled state is stored in its Tag, so the
 * grid can disable the toolbar and later restore it. Toolbar rebuilds and enabled-state changes
 * only take effect once the EndInit flag has been set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;

using QualaLin.NonVisual.Support;
using QualaLin.Visual.Core;
using System.Data;

namespace QualaLin.Visual.Controls
{
  #region QualaLinGrid

  #region QualaLinGrid.cs
  public sealed partial class QualaLinGrid : QualaLinUserControl, ISupportInitialize
  {
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Runs InitializeComponent first, then builds the layout, action, edit, document and
    /// border-line helpers from this control, gridBarManager and panelGrid. It also subscribes to
    /// the adapter's focused-row and business-object remove and persist events.
    /// </summary>
    public QualaLinGrid()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // Turns on user painting with double buffering, and repaints the whole control when it is
      // resized.
      SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

      // Colors come from the application's appearance settings instead of the designer, which is
      // why the BackColor and ForeColor overrides below are hidden from serialization.
      BackColor = AppController.Appearance.Colors.ApplicationBackGround;
      ForeColor = AppController.Appearance.Colors.ControlText;

      _layoutProperties =  new QualaLinGrid.GridLayoutProperties(this);
      _gridActionProperties =  new QualaLinGrid.GridActionProperties(this, gridBarManager);

      _gridEntityEditSupport = new GridEntityEditSupport(this);
      _gridDocumentSupport = new GridDocumentSupport(panelGrid, this);
      _gridBorderLines = new GridBorderLines(this);
      
      gridLayoutAdapter.AdapteeFocusedRowChangedOrRefresh += new FocusedRowChangedEventHandler(gridLayoutAdapter_FocusedRowChanged);

      gridLayoutAdapter.BusinessObjectIntegrator.MultipleRemoveStarted += new ParameterlessEventHandler(BusinessObjectIntegrator_MultipleRemoveStarted);
      gridLayoutAdapter.BusinessObjectIntegrator.MultipleRemoveFinished += new ParameterlessEventHandler(BusinessObjectIntegrator_MultipleRemoveFinished);
      gridLayoutAdapter.BusinessObjectIntegrator.PersistChangesStarted += new EventHandler(BusinessObjectIntegrator_PersistChangesStarted);
      gridLayoutAdapter.BusinessObjectIntegrator.PersistChangesFinished += new PersistChangesFinishedEventHandler(BusinessObjectIntegrator_PersistChangesFinished);

      // Enabled changes are sent on to the toolbar and inner grid through SetGridEnabledState.
      EnabledChanged += new EventHandler(QualaLinGrid_EnabledChanged);

    }
    #endregion

    #region Proeprties and methods of QualaLinGrid

    /// <summary>
    /// Stays false until ISupportInitialize.EndInit sets it. Until then, list changes do not
    /// rebuild the toolbar and Enabled changes are only recorded.
    /// </summary>
    bool _isISupportInitalizeEndInitCalled = false;
    /// <summary>
    /// Starts empty, and the GridBarManagerExtensionList setter can replace the whole collection.
    /// </summary>
    BarManagerExtensionCollection _barManagerExtensionList = new BarManagerExtensionCollection();

    #region Menu/Shortcut Keys Events

    private void barItemShowSystemColumns_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Flips the visibility of system columns each time the item is clicked.
      IsSystemColumnsVisibleInGrid = !IsSystemColumnsVisibleInGrid;
    }

    private void barItemSearchGrid_ItemClick(object sender, ItemClickEventArgs e)
    {
      gridLayoutAdapter.ShowSearchForm();
    }

    private void barItemGridMenu_Popup(object sender, System.EventArgs e)
    {
      // Brings the check states of the menu items in line with the current view before the menu is
      // shown.
      SetMenuItemsCheckedStatus();
    }

    private void barItemQueryEditor_ItemClick(object sender, ItemClickEventArgs e)
    {
      gridLayoutAdapter.EditQuery();
    }

    private void BarItemLayoutEditor_ItemClick(object sender, ItemClickEventArgs e)
    {
      gridLayoutAdapter.EditLayout();
    }

    private void barItemSaveSettings_ItemClick(object sender, ItemClickEventArgs e)
    {
      gridLayoutAdapter.SaveLayoutSettings();
    }
    
    private void barItemGridFilter_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Down is read after the click has toggled it, so it already holds the state the user wants.
      // The same holds for the other check-item handlers below.
      gridLayoutAdapter.ShowAutoFilter(barItemGridFilter.Down);
    }
    
    private void barItemGroupPanel_ItemClick(object sender, ItemClickEventArgs e)
    {
      gridLayoutAdapter.ShowGroupPanel(barItemGroupPanel.Down);
    }
    
    private void barItemShowBands_ItemClick(object sender, ItemClickEventArgs e)
    {
      gridLayoutAdapter.ShowBands(barItemShowBands.Down);
    }

    private void barItemColumnAutoWidth_ItemClick(object sender, ItemClickEventArgs e)
    {
      bandedGridView.OptionsView.ColumnAutoWidth = barItemColumnAutoWidth.Down;
    }

    private void barItemShowRowTotals_ItemClick(object sender, ItemClickEventArgs e)
    {
      bandedGridView.OptionsView.ShowFooter = barItemShowRowTotals.Down;
    }

    private void barItemShowGroupRowTotals_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Maps the check item onto the view's two footer modes: pressed gives VisibleAlways,
      // released gives Hidden.
      bandedGridView.GroupFooterShowMode = barItemShowGroupRowTotals.Down ? GroupFooterShowMode.VisibleAlways : GroupFooterShowMode.Hidden;
    }
    
    private void barItemMultiSelectStatus_ItemClick(object sender, ItemClickEventArgs e)
    {
      bandedGridView.OptionsSelection.MultiSelect = barItemMultiSelectStatus.Down;
    }

    private void barItemResetLayoutPresentationXml_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Asks first because inferring the layout throws away the existing column definitions.
      // Nothing happens unless the answer is Yes.
      if (AppController.MessageBox.ShowQuestion("Remove existing columns and infer new column layout definition from the active datasource?")
        == QualaLinDialogResult.Yes)
      {
        gridLayoutAdapter.InferLayoutFromDataSource();
        // Runs again after inferring because the set of columns has just been replaced.
        DetermineAvailabilityOfLastUpdatedColumns();
      }  
    }

    private void barItemExportToText_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Each export handler passes a file extension and a standard file-dialog filter made of
      // description and pattern pairs to ExportReport.
      ExportReport("csv", "Text File (*.csv)|*.csv|All Files (*.*)|*.*");
    }

    private void barItemExportToExcel_ItemClick(object sender, ItemClickEventArgs e)
    {
      ExportReport("xls", "Excel File (*.xls)|*.xls|All Files (*.*)|*.*");
    }

    private void barItemExportToHtml_ItemClick(object sender, ItemClickEventArgs e)
    {
      ExportReport("html", "Html File (*.html)|*.html|All Files (*.*)|*.*");
    }

    private void barItemExportToXml_ItemClick(object sender, ItemClickEventArgs e)
    {
      ExportReport("xml", "Xml File (*.xml)|*.xml|All Files (*.*)|*.*");
    }

    private void barItemLayoutInfo_ItemClick(object sender, ItemClickEventArgs e)
    {
      gridLayoutAdapter.EditLayoutSettings();
    }

    private void barItemAddRow_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Each toolbar action handler passes the bar item it belongs to and the matching
      // GridActionEnum value to OnGridToolBarButtonClick. This handler passes barItemAddRow and
      // Add.
      OnGridToolBarButtonClick(barItemAddRow, GridActionEnum.Add);
    }

    private void barItemEdit_ItemClick(object sender, ItemClickEventArgs e)
    {
      OnGridToolBarButtonClick(barItemEditRow, GridActionEnum.Edit);
    }

    private void barItemCopy_ItemClick(object sender, ItemClickEventArgs e)
    {
      OnGridToolBarButtonClick(barItemCopy, GridActionEnum.Copy);
    }

    private void barItemRemove_ItemClick(object sender, ItemClickEventArgs e)
    {
      OnGridToolBarButtonClick(barItemRemoveRow, GridActionEnum.Remove);
    }

    private void barItemSaveChanges_ItemClick(object sender, ItemClickEventArgs e)
    {
      OnGridToolBarButtonClick(barItemSaveChanges, GridActionEnum.Save);
    }

    private void barItemRefresh_ItemClick(object sender, ItemClickEventArgs e)
    {
      OnGridToolBarButtonClick(barItemRefresh, GridActionEnum.Refresh);
    }

    private void barItemPrintPreview_ItemClick(object sender, ItemClickEventArgs e)
    {
      PrintPreviewGrid();
    }

    private void barItemPrint_ItemClick(object sender, ItemClickEventArgs e)
    {
      PrintGrid();
    }

    private void barItemClearGrouping_ItemClick(object sender, ItemClickEventArgs e)
    {
      bandedGridView.ClearGrouping();
    }

    private void barItemFieldPicker_ItemClick(object sender, ItemClickEventArgs e)
    {
      bandedGridView.ColumnsCustomization();
      // Runs directly after the column customization window is asked for, so the check sees the
      // columns as they are at that moment.
      DetermineAvailabilityOfLastUpdatedColumns();
    }

    private void barItemBestFitColumn_ItemClick(object sender, ItemClickEventArgs e)
    {
      bandedGridView.BestFitColumns();
    }

    private void barItemFullExpand_ItemClick(object sender, ItemClickEventArgs e)
    {
      bandedGridView.ExpandAllGroups();
    }

    private void barItemFullCollapse_ItemClick(object sender, ItemClickEventArgs e)
    {
      bandedGridView.CollapseAllGroups();
    }

    private void barItemCopySelectedRowsToClipboard_ItemClick(object sender, ItemClickEventArgs e)
    {
      CopySelectedRowsToClipboard();
    }

    private void barItemCopyAllRowsToClipBoard_ItemClick(object sender, ItemClickEventArgs e)
    {
      CopyAllRowsToClipboard();
    }

    private void barItemCopyTotalRows_ItemClick(object sender, ItemClickEventArgs e)
    {
      CopyAllTotalRowsToClipboard();
    }

    private void barItemCopyCell_ItemClick(object sender, ItemClickEventArgs e)
    {
      CopyFocusedCellToClipboard();
    }

    private void barItemSelectAllRows_ItemClick(object sender, ItemClickEventArgs e)
    {
      bandedGridView.SelectAll();
    }
 
    private void barItemCustomFields_ItemClick(object sender, ItemClickEventArgs e)
    {
      gridLayoutAdapter.ShowCustomFieldsForm();       
    }

    #endregion

    #region Public methods for exporting data

    /// <summary>
    /// Exports straight to the given file through the adapter, without the file dialog that the
    /// menu export handlers use.
    /// </summary>
    public void ExportToCsv(string aFileName)
    {
      gridLayoutAdapter.ExportToCsv(aFileName);
    }

    public void ExportToExcel(string aFileName)
    {
      gridLayoutAdapter.ExportToExcel(aFileName);
    }

    public void ExportToHtml(string aFileName)
    {
      gridLayoutAdapter.ExportToHtml(aFileName);
    }

    public void ExportToXml(string aFileName)
    {
      gridLayoutAdapter.ExportToXml(aFileName);
    }

    #endregion

    [Browsable(false)]
    public System.ComponentModel.IContainer Components
    {
      // Exposes the designer's component container, which is null until something assigns it.
      get { return components; }
    }

    #region Methods of QualaLinGrid

    /// <summary>
    /// Initializes the adapter from a provider type and connection string, then finishes the grid's
    /// own setup. The adapter must be initialized first because InitializeQualaLinGrid runs
    /// afterwards.
    /// </summary>
    public void Initialize(IAppHost aAppHost, ProviderType aProviderType, string aConnectionString)
    {
      // The control's BindingContext and the current edit-support Enabled flag are passed in at
      // this point.
      gridLayoutAdapter.Initialize(aAppHost, aProviderType, aConnectionString, this.BindingContext, GridEntityEditSupport.Enabled);

      InitializeQualaLinGrid();
    }

    /// <summary>
    /// Same order as the other overload, but the adapter uses an existing entity session instead of
    /// a provider and connection string.
    /// </summary>
    public void Initialize(IAppHost aAppHost, QualaLin.NonVisual.Data.BusinessObjects.EntitySession aEntitySession)
    {
      gridLayoutAdapter.Initialize(aAppHost, aEntitySession, this.BindingContext, GridEntityEditSupport.Enabled);

      InitializeQualaLinGrid();
    }

    /// <summary>
    /// Rebuilds the main toolbar. _isInitializingToolbar is set while it runs, so ListChanged
    /// events raised during the rebuild do not start it again, and the finally block clears the
    /// flag even if an extension fails to merge.
    /// </summary>
    private void InitializeToolbar()
    {
      _isInitializingToolbar = true;
      try 
      {
        // The action buttons show caption and glyph at runtime, and the standard paint style in
        // the designer.
        barItemAddRow.PaintStyle
          = barItemEditRow.PaintStyle
          = barItemRemoveRow.PaintStyle
          = barItemCopy.PaintStyle
          = barItemSaveChanges.PaintStyle
          = barItemRefresh.PaintStyle = IsRuntimeMode ? BarItemPaintStyle.CaptionGlyph : BarItemPaintStyle.Standard ;
    
        gridBarManager.ForceInitialize();
        toolbarMain.Reset();

        // applying common settings
        QualaLinSupport.ApplyAppearanceSettings(barAndDockingController);

        // integrating BarManagerExtensionCollection
        foreach (BarManagerExtension toolBarExtension in GetMergedBarManagerCollection())
        {
          // Extensions marked BeforeAddButton go before the Add button's first link. All other
          // locations go before the first link of barItemGridInfo.
          BarItemLink parentBarItemLink = toolBarExtension.Location == InsertLocation.BeforeAddButton 
            ? barItemAddRow.Links[0] : barItemGridInfo.Links[0];
          ReassignBarItemLinksToDefaultBarManager(toolBarExtension, parentBarItemLink);
        }
  
        // At runtime this records each item's current enabled state in its Tag without disabling
        // anything. RestoreToolBarState throws for any link whose item has no Tag, so a later
        // enable would fail without this step.
        if (IsRuntimeMode)
          SaveToolBarStateAndDisableBarItems(false);
      }
      finally 
      {
        _isInitializingToolbar = false;
      }
    }

    /// <summary>
    /// Builds a new collection with the grid's own extensions first and the external ones after.
    /// Because InitializeToolbar inserts them in this order, the grid's items come before external
    /// ones at the same anchor.
    /// </summary>
    private BarManagerExtensionCollection GetMergedBarManagerCollection()
    {
      BarManagerExtensionCollection result = new BarManagerExtensionCollection();
      BarManagerExtensionCollection externalBarManagers = DoGetExternalBarManagers();

      result.AddCollection(GridBarManagerExtensionList);
      // External extensions are null when nobody handles GetExternalBarManagers, and in that case
      // only the grid's own list is used.
      if (externalBarManagers!=null)
        result.AddCollection(externalBarManagers);
      return result;
    }


    /// <summary>
    /// Rebuilds the toolbar when an extension list changes, but only once EndInit has run and no
    /// rebuild is already in progress.
    /// </summary>
    private void BarManagerExtension_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
    {
      if ((!_isInitializingToolbar) && (_isISupportInitalizeEndInitCalled))
        InitializeToolbar();
    }
    
    /// <summary>
    /// Inserts a link for every item of the extension's BarManager ahead of the same anchor link,
    /// so the items keep their collection order. Nothing is inserted when the BarManager is null or
    /// has no items.
    /// </summary>
    private void ReassignBarItemLinksToDefaultBarManager(BarManagerExtension aBarManagerExtension, BarItemLink aInsertBeforeBarItemLink)
    {
      if ((aBarManagerExtension.BarManager != null) && (aBarManagerExtension.BarManager.Items.Count > 0))
      {
        int beginGroupCounter = 0;
        foreach (BarItem barItem in aBarManagerExtension.BarManager.Items)
        {
          // adding link to default toolbar
          BarItemLink newBarItemLink = toolbarMain.ItemLinks.Insert(aInsertBeforeBarItemLink, barItem);
          
          // maintaining BarManagerExtension.ButtonSeperator property
          if (aBarManagerExtension.ButtonSeperator!=ButtonSeperatorAction.None)
            newBarItemLink.BeginGroup = (aBarManagerExtension.ButtonSeperator==ButtonSeperatorAction.BeforeThisGroup) 
              ? (beginGroupCounter++)==0 : true; 
        }
      }
    }

    /// <summary>
    /// Raises GetExternalBarManagers with a new args object and returns whatever list the handlers
    /// left in it. Returns null when there is no subscriber.
    /// </summary>
    private BarManagerExtensionCollection DoGetExternalBarManagers()
    {
      if (_getExternalBarManagers!=null)
      {
        GetBarManagerExtensionCollectionEventHandlerArgs param = new GetBarManagerExtensionCollectionEventHandlerArgs();
        _getExternalBarManagers(this, param);
        return param.BarManagerExtensionList;
      }
      return null;
    }

    /// <summary>
    /// Public entry that rebuilds the toolbar directly, without the EndInit check used by the
    /// list-change handler.
    /// </summary>
    public void RefreshToolBar()
    {
      InitializeToolbar();
    }


    #endregion

    #region properties

    bool _isGridToolbarVisible = true;

    private string _toolBarTitle = "";

    /// <summary>
    /// Gives types in this assembly access to the protected base DesignMode value.
    /// </summary>
    internal bool DesignMode
    {
      get
      {
        return base.DesignMode;
      }
    }

    public void ForceRefreshIDEProperties()
    {
      // forcing RefreshProperties attribute value
      TypeDescriptor.Refresh(this);
    }

    #endregion

    #region Events

    [Category("QualaLin")]
    [Description("Fires when QualaLinGrid requires data for the grid. (Fires when DataSupplier is set as Custom.")]
    public event GetDataEventHandler GetData
    {
      // Subscriptions go straight to the adapter's event, so the grid keeps no handler list of its
      // own for GetData.
      add    { gridLayoutAdapter.GetData += value; }
      remove { gridLayoutAdapter.GetData -= value; }
    }

    [Category("QualaLin")]
    [Description("Fires when QualaLinGrid requires data for the grid. (Fires when DataSupplier is set as Custom.")]
    [Browsable(false)]
    public event GetCustomBarManagersCollectionEventHandler GetExternalBarManagers
    {
      // Stored in _getExternalBarManagers, which DoGetExternalBarManagers raises each time the
      // toolbar is rebuilt.
      add    { _getExternalBarManagers += value; }
      remove { _getExternalBarManagers -= value; }
    }

    [Category("QualaLin")]
    [Description("Fires immediately after an inplace editor has been closed.")]
    public event InplaceEditorClosedEventHandler InplaceEditorClosed
    {
      add { _inplaceEditorClosed += value; }
      remove { _inplaceEditorClosed -= value; }
    }

    [Category("QualaLin")]
    [Description("Event is fired after data has been bound to the Gird Control. Use this event to supply custom filtering to the data source.")]
    public event NoEventArgsEventHandler AfterRefreshData
    {
      // Forwarded to the adapter's event in the same way as GetData.
      add { gridLayoutAdapter.AfterRefreshData += value; }
      remove { gridLayoutAdapter.AfterRefreshData -= value; }
    }

    [Category("QualaLin"),
    Description("Specifies a collection of custom BarManagers that supply ToolBar Items for merging with the main grid menu."),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
    TypeConverter(typeof(ExpandableObjectConverter)),
    RefreshProperties(RefreshProperties.All)]
    public BarManagerExtensionCollection GridBarManagerExtensionList
    {
      get { return _barManagerExtensionList; }
      set 
      { 
        // Assigning a new list rebuilds the toolbar at once only in the designer. At runtime the
        // new list is used the next time InitializeToolbar runs.
        _barManagerExtensionList = value;
        if (DesignMode)
          InitializeToolbar();
      }
    }

    #endregion

    #region visible properties hiding

    /// <summary>
    /// Font, BackColor and ForeColor are hidden from the property grid and not serialized. The
    /// constructor sets the colors from application appearance instead.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
    Browsable(false)]
    public override Font Font
    {
      get
      {
        return base.Font;
      }
      set
      {
        // changing base.Font property will cause changing font of the controls it contains (toolbar buttons too)
        base.Font = value;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
    Browsable(false)]
    public override Color BackColor
    {
      get { return base.BackColor; }
      set { base.BackColor = value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
    Browsable(false)]
    public override Color ForeColor
    {
      get { return base.ForeColor; }
      set { base.ForeColor = value; }
    }

    #endregion

    #region QualaLinGrid

    [Browsable(false)]
    public bool IsInitialized
    {
      // Reports the adapter's initialization state, not anything tracked by this control.
      get { return gridLayoutAdapter.IsInitialized; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
    Browsable(false)]
    public bool IsInitializingGridToolbar
    {
      get { return _isInitializingToolbar ; }
    }

    [Browsable(false)]
    public IAppHost AppHost
    {
      get { return gridLayoutAdapter.AppHost; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
    Category("QualaLin"), 
    TypeConverter(typeof(ExpandableObjectConverter))]
    public GridEntityEditSupport GridEntityEditSupport
    {
      get { return _gridEntityEditSupport; }
    }

    [Category("QualaLin"),
    Browsable(false)]
    public GridControl GridControl
    {
      get { return gridControl; }
    }

    [Category("QualaLin"),
    Browsable(false)]
    public AdvBandedGridView BandedGridView
    {
      get { return bandedGridView; }
    }

    [Category("QualaLin"),
    Browsable(false)]
    public DevExpress.XtraGrid.Views.Grid.GridView GridView
    {
      // AdvBandedGridView derives from GridView, so this cast of the same view object always
      // succeeds.
      get { return (DevExpress.XtraGrid.Views.Grid.GridView)bandedGridView; }
    }

    [Category("QualaLin"), 
    Browsable(false)]
    public void RefreshData()
    {
      // Shows a wait cursor while the adapter reloads data and the action state is refreshed. The
      // finally block puts the default cursor back even if the reload throws.
      Cursor = Cursors.WaitCursor;
      try 
      {
        gridLayoutAdapter.RefreshData();
        RefreshGridActionState();
      }
      finally 
      {
        Cursor = Cursors.Default ;
      }

    }

    [Browsable(false)]
    internal bool IsISupportInitalizeEndInitCalled
    {
      get { return _isISupportInitalizeEndInitCalled; }
    }

    private void QualaLinGrid_EnabledChanged(object sender, EventArgs e)
    {
      // Skips the work when the new Enabled value matches the state already stored.
      if (_isQualaLinGridEnabled != this.Enabled)
        SetGridEnabledState(this.Enabled);
    }

    /// <summary>
    /// Always records the requested state. The toolbar, column headers and inner grid control are
    /// only updated outside the designer and after EndInit.
    /// </summary>
    private void SetGridEnabledState(bool aIsEnabled)
    {
      _isQualaLinGridEnabled = aIsEnabled;
      
      if ((!DesignMode) && (_isISupportInitalizeEndInitCalled))
      {
        SetToolbarEnabledState(aIsEnabled);

        // making sure lookup columns are refreshed 
        foreach (BandedGridColumn column in bandedGridView.Columns)
          column.AppearanceHeader.Assign(column.AppearanceHeader);

        gridControl.Enabled = aIsEnabled;
        // Runs last, after the toolbar and grid control have their new enabled state.
        RefreshGridActionState();
      } 
    }

    /// <summary>
    /// Stores each link's Enabled value in its item's Tag as a boxed bool, and disables the item
    /// only when asked to.
    /// </summary>
    private void SaveToolBarStateAndDisableBarItems(bool aIsDisableAfterSaveState)
    {
      foreach (BarItemLink barItemlink in toolbarMain.ItemLinks)
      {
        barItemlink.Item.Tag = barItemlink.Enabled;

        // optional disabling BarItem
        if (aIsDisableAfterSaveState)
          barItemlink.Item.Enabled = false;
      }
    }

    /// <summary>
    /// Sets each item back to the bool kept in its Tag. A link whose item has no Tag stops the
    /// restore with an ApplicationException that names the button's caption.
    /// </summary>
    private void RestoreToolBarState()
    {
      foreach (BarItemLink barItemlink in toolbarMain.ItemLinks)
        if (barItemlink.Item.Tag != null)
          barItemlink.Item.Enabled = (bool)barItemlink.Item.Tag;
        else
          throw new ApplicationException("The toolbar State could not be restored for the '" + barItemlink.Caption + "' button.");
     }

    /// <summary>
    /// Disabling saves the current states before turning everything off, so that enabling can bring
    /// back exactly the states that were saved.
    /// </summary>
    private void SetToolbarEnabledState(bool aIsEnabled)
    {
      if (aIsEnabled)
        RestoreToolBarState();
      else
        SaveToolBarStateAndDisableBarItems(true);
    }

    [Category("QualaLin"),
    Browsable(false)]
    public string GridLayoutXml
    {
      get { return gridLayoutAdapter.AdapteeLayoutXml; }
      set { gridLayoutAdapter.AdapteeLayoutXml = value; }
    }

    [Category("QualaLin"),
    Browsable(false)]
    public void EditLayout()
    {
      gridLayoutAdapter.EditLayout();
    }

    [Browsable(false), Category("QualaLin")]
    public void ShowSearchForm()
    {
      gridLayoutAdapter.ShowSearchForm();
    }

    [Description("Controls whether grouped columns are automatically expanded after loading data."),
    DefaultValue(false)]
    [Category("QualaLin")]
    public bool IsAutoExpandAllGroups
    {
      get { return gridLayoutAdapter.IsAutoExpandAllGroups;}
      set { gridLayoutAdapter.IsAutoExpandAllGroups = value;}
    }

    [Description("Controls the way the FocusedChangeRow event is fired."),
    Category("QualaLin"),
    DefaultValue(FocusedRowChangedRaiseEventAction.RaiseAlways)]      
    public FocusedRowChangedRaiseEventAction FocusedRowChangedRaiseEventAction
    {
      get { return gridLayoutAdapter.FocusedRowChangedRaiseEventAction; }
      set { gridLayoutAdapter.FocusedRowChangedRaiseEventAction = value; }
    }

    [Description("Controls the delay in milliseconds used to fire the FocusedChangeRow event. Only applicable when the FocusedRowChangedRaiseEvent is set to RaiseAfterElapsedTime."),
    DefaultValue(100),
    Category("QualaLin")]      
    public int FocusedRowChangedElapsedTimeMilliseconds
    {
      get { return gridLayoutAdapter.FocusedRowChangedElapsedTimeMilliseconds; }
      set { gridLayoutAdapter.FocusedRowChangedElapsedTimeMilliseconds = value; }
    }


    [DefaultValue(null)]
    [Browsable(false)]
    public object DataSource
    {
      get { return gridLayoutAdapter.AdapteeDataSource; }
      set { gridLayoutAdapter.AdapteeDataSource = value;
      }
    }

    #endregion

    #region BindColumnEditor

    /// <summary>
    /// The first repository passed is kept. Later calls with the same instance go through, and a
    /// call with a different instance throws. For example, binding with repository A and then with
    /// B fails on B.
    /// </summary>
    private void AssignExternalRepository(PersistentRepository aRepository)
    {
      if (_externalRepository==null)
        // first call to BindColumnEditor, storing reference to the PersistentRepository
        _externalRepository = aRepository;
      else
        // sanity, dealing with multiple calls, every PersistentRepository should be passed as aRepository
        if (_externalRepository != aRepository)
          throw new ApplicationException("Cannot bind column to editor from different repository.");
    }

    /// <summary>
    /// Does nothing when ValidateColumnExists rejects the field name. Otherwise it finds the column
    /// by field name and calls the column overload.
    /// </summary>
    public void BindColumnEditor(PersistentRepository aRepository, string aFieldName, RepositoryItemQualaLinLookUpEdit aLookupEdit, DataTable aLookUpDataTable)
    {
      if (ValidateColumnExists(aFieldName))
        BindColumnEditor(aRepository, bandedGridView.Columns[aFieldName], aLookupEdit, aLookUpDataTable);
    }

    public void BindColumnEditor(PersistentRepository aRepository, BandedGridColumn aGridColumn, RepositoryItemQualaLinLookUpEdit aLookupEdit, DataTable aLookUpDataTable)
    {
      // A null column returns before the repository is recorded or the editor is changed.
      if (aGridColumn == null)
        return;
      AssignExternalRepository(aRepository);

      aLookupEdit.BorderStyle = BorderStyles.NoBorder;
      
      // assigning data source
      aLookupEdit.DataSource = aLookUpDataTable;

      // making sure the BandedGridColumn control created is used for editing
      aGridColumn.ColumnEdit = aLookupEdit;
    }

    /// <summary>
    /// The repository is recorded and the editor's border removed before the column check, so both
    /// happen even when no column with that field name exists.
    /// </summary>
    public void BindColumnEditor(PersistentRepository aRepository, string aFieldName, RepositoryItem aRepositoryItem)
    {
      AssignExternalRepository(aRepository);
      aRepositoryItem.BorderStyle = BorderStyles.NoBorder;
      if (ValidateColumnExists(aFieldName))
        bandedGridView.Columns[aFieldName].ColumnEdit = aRepositoryItem;
    }


    #endregion

    #region AddColumn

    /// <summary>
    /// Looks the column up by its Name, not by FieldName. An existing column is returned unchanged,
    /// so calling again with the same name but a different caption keeps the first caption.
    /// </summary>
    public BandedGridColumn AddColumn(string aDatabaseFieldName, string aColumnName, string aColumnCaption)
    {
      BandedGridColumn result = bandedGridView.Columns.ColumnByName(aColumnName);
      if (result == null)
      {
        result = new BandedGridColumn();
        result.Caption = aColumnCaption;
        result.Name = aColumnName;
        result.FieldName = aDatabaseFieldName;
        AddGridColumnToControl(result);
      }        
      
      return result;
    }

    #endregion


    /// <summary>
    /// Delegates to the adapter, which searches for a row whose field equals the given value.
    /// </summary>
    public int GetRowHandleByColumnValue(string aColumnFieldName, object aFieldValue)
    {
      return gridLayoutAdapter.GetRowHandleByColumnValue(aColumnFieldName, aFieldValue);
    }

    [Browsable(false)]
    public int FocusedRowHandle
    {
      // Reads and writes the focused row through the adapter's ColumnView rather than through
      // bandedGridView directly.
      get { return gridLayoutAdapter.ColumnView.FocusedRowHandle; }
      set { gridLayoutAdapter.ColumnView.FocusedRowHandle = value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public int[] SelectedRowHandles
    {
      // Passed through to the adapter, and hidden from both the designer and serialization.
      get { return gridLayoutAdapter.SelectedRowHandles; }
      set { gridLayoutAdapter.SelectedRowHandles = value; }
    }
    
    [Browsable(false)]
    public System.Data.DataRow[] SelectedDataRows
    {
      get { return gridLayoutAdapter.SelectedDataRows; }
    }
    
    [Browsable(false)]
    public System.Data.DataRow FocusedDataRow
    {
      get { return gridLayoutAdapter.FocusedDataRow; }
    }
    
    [Browsable(false)]
    public bool HasFocusedRow
    {
      get { return gridLayoutAdapter.HasFocusedRow; }
    }

    public void MakeFocusedRowVisible()
    {
      gridLayoutAdapter.MakeFocusedRowVisible();
    }

    /// <summary>
    /// The adapter finds the row by field value and scrolls it into view.
    /// </summary>
    public void MakeRowVisible(string aColumnFieldName, object aFieldValue)
    {
      gridLayoutAdapter.MakeRowVisible(aColumnFieldName, aFieldValue);
    }

    #endregion
  }
  #endregion
}
