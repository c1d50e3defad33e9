/*
 * Lists every bootstrapper reported by the bootstrap service in a grid, and lets the user run the
 * focused one from a Register toolbar button. When the control is showing, the grid is initialized
 * with the host and database session, and it is filled once the control is shown. The GetData
 * handler stores the fetched list in _bootstrappers, and SelectedBootstrapper later indexes that
 * list by data-source row, so registration relies on the grid having loaded data first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Data.Utils;
using QualaLin.NonVisual.Support;

using QualaLin.Visual.Controls;
using DevExpress.XtraBars;
using System.Collections.Generic;
using QualaLin.BusinessObjects.General;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
  public class PucBootstrapperServices : PluggableUserControlBase
  {
    public PucBootstrapperServices()
    {
      InitializeComponent();
    }

    #region Event Helpers

    private void PucBootstrapperServices_Showing(object aSender)
    {
      qualaLinGrid.Initialize(AppHost, PluginHost.DatabaseSession);
    }

    private void PucBootstrapperServices_Shown(object aSender)
    {
      qualaLinGrid.RefreshData();
    }

    private void qualaLinGrid_GetData(object aSender, GetDataEventHandlerArgs aEventArgs)
    {
      // The list is kept so that a grid row can be mapped back to the exact object that was bound,
      // and it is replaced on every fetch.
      aEventArgs.Object = _bootstrappers = GetBootstrappers();
    }

    private void barItemRegister_ItemClick(object sender, ItemClickEventArgs e)
    {
      // With no focused row, SelectedBootstrapper is null and the click does nothing.
      if (SelectedBootstrapper != null)
        RegisterTypesForSelectedBootstrapper();
    }

    #endregion

    #region Helper Methods

    void RegisterTypesForSelectedBootstrapper()
    {
      SelectedBootstrapper.Execute();
      AppController.MessageBox.ShowInformation("Registration complete.");
    }

    List<IBootstrapper> GetBootstrappers()
    {
      return AppController.BootstrapService.GetAllBootstrappers();
    }
    #endregion

    #region Datagrid Event Helpers

    IBootstrapper SelectedBootstrapper
    {
      get
      {
        if (qualaLinGrid.HasFocusedRow)
        {
          // A row handle is a position in the view, so it is converted to the data-source index;
          // sorting or grouping the grid then does not change which bootstrapper is returned.
          int rowIndex = qualaLinGrid.BandedGridView.GetDataSourceRowIndex(qualaLinGrid.FocusedRowHandle);
          return _bootstrappers[rowIndex];
        }
        
        return null;
      }
    }

    #endregion

    #region Designer Code

    private IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new Container();
      BarManagerExtension barManagerExtension1 = new BarManagerExtension();
      System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(PucBootstrapperServices));
      this.qualaLinSplitContainer = new QualaLinSplitContainer();
      this.qualaLinGrid = new QualaLinGrid();
      this.barManager = new BarManager(this.components);
      this.barDockControlTop = new BarDockControl();
      this.barDockControlBottom = new BarDockControl();
      this.barDockControlLeft = new BarDockControl();
      this.barDockControlRight = new BarDockControl();
      this.barItemRegister = new BarButtonItem();
      this.qualaLinSplitContainer.Panel1.SuspendLayout();
      this.qualaLinSplitContainer.SuspendLayout();
      ((ISupportInitialize)(this.qualaLinGrid)).BeginInit();
      ((ISupportInitialize)(this.barManager)).BeginInit();
      this.SuspendLayout();
      // 
      // qualaLinSplitContainer
      // 
      this.qualaLinSplitContainer.Dock = DockStyle.Fill;
      this.qualaLinSplitContainer.Location = new System.Drawing.Point(0, 0);
      this.qualaLinSplitContainer.Name = "qualaLinSplitContainer";
      this.qualaLinSplitContainer.Orientation = Orientation.Horizontal;
      // 
      // qualaLinSplitContainer.Panel1
      // 
      this.qualaLinSplitContainer.Panel1.Controls.Add(this.qualaLinGrid);
      this.qualaLinSplitContainer.Panel2Collapsed = true;
      this.qualaLinSplitContainer.Size = new System.Drawing.Size(501, 349);
      this.qualaLinSplitContainer.SplitterDistance = 189;
      this.qualaLinSplitContainer.SplitterStyle = QualaLinSplitterStyle.Solid;
      this.qualaLinSplitContainer.SplitterWidth = 3;
      this.qualaLinSplitContainer.TabIndex = 0;
      // 
      // qualaLinGrid
      // 
      this.qualaLinGrid.Dock = DockStyle.Fill;
      this.qualaLinGrid.FocusedRowChangedElapsedTimeMilliseconds = 200;
      this.qualaLinGrid.GridActions.Refresh.Enabled = true;
      this.qualaLinGrid.GridActions.Refresh.IsButtonVisible = true;
      barManagerExtension1.BarManager = this.barManager;
      this.qualaLinGrid.GridBarManagerExtensionList.Add(barManagerExtension1);
      this.qualaLinGrid.GridEntityEditSupport.EditEntityPluginGuid = "";
      this.qualaLinGrid.GridLayout.BindingName = "System.BootstrapperServices";
      this.qualaLinGrid.GridLayout.IsLoadDataOnInitialize = false;
      this.qualaLinGrid.Location = new System.Drawing.Point(0, 0);
      this.qualaLinGrid.Name = "qualaLinGrid";
      this.qualaLinGrid.Size = new System.Drawing.Size(501, 349);
      this.qualaLinGrid.TabIndex = 0;
      this.qualaLinGrid.GetData += new GetDataEventHandler(this.qualaLinGrid_GetData);
      // 
      // barManager
      // 
      this.barManager.DockControls.Add(this.barDockControlTop);
      this.barManager.DockControls.Add(this.barDockControlBottom);
      this.barManager.DockControls.Add(this.barDockControlLeft);
      this.barManager.DockControls.Add(this.barDockControlRight);
      this.barManager.Form = this;
      this.barManager.Items.AddRange(new BarItem[] {
            this.barItemRegister});
      this.barManager.MaxItemId = 1;
      // 
      // barItemRegister
      // 
      this.barItemRegister.Caption = "Register ";
      this.barItemRegister.Glyph = ((Image)(resources.GetObject("barItemRegister.Glyph")));
      this.barItemRegister.Id = 0;
      this.barItemRegister.Name = "barItemRegister";
      this.barItemRegister.PaintStyle = BarItemPaintStyle.CaptionGlyph;
      this.barItemRegister.ItemClick += new ItemClickEventHandler(this.barItemRegister_ItemClick);
      // 
      // PucBootstrapperServices
      // 
      this.Controls.Add(this.qualaLinSplitContainer);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "PucBootstrapperServices";
      this.Size = new System.Drawing.Size(501, 349);
      this.Shown += new NoEventArgsEventHandler(this.PucBootstrapperServices_Shown);
      this.Showing += new NoEventArgsEventHandler(this.PucBootstrapperServices_Showing);
      this.qualaLinSplitContainer.Panel1.ResumeLayout(false);
      this.qualaLinSplitContainer.ResumeLayout(false);
      ((ISupportInitialize)(this.qualaLinGrid)).EndInit();
      ((ISupportInitialize)(this.barManager)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    /// <summary>
    /// Holds the list last bound to the grid; it is null until the first GetData call.
    /// </summary>
    private List<IBootstrapper> _bootstrappers;
    private QualaLinSplitContainer qualaLinSplitContainer;
    private QualaLinGrid qualaLinGrid;
    private BarManager barManager;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private BarButtonItem barItemRegister;
  }
}
