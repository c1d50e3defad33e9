/*
 * A control that lists the MetricTestTypeEnum values carrying a TestAttribute, each with a
 * checkbox that starts checked, and runs the checked ones. On Showing the grid is initialized; the
 * grid's GetData handler builds the test table and keeps it in _systemTestTable. The button click
 * reads the checked rows from that table, runs the tests through the background worker, and opens
 * another plugin item with the results. The click therefore depends on GetData having filled
 * _systemTestTable first.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Data.Utils;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Controls;
using QualaLin.Visual.Core;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
	public class PucSystemTests : PluggableUserControlBase
	{
		/// <summary>
		/// Name of the bool column added in GetSystemTestTable and searched by value in
		/// GetSelectedSystemTests.
		/// </summary>
		private const string IS_SELECTED_COLUMN = "IsSelected";
		private QualaLinGrid qualaLinGrid;
		private QualaLinBackgroundWorker qualaLinBackgroundWorker;

		private QualaLinHeader qualaLinHeader;
		private QualaLinFooter qualaLinFooter1;
		private QualaLinButton btnClose;
		/// <summary>
		/// Written by qualaLinGrid_GetData and read by GetSelectedSystemTests; it stays null until
		/// the grid has requested data.
		/// </summary>
		private DataTable _systemTestTable;
		private System.ComponentModel.IContainer components = null;

		public PucSystemTests()
		{
			InitializeComponent();
		}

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PucSystemTests));
			this.qualaLinGrid = new QualaLin.Visual.Controls.QualaLinGrid();
			this.qualaLinBackgroundWorker = new QualaLin.Visual.Controls.QualaLinBackgroundWorker(this.components);
			this.qualaLinFooter1 = new QualaLin.Visual.Controls.QualaLinFooter();
			this.btnClose = new QualaLin.Visual.Controls.QualaLinButton();
			this.qualaLinHeader = new QualaLin.Visual.Controls.QualaLinHeader();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter1)).BeginInit();
			this.qualaLinFooter1.SuspendLayout();
			this.SuspendLayout();
			// 
			// qualaLinGrid
			// 
			this.qualaLinGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// 
			// 
			this.qualaLinGrid.GridEntityEditSupport.DataModifySettings.AfterPersistAction = QualaLin.Visual.Core.RefreshActionEnum.None;
			this.qualaLinGrid.GridEntityEditSupport.DataModifySettings.BeforeModifyAction = QualaLin.Visual.Core.RefreshActionEnum.None;
			this.qualaLinGrid.GridEntityEditSupport.DataModifySettings.IsPersistAfterModify = false;
			this.qualaLinGrid.GridEntityEditSupport.EditEntityPluginGuid = "";
			this.qualaLinGrid.GridEntityEditSupport.IsAutoSaveEntityChanges = false;
			this.qualaLinGrid.GridEntityEditSupport.IsAutoValidateEntity = false;
			this.qualaLinGrid.GridEntityEditSupport.IsUseEditEntityPlugin = false;
			// 
			// 
			// 
			this.qualaLinGrid.GridLayout.BindingName = "System.IntegrityViewer";
			this.qualaLinGrid.GridLayout.IsUseInitialDesignTimePresentation = true;
			this.qualaLinGrid.GridLayoutXml = ((string)(resources.GetObject("qualaLinGrid.GridLayoutXml")));
			// 
			// 
			// 
			this.qualaLinGrid.GridPrintInfo.IsLandscape = false;
			this.qualaLinGrid.IsAllowInPlaceEditing = true;
			this.qualaLinGrid.Location = new System.Drawing.Point(0, 42);
			this.qualaLinGrid.Name = "qualaLinGrid";
			this.qualaLinGrid.Size = new System.Drawing.Size(617, 309);
			this.qualaLinGrid.TabIndex = 0;
			this.qualaLinGrid.GetData += new QualaLin.Visual.Controls.GetDataEventHandler(this.qualaLinGrid_GetData);
			// 
			// qualaLinBackgroundWorker
			// 
			this.qualaLinBackgroundWorker.ComponentHost = this;
			this.qualaLinBackgroundWorker.ExpectedCompletionTimeSeconds = 30;
			this.qualaLinBackgroundWorker.ProgressBarUpdateSource = QualaLin.NonVisual.Support.ProgressBarUpdateSourceEnum.SuppliedByExpectedCompletionTime;
			this.qualaLinBackgroundWorker.ProgressStatusForAutoUpdate = "Executing tests...";
			this.qualaLinBackgroundWorker.PerformWork += new QualaLin.NonVisual.Support.AsyncWorkerPerformWorkDelegate(this.qualaLinBackgroundWorker_PerformWork);
			// 
			// qualaLinFooter1
			// 
			this.qualaLinFooter1.ComponentHost = this;
			this.qualaLinFooter1.Controls.Add(this.btnClose);
			this.qualaLinFooter1.IsInfoButtonVisible = false;
			this.qualaLinFooter1.Location = new System.Drawing.Point(0, 351);
			this.qualaLinFooter1.Name = "qualaLinFooter1";
			this.qualaLinFooter1.Size = new System.Drawing.Size(617, 37);
			this.qualaLinFooter1.TabIndex = 1;
			// 
			// btnClose
			// 
			this.btnClose.CustomImage = ((System.Drawing.Image)(resources.GetObject("btnClose.CustomImage")));
			this.btnClose.Location = new System.Drawing.Point(525, 7);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = " Execute";
			this.btnClose.ToolTipText = "";
			this.btnClose.Click += new System.EventHandler(this.btnSynchronize_Click);
			// 
			// qualaLinHeader
			// 
			this.qualaLinHeader.ComponentHost = this;
			this.qualaLinHeader.Image = ((System.Drawing.Image)(resources.GetObject("qualaLinHeader.Image")));
			this.qualaLinHeader.Location = new System.Drawing.Point(0, 0);
			this.qualaLinHeader.Name = "qualaLinHeader";
			this.qualaLinHeader.Size = new System.Drawing.Size(617, 42);
			// 
			// PucSystemTests
			// 
			this.Controls.Add(this.qualaLinGrid);
			this.Controls.Add(this.qualaLinHeader);
			this.Controls.Add(this.qualaLinFooter1);
			this.Name = "PucSystemTests";
			this.Size = new System.Drawing.Size(617, 388);
			this.Showing += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucSystemTests_Showing);
			((System.ComponentModel.ISupportInitialize)(this.qualaLinGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter1)).EndInit();
			this.qualaLinFooter1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void PucSystemTests_Showing(object aSender)
		{
			qualaLinGrid.Initialize(AppHost, PluginHost.DatabaseSession);
		}

		private void qualaLinGrid_GetData(object aSender, GetDataEventHandlerArgs aEventArgs)
		{
			// The same table instance goes to the grid and to the field, so selection reads the
			// rows the grid was given.
			aEventArgs.DataTable = _systemTestTable = GetSystemTestTable();
		}

		private void btnSynchronize_Click(object sender, EventArgs e)
		{
			ExecuteTests();
		}

		// Obtained based on which tests are checked in _systemTestTable.
		private MetricTestTypeEnum[] GetSelectedSystemTests()
		{
			DataView systemTestView = new DataView(_systemTestTable);
			// Sorting on the flag column lets FindRows(true) return only the checked rows; for
			// example, 5 rows with 3 checked gives an array of length 3.
			systemTestView.Sort = IS_SELECTED_COLUMN;
			int rowCount = 0;
			DataRowView[] selectedRows = systemTestView.FindRows(true);
			MetricTestTypeEnum[] retval = new MetricTestTypeEnum[selectedRows.Length];
			foreach (DataRowView rowView in selectedRows)
				retval[rowCount++] = (MetricTestTypeEnum)Enum.Parse(typeof(MetricTestTypeEnum), rowView["Code"].ToString());
			return retval;
		}

		private void qualaLinBackgroundWorker_PerformWork(QualaLin.NonVisual.Support.AsyncWorkerBase aAsyncWorker)
		{
			// Get the selected tests in parameter.
			MetricTestTypeEnum[] selectedTests = (MetricTestTypeEnum[])((object[])aAsyncWorker.InputParameters)[0];
			// Results are persisted only after Execute has run.
			MetricTestAggregator tests = MetricTestFactory.CreateSystemTest(selectedTests);
			tests.Execute();
			tests.PersistResults();
			// ExecuteTests reads element 0 of this array and casts it to MetricTestBase.
			aAsyncWorker.OutputParameters = new object[]{tests};
		}

		private void ExecuteTests()
		{
			// The worker runs synchronously, so OutputParameters is set by the next line; element
			// 0 of the input array is what PerformWork unwraps.
			qualaLinBackgroundWorker.RunSynchronously(new WindowsFormsIdleProcessor()
				, new object[] {GetSelectedSystemTests()});
			MetricTestBase nextController = (MetricTestBase)((object[])qualaLinBackgroundWorker.OutputParameters)[0];
			// The result aggregation is passed as the single parameter of the plugin item with
			// this fixed Guid.
			AppHost.OpenPluginItem(new Guid("7eb6e223-1bb0-458d-b975-bed571190d3c")
				, new Object[]{nextController.MetricResultAggregation});
		}

		private DataTable GetSystemTestTable()
		{
			DataTable systemTestTable = DoGetSystemTestDataTable();
			systemTestTable.Columns.Add(IS_SELECTED_COLUMN, typeof(bool));
			foreach (DataRow row in systemTestTable.Rows)
				row[IS_SELECTED_COLUMN] = true;
			return systemTestTable;
		}

		public DataTable DoGetSystemTestDataTable()
		{
			DataTable dt = QualaLin.NonVisual.Support.EnumSupport.EnumToDataTable(typeof(MetricTestTypeEnum));
			//----------------------------------------------------------
			// Remove enums without a test attribute.
			//----------------------------------------------------------
			ArrayList rowsToRemove = new ArrayList();
			DataView dv = new DataView(dt);
			// Rows are only collected during the loop and deleted afterwards, so the view is not
			// changed while it is enumerated.
			dv.Sort = "Code";
			foreach(DataRowView rowView in dv)
			{
				MetricTestTypeEnum testToken = (MetricTestTypeEnum)Enum.Parse(typeof(MetricTestTypeEnum), rowView["Code"].ToString());
				TestAttribute attrib = (TestAttribute)AttributeSupport.GetAttributeFromEnumValue(testToken, typeof(TestAttribute));
				if(attrib != null)
					continue;
				rowsToRemove.Add(rowView.Row);
			}
			//----------------------------------------------------------
			foreach(DataRow row in rowsToRemove)
				row.Delete();
			//----------------------------------------------------------
			dt.AcceptChanges();
			return dt;
		}
	}
}
