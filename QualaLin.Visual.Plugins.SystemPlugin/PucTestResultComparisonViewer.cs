/*
 * Shows the comparisons between saved metric test results in two grids. On Showing and on
 * Refreshing, Initialize reads the root comparison from Parameters and then initializes both grids
 * with the host and database session. The upper grid loads the root and its children by Id. Each
 * change of the focused upper row reloads the lower grid, which shows that row's metric
 * comparisons, or a blank set when no row is current. The lower grid's Edit action finds the
 * metric result behind the focused value cell and opens its value in the metric's own external
 * editor.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Data.Utils;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Controls;
using QualaLin.Visual.Core;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
	/// <summary>
	/// Upper grid shows the comparison tree under one root comparison; lower grid shows the metric
	/// comparisons of the focused row.
	/// </summary>
	public class PucTestResultComparisonViewer : PluggableUserControlBase
	{
		private QualaLinGrid qualaLinGridMetrics;
		private QualaLinGrid qualaLinGrid;
		private System.Windows.Forms.Panel panel2;
		private QualaLinSplitContainer splitter;
		/// <summary>
		/// Assigned by Initialize and read by the upper grid's GetData, which uses its Id to fetch
		/// the tree.
		/// </summary>
		private MetricResultAggregationComparison _rootMetricResultAggregationComparison;
		private MetricResultManager _metricResultManager; // Lazy instantiation.
		private MetricResultAggregationManager _metricResultAggregationManager; // Lazy instantiation.
		private System.ComponentModel.IContainer components = null;

		#region Constructors
		public PucTestResultComparisonViewer()
		{
			InitializeComponent();
		}
		#endregion
		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.qualaLinGridMetrics = new QualaLin.Visual.Controls.QualaLinGrid();
			this.qualaLinGrid = new QualaLin.Visual.Controls.QualaLinGrid();
			this.panel2 = new System.Windows.Forms.Panel();
			this.splitter = new QualaLin.Visual.Controls.QualaLinSplitContainer();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinGridMetrics)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinGrid)).BeginInit();
			this.splitter.Panel1.SuspendLayout();
			this.splitter.Panel2.SuspendLayout();
			this.splitter.SuspendLayout();
			this.SuspendLayout();
			//
			// qualaLinGridMetrics
			//
			this.qualaLinGridMetrics.Dock = System.Windows.Forms.DockStyle.Fill;
			//
			//
			//
			this.qualaLinGridMetrics.GridActions.Edit.Enabled = true;
			this.qualaLinGridMetrics.GridActions.Edit.Click += new System.EventHandler(this.qualaLinGridMetrics_GridActions_Edit_Click);
			//
			//
			//
			this.qualaLinGridMetrics.GridActions.Refresh.Enabled = true;
			this.qualaLinGridMetrics.GridActions.Refresh.IsButtonVisible = true;
			//
			//
			//
			this.qualaLinGridMetrics.GridEntityEditSupport.DataModifySettings.IsPersistAfterModify = false;
			this.qualaLinGridMetrics.GridEntityEditSupport.EditEntityPluginGuid = "";
			this.qualaLinGridMetrics.GridEntityEditSupport.Enabled = true;
			this.qualaLinGridMetrics.GridEntityEditSupport.IsAutoSaveEntityChanges = false;
			this.qualaLinGridMetrics.GridEntityEditSupport.IsAutoValidateEntity = false;
			this.qualaLinGridMetrics.GridEntityEditSupport.IsUseEditEntityPlugin = false;
			//
			//
			//
			this.qualaLinGridMetrics.GridLayout.BindingName = "System.MetricTestResult.MetricComparisons";
			this.qualaLinGridMetrics.GridLayout.IsLoadDataOnInitialize = false;
			this.qualaLinGridMetrics.GridTitle = "Metrics Comparisons";
			this.qualaLinGridMetrics.Location = new System.Drawing.Point(0, 0);
			this.qualaLinGridMetrics.Name = "qualaLinGridMetrics";
			this.qualaLinGridMetrics.Size = new System.Drawing.Size(590, 313);
			this.qualaLinGridMetrics.TabIndex = 1;
			this.qualaLinGridMetrics.GetData += new QualaLin.Visual.Controls.GetDataEventHandler(this.qualaLinGridMetrics_GetData);
			//
			// qualaLinGrid
			//
			this.qualaLinGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			//
			//
			//
			this.qualaLinGrid.GridActions.Refresh.Enabled = true;
			this.qualaLinGrid.GridActions.Refresh.IsButtonVisible = true;
			//
			//
			//
			this.qualaLinGrid.GridEntityEditSupport.DataModifySettings.IsPersistAfterModify = false;
			this.qualaLinGrid.GridEntityEditSupport.EditEntityPluginGuid = "";
			this.qualaLinGrid.GridEntityEditSupport.Enabled = true;
			this.qualaLinGrid.GridEntityEditSupport.IsAutoSaveEntityChanges = false;
			this.qualaLinGrid.GridEntityEditSupport.IsAutoValidateEntity = false;
			this.qualaLinGrid.GridEntityEditSupport.IsUseEditEntityPlugin = false;
			this.qualaLinGrid.GridEntityEditSupport.RemoveMultipleEntityMessage = "Remove selected test results?";
			this.qualaLinGrid.GridEntityEditSupport.RemoveSingleEntityMessage = "Remove this test result?";
			//
			//
			//
			this.qualaLinGrid.GridLayout.BindingName = "System.MetricTestResult.Comparisons";
			this.qualaLinGrid.Location = new System.Drawing.Point(0, 0);
			this.qualaLinGrid.Name = "qualaLinGrid";
			this.qualaLinGrid.Size = new System.Drawing.Size(590, 148);
			this.qualaLinGrid.TabIndex = 2;
			this.qualaLinGrid.GetData += new QualaLin.Visual.Controls.GetDataEventHandler(this.qualaLinGrid_GetData);
			this.qualaLinGrid.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.qualaLinGrid_FocusedRowChanged);
			//
			// panel2
			//
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 66);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(522, 1);
			this.panel2.TabIndex = 18;
			//
			// splitter
			//
			this.splitter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitter.Location = new System.Drawing.Point(0, 0);
			this.splitter.Name = "splitter";
			this.splitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
			//
			// splitter.Panel1
			//
			this.splitter.Panel1.Controls.Add(this.qualaLinGrid);
			//
			// splitter.Panel2
			//
			this.splitter.Panel2.Controls.Add(this.qualaLinGridMetrics);
			this.splitter.Size = new System.Drawing.Size(590, 464);
			this.splitter.SplitterDistance = 148;
			this.splitter.SplitterStyle = QualaLin.Visual.Controls.QualaLinSplitterStyle.Solid;
			this.splitter.SplitterWidth = 3;
			this.splitter.TabIndex = 3;
			//
			// PucTestResultComparisonViewer
			//
			this.Controls.Add(this.splitter);
			this.Name = "PucTestResultComparisonViewer";
			this.Size = new System.Drawing.Size(590, 464);
			this.StartFocusControl = this.qualaLinGrid;
			this.Refreshing += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucTestResultComparisonViewer_Refreshing);
			this.Showing += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucTestResultComparisonViewer_Showing);
			((System.ComponentModel.ISupportInitialize)(this.qualaLinGridMetrics)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinGrid)).EndInit();
			this.splitter.Panel1.ResumeLayout(false);
			this.splitter.Panel2.ResumeLayout(false);
			this.splitter.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Runs on both Showing and Refreshing. Parameters must be an object array whose first item
		/// is the root comparison.
		/// </summary>
		protected void Initialize()
		{
			// If Parameters is not an object array, this cast throws InvalidCastException. An
			// empty array passes the null check below and then fails at index 0.
			object[] parameters = (object[])Parameters;
			if (parameters == null)
				throw new ApplicationException("Must pass root MetricResultAggregationComparison");
			// The first item must be a MetricResultAggregationComparison, or the cast throws.
			_rootMetricResultAggregationComparison = (MetricResultAggregationComparison)parameters[0];
			// The grids are initialized only after the root is stored, because the upper grid's
			// GetData depends on it.
			qualaLinGrid.Initialize(AppHost, PluginHost.DatabaseSession);
			qualaLinGridMetrics.Initialize(AppHost, PluginHost.DatabaseSession);
		}

		private void qualaLinGrid_GetData(object aSender, GetDataEventHandlerArgs aEventArgs)
		{
			aEventArgs.EntitySet = GetMetricResultAggregationComparisonSet();
		}

		private void PucTestResultComparisonViewer_Showing(object aSender)
		{
			Initialize();
		}

		private void qualaLinGrid_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			// The metrics grid does not load on initialize, so it is reloaded each time focus
			// moves.
			qualaLinGridMetrics.RefreshData();
		}

		private void qualaLinGridMetrics_GetData(object aSender, GetDataEventHandlerArgs aEventArgs)
		{
			// HasCurrentEntity is false when the upper grid has no focused entity, for example
			// when it shows no rows. In that case the lower grid gets an empty set from a new
			// manager, so it never casts a missing current entity.
			if (qualaLinGrid.GridEntityEditSupport.HasCurrentEntity)
				aEventArgs.EntitySet = GetMetricResultComparisonSet();
			else
				aEventArgs.EntitySet = new MetricResultComparisonManager(PluginHost.MetricTestSession).BlankEntitySet;
		}

		private void qualaLinGridMetrics_GridActions_Edit_Click(object sender, System.EventArgs e)
		{
			if (qualaLinGridMetrics.GridEntityEditSupport.HasCurrentEntity)
			{
				MetricResultComparison mrComparison = (MetricResultComparison)qualaLinGridMetrics.GridEntityEditSupport.CurrentEntity;
				// Only the two value columns open an editor; any other focused column does
				// nothing.
				if (((ColumnView)qualaLinGridMetrics.GridView).FocusedColumn.FieldName.Equals("Metric1Value"))
					ShowEditorForMetric(mrComparison.MetricTestResultMetricId1);
				else if (((ColumnView)qualaLinGridMetrics.GridView).FocusedColumn.FieldName.Equals("Metric2Value"))
					ShowEditorForMetric(mrComparison.MetricTestResultMetricId2);
			}
			else
				Debug.WriteLine("qualaLinGridMetrics_GridActions_Edit_Click : NO CURRENT ENTITY");
		}

		private void PucTestResultComparisonViewer_Refreshing(object aSender)
		{
			// Refreshing repeats the whole Initialize, so Parameters is read again and both grids
			// are initialized again.
			Initialize();
		}

		private MetricResultAggregationComparisonSet GetMetricResultAggregationComparisonSet()
		{
			// Fetches the root and its children by Id, so the root must already be saved.
			return new MetricResultAggregationComparisonManager(PluginHost.MetricTestSession)
				.GetParentAndChildren(_rootMetricResultAggregationComparison.Id);
		}

		private MetricResultComparisonSet GetMetricResultComparisonSet()
		{
			// Returns the metric comparisons held by the focused upper entity, so the lower grid
			// always matches the focused row.
			return ((MetricResultAggregationComparison)qualaLinGrid.GridEntityEditSupport.CurrentEntity).MetricComparisons;
		}

		//----------------------------------------------------------
		// LAZY PROPERTIES
		//----------------------------------------------------------
		private MetricResultManager MetricResultManager
		{
			get
			{
				// Built on the first read and reused after that. Both managers use
				// MetricTestSession, not the DatabaseSession the grids are initialized with.
				return (_metricResultManager == null) ? _metricResultManager = new MetricResultManager(PluginHost.MetricTestSession) : _metricResultManager;
			}
		}

		private MetricResultAggregationManager MetricResultAggregationManager
		{
			get
			{
				return (_metricResultAggregationManager == null) ? _metricResultAggregationManager = new MetricResultAggregationManager(PluginHost.MetricTestSession) : _metricResultAggregationManager;
			}
		}

		//----------------------------------------------------------

		private void ShowEditorForMetric(int aResultMetricId)
		{
			// The Id comes from the comparison's first or second metric, chosen by the column
			// focused in the Edit handler.
			MetricResult mr = (MetricResult)MetricResultManager.GetById(aResultMetricId);
			// The owning aggregation supplies the test type; the metric's class is built from the
			// stored assembly and class names.
			MetricResultAggregation mrAggregation = (MetricResultAggregation)MetricResultAggregationManager.GetById(mr.MetricTestResultId);
			MetricTestBase test = MetricTestFactory.CreateObject(mrAggregation.MetricTestType);
			// The metric instance is built from the assembly and class names stored with the
			// result, so the editor belongs to that metric's own type.
			MetricBase metric = MetricFactory.CreateObject(mr.AssemblyPartialFileName, mr.FullyQualifiedClassName);
			// The stored value is passed in, so the editor shows the value saved with the result.
			metric.ShowInExternalEditor(mr.MetricValue);
		}

	}
}
