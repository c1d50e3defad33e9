/*
 * Shows stored metric test results in a master grid and their metrics in a detail grid, and lets
 * the user compare two results or open a metric in its external editor. Both grids read from the
 * plugin host's metric test session. Moving focus in the master grid refreshes the detail grid,
 * which shows the current result's Metrics or a blank set. A result to focus may arrive in
 * Parameters and is re-read on both Shown and Refreshing. Compare stores the selection in
 * _selectedEntities, checks it, then passes a comparison to another plugin.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using QualaLin.Visual.Controls;
using QualaLin.NonVisual.Support;
using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Data.Utils;
using QualaLin.Visual.Core;
using DevExpress.XtraBars;
using System.Collections.Generic;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
  public partial class PucTestResults : PluggableUserControlBase
  {
    /// <summary>
    /// Identifies the plugin that CompareResults opens, passing the comparison as the only element
    /// of its parameter array.
    /// </summary>
    private const string COMPARISON_VIEWER_PLUGIN_GUID = "3825352c-d852-4914-b5cb-5421b605809a";

    #region Designer Code

    private IContainer components = null;

    private QualaLinGrid qualaLinGrid;
    private QualaLinGrid qualaLinGridDetail;
    private BarManager barManager;
    private BarButtonItem barItemCompare;
    private QualaLinSplitContainer splitter;

    public PucTestResults()
    {
      InitializeComponent();
    }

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
      System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(PucTestResults));
      this.qualaLinGrid = new QualaLinGrid();
      this.barManager = new BarManager(this.components);
      this.barItemCompare = new BarButtonItem();
      this.qualaLinGridDetail = new QualaLinGrid();
      this.splitter = new QualaLinSplitContainer();
      ((ISupportInitialize)(this.qualaLinGrid)).BeginInit();
      ((ISupportInitialize)(this.barManager)).BeginInit();
      ((ISupportInitialize)(this.qualaLinGridDetail)).BeginInit();
      this.splitter.Panel1.SuspendLayout();
      this.splitter.Panel2.SuspendLayout();
      this.splitter.SuspendLayout();
      this.SuspendLayout();
      // 
      // qualaLinGrid
      // 
      this.qualaLinGrid.Dock = DockStyle.Fill;
      this.qualaLinGrid.GridActions.Add.Click += new EventHandler(this.qualaLinGrid_GridActions_Add_Click);
      this.qualaLinGrid.GridActions.Refresh.Enabled = true;
      this.qualaLinGrid.GridActions.Refresh.IsButtonVisible = true;
      this.qualaLinGrid.GridActions.Remove.Enabled = true;
      this.qualaLinGrid.GridActions.Remove.IsButtonVisible = true;
      barManagerExtension1.BarManager = this.barManager;
      this.qualaLinGrid.GridBarManagerExtensionList.Add(barManagerExtension1);
      this.qualaLinGrid.GridEntityEditSupport.EditEntityPluginGuid = "";
      this.qualaLinGrid.GridEntityEditSupport.Enabled = true;
      this.qualaLinGrid.GridEntityEditSupport.IsAutoSaveEntityChanges = false;
      this.qualaLinGrid.GridEntityEditSupport.RemoveMultipleEntityMessage = "Remove selected test results?";
      this.qualaLinGrid.GridEntityEditSupport.RemoveSingleEntityMessage = "Remove this test result?";
      this.qualaLinGrid.GridLayout.BindingName = "System.MetricTestResults";
      this.qualaLinGrid.IsAllowInPlaceEditing = true;
      this.qualaLinGrid.Location = new System.Drawing.Point(0, 0);
      this.qualaLinGrid.Name = "qualaLinGrid";
      this.qualaLinGrid.Size = new System.Drawing.Size(598, 198);
      this.qualaLinGrid.TabIndex = 0;
      this.qualaLinGrid.FocusedRowChanged += new FocusedRowChangedEventHandler(this.qualaLinGrid_FocusedRowChanged);
      this.qualaLinGrid.GetData += new GetDataEventHandler(this.qualaLinGrid_GetData);
      // 
      // barManager
      // 
      this.barManager.DockingEnabled = false;
      this.barManager.Form = this;
      this.barManager.Items.AddRange(new BarItem[] {
            this.barItemCompare});
      this.barManager.MaxItemId = 5;
      // 
      // barItemCompare
      // 
      this.barItemCompare.Caption = "Compare ";
      this.barItemCompare.Glyph = ((Image)(resources.GetObject("barItemCompare.Glyph")));
      this.barItemCompare.Id = 4;
      this.barItemCompare.Name = "barItemCompare";
      this.barItemCompare.PaintStyle = BarItemPaintStyle.CaptionGlyph;
      this.barItemCompare.ItemClick += new ItemClickEventHandler(this.barItemCompare_ItemClick);
      // 
      // qualaLinGridDetail
      // 
      this.qualaLinGridDetail.Dock = DockStyle.Fill;
      this.qualaLinGridDetail.GridActions.Edit.Enabled = true;
      this.qualaLinGridDetail.GridActions.Edit.Click += new EventHandler(this.qualaLinGridDetail_GridActions_Edit_Click);
      this.qualaLinGridDetail.GridActions.Refresh.Enabled = true;
      this.qualaLinGridDetail.GridActions.Refresh.IsButtonVisible = true;
      this.qualaLinGridDetail.GridActions.Remove.RequiredSecurityAttribute = SecurityAttributeEnum.None;
      this.qualaLinGridDetail.GridEntityEditSupport.EditEntityPluginGuid = "";
      this.qualaLinGridDetail.GridEntityEditSupport.Enabled = true;
      this.qualaLinGridDetail.GridEntityEditSupport.IsUseEditEntityPlugin = false;
      this.qualaLinGridDetail.GridEntityEditSupport.RemoveMultipleEntityMessage = "Remove selected Comparisons?";
      this.qualaLinGridDetail.GridEntityEditSupport.RemoveSingleEntityMessage = "Remove this Comparison?";
      this.qualaLinGridDetail.GridLayout.BindingName = "System.MetricTestResults.Metrics";
      this.qualaLinGridDetail.GridLayout.IsLoadDataOnInitialize = false;
      this.qualaLinGridDetail.GridTitle = "Metrics";
      this.qualaLinGridDetail.Location = new System.Drawing.Point(0, 0);
      this.qualaLinGridDetail.Name = "qualaLinGridDetail";
      this.qualaLinGridDetail.Size = new System.Drawing.Size(598, 196);
      this.qualaLinGridDetail.TabIndex = 0;
      this.qualaLinGridDetail.GetData += new GetDataEventHandler(this.qualaLinGridDetail_GetData);
      // 
      // splitter
      // 
      this.splitter.Dock = DockStyle.Fill;
      this.splitter.Location = new System.Drawing.Point(0, 0);
      this.splitter.Name = "splitter";
      this.splitter.Orientation = Orientation.Horizontal;
      // 
      // splitter.Panel1
      // 
      this.splitter.Panel1.Controls.Add(this.qualaLinGrid);
      // 
      // splitter.Panel2
      // 
      this.splitter.Panel2.Controls.Add(this.qualaLinGridDetail);
      this.splitter.Size = new System.Drawing.Size(598, 397);
      this.splitter.SplitterDistance = 198;
      this.splitter.SplitterStyle = QualaLinSplitterStyle.Solid;
      this.splitter.SplitterWidth = 3;
      this.splitter.TabIndex = 1;
      // 
      // PucTestResults
      // 
      this.Controls.Add(this.splitter);
      this.Name = "PucTestResults";
      this.Size = new System.Drawing.Size(598, 397);
      this.Shown += new NoEventArgsEventHandler(this.PucTestResults_Shown);
      this.Refreshing += new NoEventArgsEventHandler(this.PucTestResults_Refreshing);
      ((ISupportInitialize)(this.qualaLinGrid)).EndInit();
      ((ISupportInitialize)(this.barManager)).EndInit();
      ((ISupportInitialize)(this.qualaLinGridDetail)).EndInit();
      this.splitter.Panel1.ResumeLayout(false);
      this.splitter.Panel2.ResumeLayout(false);
      this.splitter.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    #region Helper Methods

    /// <summary>
    /// Only the first element of Parameters is read, as a MetricResultAggregation; resetting to
    /// null first means a call without parameters focuses nothing.
    /// </summary>
    private void InitializeParameters()
    {
      _resultToSelect = null;
      
      object [] parameters = (object [])this.Parameters;
      if (parameters != null)
        _resultToSelect = (MetricResultAggregation) parameters[0];
    }

    private void SelectPassedInResult()
    {
      // if the pass-in result is not null
      if (_resultToSelect != null)
      {
        // select it
        qualaLinGrid.GridView.FocusedRowHandle = qualaLinGrid.GetRowHandleByColumnValue("Id", _resultToSelect.Id);
        // Focusing the row does not by itself add it to the selection, so it is also selected
        // explicitly.
        qualaLinGrid.GridView.SelectRow(qualaLinGrid.GridView.FocusedRowHandle);

        // ensure focus row is in the display
        qualaLinGrid.MakeFocusedRowVisible();

        // Moves input focus to the grid so the selected row becomes the keyboard target.
        qualaLinGrid.Select();
      }
    }

    #endregion

    private void PucTestResults_Refreshing(object aSender)
    {
      InitializeParameters();    // this is necessary because the user may select a second object, before display prior object
      qualaLinGrid.RefreshData();
      // Selection happens after RefreshData so that the row lookup by Id searches the freshly
      // loaded rows.
      SelectPassedInResult();
    }

    private void PucTestResults_Shown(object aSender)
    {
      InitializeParameters();
      
      qualaLinGrid.Initialize(AppHost, PluginHost.DatabaseSession);
      // The detail grid is set not to load on initialize, so it fills only when a focus change in
      // the master grid calls RefreshDetailGrid.
      qualaLinGridDetail.Initialize(AppHost, PluginHost.DatabaseSession);

      SelectPassedInResult();
    }

    private void qualaLinGrid_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
      RefreshDetailGrid();
    }

    private void qualaLinGrid_GridActions_Add_Click(object sender, EventArgs e)
    {
      AddMetricTest();
    }

    private void ClearAllButFocusedRow()
    {
      int focusedRowHandle = qualaLinGrid.FocusedRowHandle;
      int[] selectedRows = qualaLinGrid.SelectedRowHandles;
      if (selectedRows == null) return;

      qualaLinGrid.BeginUpdate();
      try
      {
        foreach (int row in selectedRows)
          if (row != focusedRowHandle)
            qualaLinGrid.BandedGridView.UnselectRow(row);
      }
      finally
      {
        qualaLinGrid.EndUpdate();
      }
    }

    private void AddMetricTest()
    {
      // Opens the system tests screen (piSystemIntegrity), whose run adds new results.
      AppHost.OpenPluginItem(new Guid("25c71d49-03b2-48f2-876f-039c3c224974"), null);
    }

    private MetricResultAggregation CurrentMetricResultAggregation
    {
      get { return (MetricResultAggregation)qualaLinGrid.GridEntityEditSupport.CurrentEntity; }
    }

    private void RefreshDetailGrid()
    {
      qualaLinGridDetail.RefreshData();
    }

    /// <summary>
    /// The stored test results are read through the metric test session, where the tests save
    /// them.
    /// </summary>
    private void qualaLinGrid_GetData(object aSender, GetDataEventHandlerArgs aEventArgs)
    {
      aEventArgs.EntitySet = new MetricResultAggregationManager(PluginHost.MetricTestSession).GetAll();
    }

    private void qualaLinGridDetail_GetData(object aSender, GetDataEventHandlerArgs aEventArgs)
    {
      // With no current master entity a blank set is bound, which empties the detail grid instead
      // of leaving the previous result's metrics.
      if (qualaLinGrid.GridEntityEditSupport.HasCurrentEntity)
        aEventArgs.EntitySet = ((MetricResultAggregation)qualaLinGrid.GridEntityEditSupport.CurrentEntity).Metrics;
      else
        aEventArgs.EntitySet = new MetricResultManager(PluginHost.MetricTestSession).BlankEntitySet;
    }

    private void qualaLinGridDetail_GridActions_Edit_Click(object sender, EventArgs e)
    {
      if (qualaLinGridDetail.GridEntityEditSupport.HasCurrentEntity)
        ShowEditorForMetric((MetricResult)qualaLinGridDetail.GridEntityEditSupport.CurrentEntity);
    }

    private void barItemCompare_ItemClick(object sender, ItemClickEventArgs e)
    {
      // GetSelectedEntities first commits any in-place edit, and the resulting array is kept in a
      // field that both IsConfirmComparison and CompareResults read.
      _selectedEntities = GetSelectedEntities();
      if (IsConfirmComparison())
        CompareResults();
    }

    private Entity[] GetSelectedEntities()
    {
      qualaLinGrid.CloseEditorAndCommitRowChanges();
      return qualaLinGrid.GridEntityEditSupport.SelectedEntities;
    }

    private bool IsConfirmComparison()
    {
      string errorMessage = null;
      // Both failure cases share one message: for example, three selected rows, or two rows whose
      // MetricTestTypeCode or TargetObjectId differ, show the warning and return false.
      if (_selectedEntities.Length != 2)
      {
        errorMessage = "Exactly 2 results of the same type and target must be selected.";
      }
      else
      {
        MetricResultAggregation mra1 = (MetricResultAggregation) _selectedEntities[0];
        MetricResultAggregation mra2 = (MetricResultAggregation) _selectedEntities[1];
        if (! (mra1.MetricTestTypeCode.Equals(mra2.MetricTestTypeCode) && mra1.TargetObjectId.Equals(mra2.TargetObjectId)))
          errorMessage = "Exactly 2 results of the same type and target must be selected.";
      }

      if (errorMessage != null)
      {
        AppController.MessageBox.ShowWarning(errorMessage);
        return false;
      }
      else
      {
        return true;
      }
    }

    private void CompareResults()
    {
      MetricResultAggregationComparisonManager comparer =
        new MetricResultAggregationComparisonManager(PluginHost.MetricTestSession);

      MetricResultAggregation mra1 = (MetricResultAggregation)_selectedEntities[0];
      MetricResultAggregation mra2 = (MetricResultAggregation)_selectedEntities[1];

      // The second restored test is used only as the argument when the first has to build a
      // comparison below.
      MetricTestBase mt1 = MetricTestBase.RestoreFromMetricTestResult(mra1);
      MetricTestBase mt2 = MetricTestBase.RestoreFromMetricTestResult(mra2);

      // A comparison already stored for this pair of Ids is reused; only when none exists is a new
      // one computed from the restored tests.
      MetricResultAggregationComparison mac = comparer.GetForMetricResultAggregations(mra1.Id, mra2.Id);
      if (mac == null)
        mac = mt1.GetComparison(mt2);

      AppHost.OpenPluginItem(new Guid(COMPARISON_VIEWER_PLUGIN_GUID), new object[] { mac });
    }

    private void ShowEditorForMetric(MetricResult aResultMetric)
    {
      MetricTestFactory.CreateObject(((MetricResultAggregation)aResultMetric.ParentEntity).MetricTestType);
      // The metric object is created from the assembly and class names stored on the result, then
      // shown with the result's stored MetricValue.
      MetricBase mb = MetricFactory.CreateObject(aResultMetric.AssemblyPartialFileName, aResultMetric.FullyQualifiedClassName);

      mb.ShowInExternalEditor(aResultMetric.MetricValue);
    }

    private MetricResultAggregation _resultToSelect = null;
    private Entity[] _selectedEntities;
  }
}
