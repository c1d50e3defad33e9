/*
 * Builds an account editing panel with a header, a group of editors for name, number, performance
 * tracking, category and description, and an OK/Cancel footer. The constructor creates every
 * control first, because the Showing handler and Initialize both work on those controls. When the
 * panel is shown, the handler fills the category dropdown and loads the performance-tracking
 * lookup from an enum table. It then ties each editor to a named property through AddBinding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using A.BusinessObjects.PortfolioPerformanceCalculator;
using A.Components.PortfolioPerformanceCalculator;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Controls;

namespace A.Plugins.PortfolioPerformanceCalculator
{
	public class PucAccountEdit : PucBaseEntityEdit
	{
		private QualaLinTextEdit txtName;
		private QualaLinLabel lblName;
		private QualaLinLabel lblDescription;
		private QualaLinLabel lblNumber;
		private QualaLinFooter qualaLinFooter;
		private QualaLinHeader qualaLinHeader;
		private QualaLinButton qualaLinButton1;
		private QualaLinButton btnCancel;
		private QualaLinButton btnOk;
		private QualaLinGroupControl qualaLinGroupControl;
		private QualaLinTextEdit txtNumber;
		private QualaLinMemoEdit memDescription;
		private QualaLinLabel qualaLinLabel3;
		private QualaLinLabel qualaLinLabel4;
		private QualaLinTextEdit qualaLinTextEdit1;
		private QualaLinCalcEdit qualaLinCalcEdit1;
		private QualaLinSpinEdit qualaLinSpinEdit3;
		private QualaLinLabel qualaLinLabel8;
		private QualaLinTimeEdit qualaLinTimeEdit3;
		private QualaLinLabel qualaLinLabel7;
		private QualaLinLabel qualaLinLabel6;
		private QualaLinLabel qualaLinLabel5;
		private QualaLinDateEdit qualaLinDateEdit2;
		private QualaLinDateEdit qualaLinDateEdit1;
		private QualaLinLabel lblCategory;
		private QualaLinLabel lblAccountPerformanceTracking;
		/// <summary>
		/// Read-only and skipped by Tab, so the tracking value is shown here but not changed by the
		/// user.
		/// </summary>
		private QualaLinLookUpEdit lkpAccountPerformanceTracking;
		private QualaLinComboBoxEdit cbCategory;
		/// <summary>
		/// The date, time, spin, calc and extra text editors are placed below the visible 200-pixel
		/// group area and have TabStop off, so they are not reached by keyboard.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(PucAccountEdit));
			this.txtName = new QualaLin.Visual.Controls.QualaLinTextEdit();
			this.lblName = new QualaLin.Visual.Controls.QualaLinLabel();
			this.qualaLinButton1 = new QualaLin.Visual.Controls.QualaLinButton();
			this.btnOk = new QualaLin.Visual.Controls.QualaLinButton();
			this.btnCancel = new QualaLin.Visual.Controls.QualaLinButton();
			this.txtNumber = new QualaLin.Visual.Controls.QualaLinTextEdit();
			this.memDescription = new QualaLin.Visual.Controls.QualaLinMemoEdit();
			this.lblDescription = new QualaLin.Visual.Controls.QualaLinLabel();
			this.lblNumber = new QualaLin.Visual.Controls.QualaLinLabel();
			this.qualaLinFooter = new QualaLin.Visual.Controls.QualaLinFooter();
			this.qualaLinHeader = new QualaLin.Visual.Controls.QualaLinHeader();
			this.qualaLinGroupControl = new QualaLin.Visual.Controls.QualaLinGroupControl();
			this.cbCategory = new QualaLin.Visual.Controls.QualaLinComboBoxEdit();
			this.lblAccountPerformanceTracking = new QualaLin.Visual.Controls.QualaLinLabel();
			this.lkpAccountPerformanceTracking = new QualaLin.Visual.Controls.QualaLinLookUpEdit();
			this.lblCategory = new QualaLin.Visual.Controls.QualaLinLabel();
			this.qualaLinDateEdit2 = new QualaLin.Visual.Controls.QualaLinDateEdit();
			this.qualaLinDateEdit1 = new QualaLin.Visual.Controls.QualaLinDateEdit();
			this.qualaLinLabel8 = new QualaLin.Visual.Controls.QualaLinLabel();
			this.qualaLinTimeEdit3 = new QualaLin.Visual.Controls.QualaLinTimeEdit();
			this.qualaLinLabel7 = new QualaLin.Visual.Controls.QualaLinLabel();
			this.qualaLinLabel6 = new QualaLin.Visual.Controls.QualaLinLabel();
			this.qualaLinLabel5 = new QualaLin.Visual.Controls.QualaLinLabel();
			this.qualaLinSpinEdit3 = new QualaLin.Visual.Controls.QualaLinSpinEdit();
			this.qualaLinCalcEdit1 = new QualaLin.Visual.Controls.QualaLinCalcEdit();
			this.qualaLinTextEdit1 = new QualaLin.Visual.Controls.QualaLinTextEdit();
			this.qualaLinLabel4 = new QualaLin.Visual.Controls.QualaLinLabel();
			this.qualaLinLabel3 = new QualaLin.Visual.Controls.QualaLinLabel();
			((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).BeginInit();
			this.qualaLinFooter.SuspendLayout();
			this.qualaLinGroupControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbCategory.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lkpAccountPerformanceTracking.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinDateEdit2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinDateEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinTimeEdit3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinSpinEdit3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinCalcEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinTextEdit1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// txtName
			// 
			this.txtName.EditValue = "";
			this.txtName.Location = new System.Drawing.Point(108, 12);
			this.txtName.Name = "txtName";
			this.txtName.Properties.MaxLength = 50;
			this.txtName.Size = new System.Drawing.Size(280, 20);
			this.txtName.TabIndex = 1;
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(7, 12);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(98, 20);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Name";
			// 
			// qualaLinButton1
			// 
			this.qualaLinButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.qualaLinButton1.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Ok;
			this.qualaLinButton1.Location = new System.Drawing.Point(0, 0);
			this.qualaLinButton1.Name = "qualaLinButton1";
			this.qualaLinButton1.Size = new System.Drawing.Size(80, 24);
			this.qualaLinButton1.TabIndex = 0;
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Ok;
			this.btnOk.Location = new System.Drawing.Point(222, 7);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 24);
			this.btnOk.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(308, 7);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 1;
			// 
			// txtNumber
			// 
			this.txtNumber.EditValue = "";
			this.txtNumber.Location = new System.Drawing.Point(108, 38);
			this.txtNumber.Name = "txtNumber";
			this.txtNumber.Properties.MaxLength = 50;
			this.txtNumber.Size = new System.Drawing.Size(280, 20);
			this.txtNumber.TabIndex = 3;
			// 
			// memDescription
			// 
			this.memDescription.EditValue = "";
			this.memDescription.Location = new System.Drawing.Point(108, 116);
			this.memDescription.Name = "memDescription";
			this.memDescription.Properties.MaxLength = 200;
			this.memDescription.Size = new System.Drawing.Size(280, 72);
			this.memDescription.TabIndex = 9;
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(7, 116);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(98, 20);
			this.lblDescription.TabIndex = 8;
			this.lblDescription.Text = "Description";
			// 
			// lblNumber
			// 
			this.lblNumber.Location = new System.Drawing.Point(7, 38);
			this.lblNumber.Name = "lblNumber";
			this.lblNumber.Size = new System.Drawing.Size(98, 20);
			this.lblNumber.TabIndex = 2;
			this.lblNumber.Text = "Number";
			// 
			// qualaLinFooter
			// 
			this.qualaLinFooter.ComponentHost = this;
			this.qualaLinFooter.Controls.Add(this.btnCancel);
			this.qualaLinFooter.Controls.Add(this.btnOk);
			this.qualaLinFooter.Location = new System.Drawing.Point(0, 255);
			this.qualaLinFooter.Name = "qualaLinFooter";
			this.qualaLinFooter.Size = new System.Drawing.Size(400, 37);
			this.qualaLinFooter.TabIndex = 1;
			// 
			// qualaLinHeader
			// 
			this.qualaLinHeader.ComponentHost = this;
			this.qualaLinHeader.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("qualaLinHeader.Image")));
			this.qualaLinHeader.ImageOffset = new System.Drawing.Point(-2, 4);
			this.qualaLinHeader.IsFixedHeight = false;
			this.qualaLinHeader.Location = new System.Drawing.Point(0, 0);
			this.qualaLinHeader.Name = "qualaLinHeader";
			this.qualaLinHeader.Size = new System.Drawing.Size(400, 55);
			// 
			// qualaLinGroupControl
			// 
			this.qualaLinGroupControl.CaptionType = QualaLin.Visual.Controls.QualaLinGroupControlCaptionType.Default;
			this.qualaLinGroupControl.Controls.Add(this.cbCategory);
			this.qualaLinGroupControl.Controls.Add(this.lblAccountPerformanceTracking);
			this.qualaLinGroupControl.Controls.Add(this.lkpAccountPerformanceTracking);
			this.qualaLinGroupControl.Controls.Add(this.lblCategory);
			this.qualaLinGroupControl.Controls.Add(this.qualaLinDateEdit2);
			this.qualaLinGroupControl.Controls.Add(this.qualaLinDateEdit1);
			this.qualaLinGroupControl.Controls.Add(this.qualaLinLabel8);
			this.qualaLinGroupControl.Controls.Add(this.qualaLinTimeEdit3);
			this.qualaLinGroupControl.Controls.Add(this.qualaLinLabel7);
			this.qualaLinGroupControl.Controls.Add(this.qualaLinLabel6);
			this.qualaLinGroupControl.Controls.Add(this.qualaLinLabel5);
			this.qualaLinGroupControl.Controls.Add(this.qualaLinSpinEdit3);
			this.qualaLinGroupControl.Controls.Add(this.qualaLinCalcEdit1);
			this.qualaLinGroupControl.Controls.Add(this.qualaLinTextEdit1);
			this.qualaLinGroupControl.Controls.Add(this.qualaLinLabel4);
			this.qualaLinGroupControl.Controls.Add(this.qualaLinLabel3);
			this.qualaLinGroupControl.Controls.Add(this.memDescription);
			this.qualaLinGroupControl.Controls.Add(this.txtNumber);
			this.qualaLinGroupControl.Controls.Add(this.lblName);
			this.qualaLinGroupControl.Controls.Add(this.txtName);
			this.qualaLinGroupControl.Controls.Add(this.lblNumber);
			this.qualaLinGroupControl.Controls.Add(this.lblDescription);
			this.qualaLinGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.qualaLinGroupControl.GroupControlType = QualaLin.Visual.Controls.QualaLinGroupControlType.Top;
			this.qualaLinGroupControl.Location = new System.Drawing.Point(0, 55);
			this.qualaLinGroupControl.Name = "qualaLinGroupControl";
			this.qualaLinGroupControl.Size = new System.Drawing.Size(400, 200);
			this.qualaLinGroupControl.TabIndex = 0;
			// 
			// cbCategory
			// 
			this.cbCategory.Location = new System.Drawing.Point(108, 90);
			this.cbCategory.Name = "cbCategory";
			this.cbCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbCategory.Size = new System.Drawing.Size(280, 20);
			this.cbCategory.TabIndex = 7;
			// 
			// lblAccountPerformanceTracking
			// 
			this.lblAccountPerformanceTracking.Location = new System.Drawing.Point(7, 64);
			this.lblAccountPerformanceTracking.Name = "lblAccountPerformanceTracking";
			this.lblAccountPerformanceTracking.Size = new System.Drawing.Size(98, 20);
			this.lblAccountPerformanceTracking.TabIndex = 4;
			this.lblAccountPerformanceTracking.Text = "Track Performance";
			// 
			// lkpAccountPerformanceTracking
			// 
			this.lkpAccountPerformanceTracking.Location = new System.Drawing.Point(108, 64);
			this.lkpAccountPerformanceTracking.Name = "lkpAccountPerformanceTracking";
			this.lkpAccountPerformanceTracking.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lkpAccountPerformanceTracking.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name")});
			this.lkpAccountPerformanceTracking.Properties.DisplayMember = "Name";
			this.lkpAccountPerformanceTracking.Properties.DropDownRows = 2;
			this.lkpAccountPerformanceTracking.Properties.PopupWidth = 100;
			this.lkpAccountPerformanceTracking.Properties.ReadOnly = true;
			this.lkpAccountPerformanceTracking.Properties.ValueMember = "Id";
			this.lkpAccountPerformanceTracking.Size = new System.Drawing.Size(280, 20);
			this.lkpAccountPerformanceTracking.TabIndex = 5;
			this.lkpAccountPerformanceTracking.TabStop = false;
			// 
			// lblCategory
			// 
			this.lblCategory.Location = new System.Drawing.Point(7, 90);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new System.Drawing.Size(98, 20);
			this.lblCategory.TabIndex = 6;
			this.lblCategory.Text = "Category";
			// 
			// qualaLinDateEdit2
			// 
			this.qualaLinDateEdit2.EditValue = new System.DateTime(2007, 7, 4, 0, 0, 0, 0);
			this.qualaLinDateEdit2.Location = new System.Drawing.Point(254, 213);
			this.qualaLinDateEdit2.Name = "qualaLinDateEdit2";
			this.qualaLinDateEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.qualaLinDateEdit2.Properties.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.qualaLinDateEdit2.Size = new System.Drawing.Size(100, 20);
			this.qualaLinDateEdit2.TabIndex = 27;
			this.qualaLinDateEdit2.TabStop = false;
			// 
			// qualaLinDateEdit1
			// 
			this.qualaLinDateEdit1.EditValue = new System.DateTime(2007, 7, 4, 0, 0, 0, 0);
			this.qualaLinDateEdit1.Location = new System.Drawing.Point(74, 213);
			this.qualaLinDateEdit1.Name = "qualaLinDateEdit1";
			this.qualaLinDateEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.qualaLinDateEdit1.Properties.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.qualaLinDateEdit1.Size = new System.Drawing.Size(100, 20);
			this.qualaLinDateEdit1.TabIndex = 26;
			this.qualaLinDateEdit1.TabStop = false;
			// 
			// qualaLinLabel8
			// 
			this.qualaLinLabel8.Location = new System.Drawing.Point(15, 327);
			this.qualaLinLabel8.Name = "qualaLinLabel8";
			this.qualaLinLabel8.Size = new System.Drawing.Size(56, 20);
			this.qualaLinLabel8.TabIndex = 25;
			this.qualaLinLabel8.Text = "Time Edit";
			// 
			// qualaLinTimeEdit3
			// 
			this.qualaLinTimeEdit3.EditValue = new System.DateTime(2007, 7, 5, 11, 42, 36, 0);
			this.qualaLinTimeEdit3.Location = new System.Drawing.Point(74, 327);
			this.qualaLinTimeEdit3.Name = "qualaLinTimeEdit3";
			this.qualaLinTimeEdit3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.qualaLinTimeEdit3.Properties.Mask.EditMask = "Y";
			this.qualaLinTimeEdit3.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.qualaLinTimeEdit3.Size = new System.Drawing.Size(100, 20);
			this.qualaLinTimeEdit3.TabIndex = 24;
			this.qualaLinTimeEdit3.TabStop = false;
			// 
			// qualaLinLabel7
			// 
			this.qualaLinLabel7.Location = new System.Drawing.Point(15, 275);
			this.qualaLinLabel7.Name = "qualaLinLabel7";
			this.qualaLinLabel7.Size = new System.Drawing.Size(56, 20);
			this.qualaLinLabel7.TabIndex = 23;
			this.qualaLinLabel7.Text = "Calc Edit";
			// 
			// qualaLinLabel6
			// 
			this.qualaLinLabel6.Location = new System.Drawing.Point(15, 301);
			this.qualaLinLabel6.Name = "qualaLinLabel6";
			this.qualaLinLabel6.Size = new System.Drawing.Size(56, 20);
			this.qualaLinLabel6.TabIndex = 22;
			this.qualaLinLabel6.Text = "Spin Edit";
			// 
			// qualaLinLabel5
			// 
			this.qualaLinLabel5.Location = new System.Drawing.Point(11, 249);
			this.qualaLinLabel5.Name = "qualaLinLabel5";
			this.qualaLinLabel5.Size = new System.Drawing.Size(60, 20);
			this.qualaLinLabel5.TabIndex = 21;
			this.qualaLinLabel5.Text = "Text Edit";
			// 
			// qualaLinSpinEdit3
			// 
			this.qualaLinSpinEdit3.EditValue = new decimal(new int[] {
            2007,
            0,
            0,
            0});
			this.qualaLinSpinEdit3.Location = new System.Drawing.Point(74, 301);
			this.qualaLinSpinEdit3.Name = "qualaLinSpinEdit3";
			this.qualaLinSpinEdit3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.qualaLinSpinEdit3.Properties.Mask.EditMask = "0000";
			this.qualaLinSpinEdit3.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.qualaLinSpinEdit3.Size = new System.Drawing.Size(100, 20);
			this.qualaLinSpinEdit3.TabIndex = 20;
			this.qualaLinSpinEdit3.TabStop = false;
			// 
			// qualaLinCalcEdit1
			// 
			this.qualaLinCalcEdit1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.qualaLinCalcEdit1.Location = new System.Drawing.Point(74, 275);
			this.qualaLinCalcEdit1.Name = "qualaLinCalcEdit1";
			this.qualaLinCalcEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.qualaLinCalcEdit1.Properties.Mask.EditMask = "c";
			this.qualaLinCalcEdit1.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.qualaLinCalcEdit1.Size = new System.Drawing.Size(100, 20);
			this.qualaLinCalcEdit1.TabIndex = 17;
			this.qualaLinCalcEdit1.TabStop = false;
			// 
			// qualaLinTextEdit1
			// 
			this.qualaLinTextEdit1.EditValue = new System.DateTime(2007, 7, 6, 10, 59, 15, 0);
			this.qualaLinTextEdit1.Location = new System.Drawing.Point(74, 249);
			this.qualaLinTextEdit1.Name = "qualaLinTextEdit1";
			this.qualaLinTextEdit1.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Strong;
			this.qualaLinTextEdit1.Properties.Mask.EditMask = "Y";
			this.qualaLinTextEdit1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
			this.qualaLinTextEdit1.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.qualaLinTextEdit1.Size = new System.Drawing.Size(100, 20);
			this.qualaLinTextEdit1.TabIndex = 16;
			this.qualaLinTextEdit1.TabStop = false;
			// 
			// qualaLinLabel4
			// 
			this.qualaLinLabel4.Location = new System.Drawing.Point(191, 213);
			this.qualaLinLabel4.Name = "qualaLinLabel4";
			this.qualaLinLabel4.Size = new System.Drawing.Size(60, 20);
			this.qualaLinLabel4.TabIndex = 15;
			this.qualaLinLabel4.Text = "Finsih Date";
			// 
			// qualaLinLabel3
			// 
			this.qualaLinLabel3.Location = new System.Drawing.Point(11, 213);
			this.qualaLinLabel3.Name = "qualaLinLabel3";
			this.qualaLinLabel3.Size = new System.Drawing.Size(60, 20);
			this.qualaLinLabel3.TabIndex = 11;
			this.qualaLinLabel3.Text = "Start Date";
			// 
			// PucAccountEdit
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.qualaLinGroupControl);
			this.Controls.Add(this.qualaLinHeader);
			this.Controls.Add(this.qualaLinFooter);
			this.Name = "PucAccountEdit";
			this.Size = new System.Drawing.Size(400, 292);
			this.StartFocusControl = this.txtName;
			this.Showing += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucAccountEdit_Showing);
			((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).EndInit();
			this.qualaLinFooter.ResumeLayout(false);
			this.qualaLinFooter.PerformLayout();
			this.qualaLinGroupControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cbCategory.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lkpAccountPerformanceTracking.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinDateEdit2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinDateEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinTimeEdit3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinSpinEdit3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinCalcEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinTextEdit1.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#region Constructors
		/// <summary>
		/// Only builds the controls; category items, lookup data and bindings are not set until the
		/// Showing handler runs.
		/// </summary>
		public PucAccountEdit()
		{
			InitializeComponent();
		}
		#endregion
		#region "Dispose"

		/// <summary>
		/// InitializeComponent never assigns this, so the null check in Dispose skips it unless it
		/// is set elsewhere.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes components only when disposing is true; base.Dispose runs in both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		protected override void Initialize()
		{
			base.Initialize();

			// A new AccountManager is built on the host's database session each call. Rows are
			// read by the "Name" column, so the returned table must contain it.
			foreach (DataRow dr in new AccountManager(PluginHost.DatabaseSession).GetUniqueCategories().Rows)
			{
				// Each distinct category row supplies its "Name" value as a dropdown item.
				this.cbCategory.Properties.Items.Add(dr["Name"]);
			}
			// Standard text style lets the user type a category not in the list as well as pick an
			// existing one.
			cbCategory.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
		}
		#region "Events"

		private void PucAccountEdit_Showing(object aSender)
		{
			// Initialize runs on every Showing, so the category list is refilled each time the
			// panel is shown; showing it twice adds each category again.
			Initialize();
			// The lookup shows the "Name" column and stores the "Id" column, so the table built
			// from PerformanceTracking must have both columns for the bound PerformanceTrackingId
			// to display.
			lkpAccountPerformanceTracking.Properties.DataSource = EnumSupport.EnumToDataTable(typeof(PerformanceTracking));
			// Property names are passed as strings, so a renamed property is not caught at compile
			// time.
			this.AddBinding(this.txtName, "Name");
			this.AddBinding(this.txtNumber, "Number");
			this.AddBinding(this.cbCategory, "Category");
			this.AddBinding(this.memDescription, "Description");
			//Bind performance tracking lookup
			this.AddBinding(this.lkpAccountPerformanceTracking, "PerformanceTrackingId");
		}
		#endregion

	}

}
