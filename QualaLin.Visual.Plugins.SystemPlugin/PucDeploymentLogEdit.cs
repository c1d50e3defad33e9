/*
 * Provides an edit screen for one deployment log record: a header, a "Deployment Info" group with
 * the deployment date, who deployed and a summary, a "Deployment Steps" group of thirteen numbered
 * checkboxes each beside an instruction label, and a footer holding OK, Cancel and a mode label.
 * Nothing is bound at construction; when Showing fires, the handler calls Initialize, binds each
 * editor's EditValue to a column of the inherited _entityDataTable, then writes the footer text
 * from AppController.IsRunningAsProduction. Edits reach the record only through those bindings,
 * and OK and Cancel close the screen through their DialogResult values.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Core;
using QualaLin.Visual.Controls;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
    /// <summary>
    /// Plugin class to edit Deployment Log information
    /// </summary>
    public class PucDeploymentLogEdit : PucBaseEntityEdit
    {
        // Windows controls
        QualaLinFooter qualaLinFooter;
        /// <summary>
        /// The caption numbers 1 to 13 on the checkboxes set the order users follow; the TabIndex
        /// values and vertical positions are set to match that order, so keep all three in step
        /// when adding a step.
        /// </summary>
        QualaLinButton btnOk;
        /// <summary>
        /// Has DialogResult Cancel and is the control's CancelButton, so pressing Escape takes the
        /// same path as clicking it.
        /// </summary>
        QualaLinButton btnCancel;
        QualaLinHeader qualaLinHeader;
        QualaLinGroupControl qualaLinGroupControl;
        QualaLinLabel lblDeployedOn;
        /// <summary>
        /// Despite its name, this label shows "by" and sits just left of txtDeployedBy.
        /// </summary>
        QualaLinLabel lblApplicationName;
        QualaLinTextEdit txtDeployedBy;
        /// <summary>
        /// Docked Fill, so it takes whatever height is left: 601 total minus header 42, info group
        /// 183 and footer 37 gives the 339 set in the designer.
        /// </summary>
        QualaLinGroupControl qualaLinGroupControl1;
        QualaLinLabel qualaLinLabel5;
        QualaLinMemoEdit txtDeploymentSummary;
        QualaLinLabel qualaLinLabel3;
        /// <summary>
        /// Its caption reads "3. Layouts Deployed?", not "Synchronized".
        /// </summary>
        QualaLinCheckEdit chkIsLayoutsSynchronized;
        QualaLinLabel qualaLinLabel2;
        QualaLinCheckEdit chkIsDBSchemaSynchronized;
        QualaLinLabel qualaLinLabel1;
        QualaLinCheckEdit chkIsAppFilesBackup;
        /// <summary>
        /// Labels 7, 6 and 4 hold the instructions for steps 6, 5 and 4; label numbers do not
        /// follow step numbers.
        /// </summary>
        QualaLinLabel qualaLinLabel7;
        QualaLinLabel qualaLinLabel6;
        QualaLinLabel qualaLinLabel4;
        QualaLinCheckEdit chkIsAdhocReportsRegressionTested;
        QualaLinCheckEdit chkIsAdhocReportsSynchronized;
        QualaLinCheckEdit chkIsAdhocReportFieldsSynchronized;
        QualaLinCheckEdit chkIsAppDeployedToProduction;
        /// <summary>
        /// Label 8 holds the instruction for step 7.
        /// </summary>
        QualaLinLabel qualaLinLabel8;
        QualaLinCheckEdit chkIsAppConfigFilesSynchronized;
        QualaLinCheckEdit chkIsAppTestFromNonDevMachine;
        /// <summary>
        /// Label 10 pairs with step 11; label 9 pairs with step 8 and label 11 with step 12.
        /// </summary>
        QualaLinLabel qualaLinLabel10;
        QualaLinCheckEdit chkIsAppVersionUpdated;
        QualaLinLabel qualaLinLabel9;
        QualaLinLabel qualaLinLabel11;
        /// <summary>
        /// The designer text is only shown until the Showing handler replaces it with the mode
        /// sentence.
        /// </summary>
        QualaLinLabel lblProductionMode;
        /// <summary>
        /// The designer value is replaced once binding runs; it enforces a minimum date and an
        /// M/d/yyyy h:mm tt mask for display, edit and typing.
        /// </summary>
        QualaLinDateEdit dtDeployedOn;
        /// <summary>
        /// Label 12 pairs with step 10, label 13 with step 13 and label 14 with step 9.
        /// </summary>
        QualaLinLabel qualaLinLabel12;
        QualaLinCheckEdit chkIsTasksRegistered;
        QualaLinLabel qualaLinLabel13;
        QualaLinCheckEdit chkIsEmailSent;
        QualaLinLabel qualaLinLabel14;
        /// <summary>
        /// Its designer Name string is "chkIsEnumSynchronized", singular, so code that finds
        /// controls by Name must use that string, not the field name.
        /// </summary>
        QualaLinCheckEdit chkIsEnumsSynchronized;

        #region Constructor, Dispose
        /// <summary>
        /// Plugin constructor
        /// </summary>
        public PucDeploymentLogEdit()
        {
            // Builds the controls and hooks Showing, so data binding waits until the control is
            // first shown rather than happening here.
            InitializeComponent();
        }

        /// <summary>
        /// required for Dispose method
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds non-control components, so the null
            // check is needed before disposing it.
            if (disposing && components != null)
            {
                // Disposes only designer-owned components; child controls are handled by the base
                // call below.
                components.Dispose();
            }

            // The base class disposes child controls, so it must run even when disposing is false.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PucDeploymentLogEdit));
            this.qualaLinFooter = new QualaLin.Visual.Controls.QualaLinFooter();
            this.btnCancel = new QualaLin.Visual.Controls.QualaLinButton();
            this.btnOk = new QualaLin.Visual.Controls.QualaLinButton();
            this.lblProductionMode = new QualaLin.Visual.Controls.QualaLinLabel();
            this.qualaLinHeader = new QualaLin.Visual.Controls.QualaLinHeader();
            this.qualaLinGroupControl = new QualaLin.Visual.Controls.QualaLinGroupControl();
            this.dtDeployedOn = new QualaLin.Visual.Controls.QualaLinDateEdit();
            this.qualaLinLabel5 = new QualaLin.Visual.Controls.QualaLinLabel();
            this.txtDeploymentSummary = new QualaLin.Visual.Controls.QualaLinMemoEdit();
            this.lblApplicationName = new QualaLin.Visual.Controls.QualaLinLabel();
            this.txtDeployedBy = new QualaLin.Visual.Controls.QualaLinTextEdit();
            this.lblDeployedOn = new QualaLin.Visual.Controls.QualaLinLabel();
            this.qualaLinGroupControl1 = new QualaLin.Visual.Controls.QualaLinGroupControl();
            this.qualaLinLabel11 = new QualaLin.Visual.Controls.QualaLinLabel();
            this.chkIsAppTestFromNonDevMachine = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.qualaLinLabel10 = new QualaLin.Visual.Controls.QualaLinLabel();
            this.chkIsAppVersionUpdated = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.qualaLinLabel9 = new QualaLin.Visual.Controls.QualaLinLabel();
            this.chkIsAppDeployedToProduction = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.qualaLinLabel8 = new QualaLin.Visual.Controls.QualaLinLabel();
            this.chkIsAppConfigFilesSynchronized = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.qualaLinLabel7 = new QualaLin.Visual.Controls.QualaLinLabel();
            this.qualaLinLabel6 = new QualaLin.Visual.Controls.QualaLinLabel();
            this.qualaLinLabel4 = new QualaLin.Visual.Controls.QualaLinLabel();
            this.chkIsAdhocReportsRegressionTested = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.chkIsAdhocReportsSynchronized = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.chkIsAdhocReportFieldsSynchronized = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.qualaLinLabel3 = new QualaLin.Visual.Controls.QualaLinLabel();
            this.chkIsLayoutsSynchronized = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.qualaLinLabel2 = new QualaLin.Visual.Controls.QualaLinLabel();
            this.chkIsDBSchemaSynchronized = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.qualaLinLabel1 = new QualaLin.Visual.Controls.QualaLinLabel();
            this.chkIsAppFilesBackup = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.qualaLinLabel12 = new QualaLin.Visual.Controls.QualaLinLabel();
            this.chkIsTasksRegistered = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.qualaLinLabel13 = new QualaLin.Visual.Controls.QualaLinLabel();
            this.chkIsEmailSent = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.qualaLinLabel14 = new QualaLin.Visual.Controls.QualaLinLabel();
            this.chkIsEnumsSynchronized = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).BeginInit();
            this.qualaLinFooter.SuspendLayout();
            this.qualaLinGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtDeployedOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeploymentSummary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeployedBy.Properties)).BeginInit();
            this.qualaLinGroupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAppTestFromNonDevMachine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAppTestFromNonDevMachine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAppVersionUpdated)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAppVersionUpdated.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAppDeployedToProduction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAppDeployedToProduction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAppConfigFilesSynchronized)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAppConfigFilesSynchronized.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAdhocReportsRegressionTested)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAdhocReportsRegressionTested.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAdhocReportsSynchronized)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAdhocReportsSynchronized.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAdhocReportFieldsSynchronized)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAdhocReportFieldsSynchronized.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsLayoutsSynchronized)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsLayoutsSynchronized.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsDBSchemaSynchronized)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsDBSchemaSynchronized.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAppFilesBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAppFilesBackup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsTasksRegistered)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsTasksRegistered.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsEmailSent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsEmailSent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsEnumsSynchronized)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsEnumsSynchronized.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // qualaLinFooter
            // 
            this.qualaLinFooter.ComponentHost = this;
            this.qualaLinFooter.Controls.Add(this.btnCancel);
            this.qualaLinFooter.Controls.Add(this.btnOk);
            this.qualaLinFooter.Controls.Add(this.lblProductionMode);
            this.qualaLinFooter.Location = new System.Drawing.Point(0, 564);
            this.qualaLinFooter.Name = "qualaLinFooter";
            this.qualaLinFooter.Size = new System.Drawing.Size(694, 37);
            this.qualaLinFooter.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonSize = QualaLin.Visual.Controls.QualaLinButtonSize.Custom;
            this.btnCancel.CustomImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.CustomImage")));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(597, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = " Cancel";
            this.btnCancel.ToolTipText = "";
            // 
            // btnOk
            // 
            this.btnOk.ButtonSize = QualaLin.Visual.Controls.QualaLinButtonSize.Custom;
            this.btnOk.CustomImage = ((System.Drawing.Image)(resources.GetObject("btnOk.CustomImage")));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(505, 7);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(86, 24);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = " OK";
            this.btnOk.ToolTipText = "";
            // 
            // lblProductionMode
            // 
            this.lblProductionMode.IsTransparentBackColor = true;
            this.lblProductionMode.Location = new System.Drawing.Point(32, 9);
            this.lblProductionMode.Name = "lblProductionMode";
            this.lblProductionMode.Size = new System.Drawing.Size(466, 20);
            this.lblProductionMode.TabIndex = 2;
            this.lblProductionMode.Text = "Production Mode / Development Mode";
            this.lblProductionMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // qualaLinHeader
            // 
            this.qualaLinHeader.ComponentHost = this;
            this.qualaLinHeader.Image = ((System.Drawing.Image)(resources.GetObject("qualaLinHeader.Image")));
            this.qualaLinHeader.Location = new System.Drawing.Point(0, 0);
            this.qualaLinHeader.Name = "qualaLinHeader";
            this.qualaLinHeader.Size = new System.Drawing.Size(694, 42);
            // 
            // qualaLinGroupControl
            // 
            this.qualaLinGroupControl.Caption = "Deployment Info";
            this.qualaLinGroupControl.Controls.Add(this.dtDeployedOn);
            this.qualaLinGroupControl.Controls.Add(this.qualaLinLabel5);
            this.qualaLinGroupControl.Controls.Add(this.txtDeploymentSummary);
            this.qualaLinGroupControl.Controls.Add(this.lblApplicationName);
            this.qualaLinGroupControl.Controls.Add(this.txtDeployedBy);
            this.qualaLinGroupControl.Controls.Add(this.lblDeployedOn);
            this.qualaLinGroupControl.GroupControlType = QualaLin.Visual.Controls.QualaLinGroupControlType.Default;
            this.qualaLinGroupControl.Location = new System.Drawing.Point(0, 42);
            this.qualaLinGroupControl.Name = "qualaLinGroupControl";
            this.qualaLinGroupControl.Size = new System.Drawing.Size(694, 183);
            this.qualaLinGroupControl.TabIndex = 0;
            // 
            // dtDeployedOn
            // 
            this.dtDeployedOn.EditValue = new System.DateTime(2006, 5, 24, 20, 56, 0, 0);
            this.dtDeployedOn.Location = new System.Drawing.Point(82, 40);
            this.dtDeployedOn.Name = "dtDeployedOn";
            this.dtDeployedOn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtDeployedOn.Properties.DisplayFormat.FormatString = "{0:M/d/yyyy h:mm tt}";
            this.dtDeployedOn.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtDeployedOn.Properties.EditFormat.FormatString = "{0:M/d/yyyy h:mm tt}";
            this.dtDeployedOn.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtDeployedOn.Properties.Mask.EditMask = "M/d/yyyy h:mm tt";
            this.dtDeployedOn.Properties.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtDeployedOn.Size = new System.Drawing.Size(141, 20);
            this.dtDeployedOn.TabIndex = 1;
            // 
            // qualaLinLabel5
            // 
            this.qualaLinLabel5.Location = new System.Drawing.Point(13, 65);
            this.qualaLinLabel5.Name = "qualaLinLabel5";
            this.qualaLinLabel5.Size = new System.Drawing.Size(66, 20);
            this.qualaLinLabel5.TabIndex = 4;
            this.qualaLinLabel5.Text = "Summary";
            // 
            // txtDeploymentSummary
            // 
            this.txtDeploymentSummary.EditValue = "";
            this.txtDeploymentSummary.Location = new System.Drawing.Point(82, 66);
            this.txtDeploymentSummary.Name = "txtDeploymentSummary";
            this.txtDeploymentSummary.Size = new System.Drawing.Size(600, 105);
            this.txtDeploymentSummary.TabIndex = 5;
            // 
            // lblApplicationName
            // 
            this.lblApplicationName.Location = new System.Drawing.Point(493, 40);
            this.lblApplicationName.Name = "lblApplicationName";
            this.lblApplicationName.Size = new System.Drawing.Size(18, 20);
            this.lblApplicationName.TabIndex = 2;
            this.lblApplicationName.Text = "by";
            // 
            // txtDeployedBy
            // 
            this.txtDeployedBy.Location = new System.Drawing.Point(514, 40);
            this.txtDeployedBy.Name = "txtDeployedBy";
            this.txtDeployedBy.Size = new System.Drawing.Size(168, 20);
            this.txtDeployedBy.TabIndex = 3;
            // 
            // lblDeployedOn
            // 
            this.lblDeployedOn.Location = new System.Drawing.Point(-4, 40);
            this.lblDeployedOn.Name = "lblDeployedOn";
            this.lblDeployedOn.Size = new System.Drawing.Size(83, 20);
            this.lblDeployedOn.TabIndex = 0;
            this.lblDeployedOn.Text = "Deployed On";
            // 
            // qualaLinGroupControl1
            // 
            this.qualaLinGroupControl1.Caption = "Deployment Steps";
            this.qualaLinGroupControl1.Controls.Add(this.qualaLinLabel14);
            this.qualaLinGroupControl1.Controls.Add(this.chkIsEnumsSynchronized);
            this.qualaLinGroupControl1.Controls.Add(this.qualaLinLabel13);
            this.qualaLinGroupControl1.Controls.Add(this.chkIsEmailSent);
            this.qualaLinGroupControl1.Controls.Add(this.qualaLinLabel12);
            this.qualaLinGroupControl1.Controls.Add(this.chkIsTasksRegistered);
            this.qualaLinGroupControl1.Controls.Add(this.qualaLinLabel11);
            this.qualaLinGroupControl1.Controls.Add(this.chkIsAppTestFromNonDevMachine);
            this.qualaLinGroupControl1.Controls.Add(this.qualaLinLabel10);
            this.qualaLinGroupControl1.Controls.Add(this.chkIsAppVersionUpdated);
            this.qualaLinGroupControl1.Controls.Add(this.qualaLinLabel9);
            this.qualaLinGroupControl1.Controls.Add(this.chkIsAppDeployedToProduction);
            this.qualaLinGroupControl1.Controls.Add(this.qualaLinLabel8);
            this.qualaLinGroupControl1.Controls.Add(this.chkIsAppConfigFilesSynchronized);
            this.qualaLinGroupControl1.Controls.Add(this.qualaLinLabel7);
            this.qualaLinGroupControl1.Controls.Add(this.qualaLinLabel6);
            this.qualaLinGroupControl1.Controls.Add(this.qualaLinLabel4);
            this.qualaLinGroupControl1.Controls.Add(this.chkIsAdhocReportsRegressionTested);
            this.qualaLinGroupControl1.Controls.Add(this.chkIsAdhocReportsSynchronized);
            this.qualaLinGroupControl1.Controls.Add(this.chkIsAdhocReportFieldsSynchronized);
            this.qualaLinGroupControl1.Controls.Add(this.qualaLinLabel3);
            this.qualaLinGroupControl1.Controls.Add(this.chkIsLayoutsSynchronized);
            this.qualaLinGroupControl1.Controls.Add(this.qualaLinLabel2);
            this.qualaLinGroupControl1.Controls.Add(this.chkIsDBSchemaSynchronized);
            this.qualaLinGroupControl1.Controls.Add(this.qualaLinLabel1);
            this.qualaLinGroupControl1.Controls.Add(this.chkIsAppFilesBackup);
            this.qualaLinGroupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.qualaLinGroupControl1.GroupControlType = QualaLin.Visual.Controls.QualaLinGroupControlType.Default;
            this.qualaLinGroupControl1.Location = new System.Drawing.Point(0, 225);
            this.qualaLinGroupControl1.Name = "qualaLinGroupControl1";
            this.qualaLinGroupControl1.Size = new System.Drawing.Size(694, 339);
            this.qualaLinGroupControl1.TabIndex = 1;
            // 
            // qualaLinLabel11
            // 
            this.qualaLinLabel11.IsCommentLabel = true;
            this.qualaLinLabel11.Location = new System.Drawing.Point(278, 284);
            this.qualaLinLabel11.Name = "qualaLinLabel11";
            this.qualaLinLabel11.Size = new System.Drawing.Size(404, 33);
            this.qualaLinLabel11.TabIndex = 23;
            this.qualaLinLabel11.Text = "Test application from Non-Developer Machine. This is to emulate the update proces" +
                "s each user will face.";
            this.qualaLinLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkIsAppTestFromNonDevMachine
            // 
            this.chkIsAppTestFromNonDevMachine.Location = new System.Drawing.Point(15, 290);
            this.chkIsAppTestFromNonDevMachine.Name = "chkIsAppTestFromNonDevMachine";
            this.chkIsAppTestFromNonDevMachine.Properties.Caption = "12. Application Tested from Non-Dev Machine?";
            this.chkIsAppTestFromNonDevMachine.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkIsAppTestFromNonDevMachine.Size = new System.Drawing.Size(250, 19);
            this.chkIsAppTestFromNonDevMachine.TabIndex = 22;
            // 
            // qualaLinLabel10
            // 
            this.qualaLinLabel10.IsCommentLabel = true;
            this.qualaLinLabel10.Location = new System.Drawing.Point(278, 267);
            this.qualaLinLabel10.Name = "qualaLinLabel10";
            this.qualaLinLabel10.Size = new System.Drawing.Size(404, 20);
            this.qualaLinLabel10.TabIndex = 21;
            this.qualaLinLabel10.Text = "Update application version information.";
            this.qualaLinLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkIsAppVersionUpdated
            // 
            this.chkIsAppVersionUpdated.Location = new System.Drawing.Point(15, 267);
            this.chkIsAppVersionUpdated.Name = "chkIsAppVersionUpdated";
            this.chkIsAppVersionUpdated.Properties.Caption = "11. Application Version Info Updated?";
            this.chkIsAppVersionUpdated.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkIsAppVersionUpdated.Size = new System.Drawing.Size(236, 19);
            this.chkIsAppVersionUpdated.TabIndex = 20;
            // 
            // qualaLinLabel9
            // 
            this.qualaLinLabel9.IsCommentLabel = true;
            this.qualaLinLabel9.Location = new System.Drawing.Point(278, 198);
            this.qualaLinLabel9.Name = "qualaLinLabel9";
            this.qualaLinLabel9.Size = new System.Drawing.Size(404, 20);
            this.qualaLinLabel9.TabIndex = 15;
            this.qualaLinLabel9.Text = "Deploy application files to Production Directory.";
            this.qualaLinLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkIsAppDeployedToProduction
            // 
            this.chkIsAppDeployedToProduction.Location = new System.Drawing.Point(15, 198);
            this.chkIsAppDeployedToProduction.Name = "chkIsAppDeployedToProduction";
            this.chkIsAppDeployedToProduction.Properties.Caption = " 8. Application Files Deployed to Production?";
            this.chkIsAppDeployedToProduction.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkIsAppDeployedToProduction.Size = new System.Drawing.Size(236, 19);
            this.chkIsAppDeployedToProduction.TabIndex = 14;
            // 
            // qualaLinLabel8
            // 
            this.qualaLinLabel8.IsCommentLabel = true;
            this.qualaLinLabel8.Location = new System.Drawing.Point(278, 175);
            this.qualaLinLabel8.Name = "qualaLinLabel8";
            this.qualaLinLabel8.Size = new System.Drawing.Size(404, 20);
            this.qualaLinLabel8.TabIndex = 13;
            this.qualaLinLabel8.Text = "Add any recently modified entries to the Application Config File.";
            this.qualaLinLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkIsAppConfigFilesSynchronized
            // 
            this.chkIsAppConfigFilesSynchronized.Location = new System.Drawing.Point(15, 175);
            this.chkIsAppConfigFilesSynchronized.Name = "chkIsAppConfigFilesSynchronized";
            this.chkIsAppConfigFilesSynchronized.Properties.Caption = " 7. Application Config Files Synchronized?";
            this.chkIsAppConfigFilesSynchronized.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkIsAppConfigFilesSynchronized.Size = new System.Drawing.Size(222, 19);
            this.chkIsAppConfigFilesSynchronized.TabIndex = 12;
            // 
            // qualaLinLabel7
            // 
            this.qualaLinLabel7.IsCommentLabel = true;
            this.qualaLinLabel7.Location = new System.Drawing.Point(278, 147);
            this.qualaLinLabel7.Name = "qualaLinLabel7";
            this.qualaLinLabel7.Size = new System.Drawing.Size(404, 31);
            this.qualaLinLabel7.TabIndex = 11;
            this.qualaLinLabel7.Text = "Any changes made to the Adhoc Report Sql Generator or Adhoc Report Editor should " +
                "be regression tested before deployment.";
            this.qualaLinLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // qualaLinLabel6
            // 
            this.qualaLinLabel6.IsCommentLabel = true;
            this.qualaLinLabel6.Location = new System.Drawing.Point(278, 129);
            this.qualaLinLabel6.Name = "qualaLinLabel6";
            this.qualaLinLabel6.Size = new System.Drawing.Size(406, 20);
            this.qualaLinLabel6.TabIndex = 9;
            this.qualaLinLabel6.Text = "Synchronize recently added/changed adhoc reports using Report Migration Tool.";
            this.qualaLinLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // qualaLinLabel4
            // 
            this.qualaLinLabel4.IsCommentLabel = true;
            this.qualaLinLabel4.Location = new System.Drawing.Point(278, 106);
            this.qualaLinLabel4.Name = "qualaLinLabel4";
            this.qualaLinLabel4.Size = new System.Drawing.Size(404, 20);
            this.qualaLinLabel4.TabIndex = 7;
            this.qualaLinLabel4.Text = "Synchronize using Redgate Sql Data Compare.";
            this.qualaLinLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkIsAdhocReportsRegressionTested
            // 
            this.chkIsAdhocReportsRegressionTested.Location = new System.Drawing.Point(15, 152);
            this.chkIsAdhocReportsRegressionTested.Name = "chkIsAdhocReportsRegressionTested";
            this.chkIsAdhocReportsRegressionTested.Properties.Caption = " 6. Adhoc Reports Regression Tested?";
            this.chkIsAdhocReportsRegressionTested.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkIsAdhocReportsRegressionTested.Size = new System.Drawing.Size(210, 19);
            this.chkIsAdhocReportsRegressionTested.TabIndex = 10;
            // 
            // chkIsAdhocReportsSynchronized
            // 
            this.chkIsAdhocReportsSynchronized.Location = new System.Drawing.Point(15, 129);
            this.chkIsAdhocReportsSynchronized.Name = "chkIsAdhocReportsSynchronized";
            this.chkIsAdhocReportsSynchronized.Properties.Caption = " 5. Adhoc Reports Synchronized?";
            this.chkIsAdhocReportsSynchronized.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkIsAdhocReportsSynchronized.Size = new System.Drawing.Size(198, 19);
            this.chkIsAdhocReportsSynchronized.TabIndex = 8;
            // 
            // chkIsAdhocReportFieldsSynchronized
            // 
            this.chkIsAdhocReportFieldsSynchronized.Location = new System.Drawing.Point(15, 106);
            this.chkIsAdhocReportFieldsSynchronized.Name = "chkIsAdhocReportFieldsSynchronized";
            this.chkIsAdhocReportFieldsSynchronized.Properties.Caption = " 4. Adhoc Report Fields Synchronized?";
            this.chkIsAdhocReportFieldsSynchronized.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkIsAdhocReportFieldsSynchronized.Size = new System.Drawing.Size(209, 19);
            this.chkIsAdhocReportFieldsSynchronized.TabIndex = 6;
            // 
            // qualaLinLabel3
            // 
            this.qualaLinLabel3.IsCommentLabel = true;
            this.qualaLinLabel3.Location = new System.Drawing.Point(278, 83);
            this.qualaLinLabel3.Name = "qualaLinLabel3";
            this.qualaLinLabel3.Size = new System.Drawing.Size(404, 20);
            this.qualaLinLabel3.TabIndex = 5;
            this.qualaLinLabel3.Text = "Synchronize Layouts using QualaLin Layout Migration Tool.";
            this.qualaLinLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkIsLayoutsSynchronized
            // 
            this.chkIsLayoutsSynchronized.Location = new System.Drawing.Point(15, 83);
            this.chkIsLayoutsSynchronized.Name = "chkIsLayoutsSynchronized";
            this.chkIsLayoutsSynchronized.Properties.Caption = " 3. Layouts Deployed?";
            this.chkIsLayoutsSynchronized.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkIsLayoutsSynchronized.Size = new System.Drawing.Size(198, 19);
            this.chkIsLayoutsSynchronized.TabIndex = 4;
            // 
            // qualaLinLabel2
            // 
            this.qualaLinLabel2.IsCommentLabel = true;
            this.qualaLinLabel2.Location = new System.Drawing.Point(278, 60);
            this.qualaLinLabel2.Name = "qualaLinLabel2";
            this.qualaLinLabel2.Size = new System.Drawing.Size(404, 20);
            this.qualaLinLabel2.TabIndex = 3;
            this.qualaLinLabel2.Text = "Synchronize Database Schema using Redgate Sql Compare.";
            this.qualaLinLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkIsDBSchemaSynchronized
            // 
            this.chkIsDBSchemaSynchronized.Location = new System.Drawing.Point(15, 60);
            this.chkIsDBSchemaSynchronized.Name = "chkIsDBSchemaSynchronized";
            this.chkIsDBSchemaSynchronized.Properties.Caption = " 2. Database Schema Synchronized?";
            this.chkIsDBSchemaSynchronized.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkIsDBSchemaSynchronized.Size = new System.Drawing.Size(198, 19);
            this.chkIsDBSchemaSynchronized.TabIndex = 2;
            // 
            // qualaLinLabel1
            // 
            this.qualaLinLabel1.IsCommentLabel = true;
            this.qualaLinLabel1.Location = new System.Drawing.Point(278, 37);
            this.qualaLinLabel1.Name = "qualaLinLabel1";
            this.qualaLinLabel1.Size = new System.Drawing.Size(404, 20);
            this.qualaLinLabel1.TabIndex = 1;
            this.qualaLinLabel1.Text = "Copy files from the Production Directory to the LastGoodKnown directory.";
            this.qualaLinLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkIsAppFilesBackup
            // 
            this.chkIsAppFilesBackup.Location = new System.Drawing.Point(15, 37);
            this.chkIsAppFilesBackup.Name = "chkIsAppFilesBackup";
            this.chkIsAppFilesBackup.Properties.Caption = " 1. Application Files Backup?";
            this.chkIsAppFilesBackup.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkIsAppFilesBackup.Size = new System.Drawing.Size(157, 19);
            this.chkIsAppFilesBackup.TabIndex = 0;
            // 
            // qualaLinLabel12
            // 
            this.qualaLinLabel12.IsCommentLabel = true;
            this.qualaLinLabel12.Location = new System.Drawing.Point(278, 244);
            this.qualaLinLabel12.Name = "qualaLinLabel12";
            this.qualaLinLabel12.Size = new System.Drawing.Size(404, 20);
            this.qualaLinLabel12.TabIndex = 19;
            this.qualaLinLabel12.Text = "Synchronize registered tasks.";
            this.qualaLinLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkIsTasksRegistered
            // 
            this.chkIsTasksRegistered.Location = new System.Drawing.Point(15, 244);
            this.chkIsTasksRegistered.Name = "chkIsTasksRegistered";
            this.chkIsTasksRegistered.Properties.Caption = "10. Tasks Registered?";
            this.chkIsTasksRegistered.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkIsTasksRegistered.Size = new System.Drawing.Size(236, 19);
            this.chkIsTasksRegistered.TabIndex = 18;
            // 
            // qualaLinLabel13
            // 
            this.qualaLinLabel13.IsCommentLabel = true;
            this.qualaLinLabel13.Location = new System.Drawing.Point(278, 313);
            this.qualaLinLabel13.Name = "qualaLinLabel13";
            this.qualaLinLabel13.Size = new System.Drawing.Size(404, 20);
            this.qualaLinLabel13.TabIndex = 25;
            this.qualaLinLabel13.Text = "E-mail the list of changes and enhancements to end users.";
            this.qualaLinLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkIsEmailSent
            // 
            this.chkIsEmailSent.Location = new System.Drawing.Point(15, 313);
            this.chkIsEmailSent.Name = "chkIsEmailSent";
            this.chkIsEmailSent.Properties.Caption = "13. E-mailed Changes to Users?";
            this.chkIsEmailSent.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkIsEmailSent.Size = new System.Drawing.Size(250, 19);
            this.chkIsEmailSent.TabIndex = 24;
            // 
            // qualaLinLabel14
            // 
            this.qualaLinLabel14.IsCommentLabel = true;
            this.qualaLinLabel14.Location = new System.Drawing.Point(278, 221);
            this.qualaLinLabel14.Name = "qualaLinLabel14";
            this.qualaLinLabel14.Size = new System.Drawing.Size(404, 20);
            this.qualaLinLabel14.TabIndex = 17;
            this.qualaLinLabel14.Text = "Synchronize Enums.";
            this.qualaLinLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkIsEnumsSynchronized
            // 
            this.chkIsEnumsSynchronized.Location = new System.Drawing.Point(15, 221);
            this.chkIsEnumsSynchronized.Name = "chkIsEnumSynchronized";
            this.chkIsEnumsSynchronized.Properties.Caption = " 9. Enums Synchronized?";
            this.chkIsEnumsSynchronized.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkIsEnumsSynchronized.Size = new System.Drawing.Size(236, 19);
            this.chkIsEnumsSynchronized.TabIndex = 16;
            // 
            // PucDeploymentLogEdit
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.qualaLinGroupControl1);
            this.Controls.Add(this.qualaLinGroupControl);
            this.Controls.Add(this.qualaLinHeader);
            this.Controls.Add(this.qualaLinFooter);
            this.Name = "PucDeploymentLogEdit";
            this.Size = new System.Drawing.Size(694, 601);
            this.Showing += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucLayoutDefinitionEdit_Showing);
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).EndInit();
            this.qualaLinFooter.ResumeLayout(false);
            this.qualaLinFooter.PerformLayout();
            this.qualaLinGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtDeployedOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeploymentSummary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeployedBy.Properties)).EndInit();
            this.qualaLinGroupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAppTestFromNonDevMachine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAppTestFromNonDevMachine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAppVersionUpdated.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAppVersionUpdated)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAppDeployedToProduction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAppDeployedToProduction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAppConfigFilesSynchronized.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAppConfigFilesSynchronized)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAdhocReportsRegressionTested.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAdhocReportsRegressionTested)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAdhocReportsSynchronized.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAdhocReportsSynchronized)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAdhocReportFieldsSynchronized.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAdhocReportFieldsSynchronized)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsLayoutsSynchronized.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsLayoutsSynchronized)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsDBSchemaSynchronized.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsDBSchemaSynchronized)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAppFilesBackup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAppFilesBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsTasksRegistered.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsTasksRegistered)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsEmailSent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsEmailSent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsEnumsSynchronized.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsEnumsSynchronized)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Setup Methods

        /// <summary>
        /// Initialize controls
        /// </summary>
        protected override void Initialize()
        {
            // Adds nothing to the base setup; setup that must come before binding belongs here,
            // since the Showing handler calls this first.
            base.Initialize();
        }

        /// <summary>
        /// Bind data to controls
        /// </summary>
        private void BindControls()
        {
            // Each binding pushes EditValue back into the current row of _entityDataTable, so
            // every column named here must exist in that table or the Add call throws.
            dtDeployedOn.DataBindings.Add("EditValue", _entityDataTable, "DeployedOn");
            // The deployer name is free text with no length or format check on this screen.
            txtDeployedBy.DataBindings.Add("EditValue", _entityDataTable, "DeployedBy");
            // The designer sets the memo to an empty string, but this binding overwrites it with
            // the row's value.
            txtDeploymentSummary.DataBindings.Add("EditValue", _entityDataTable, "DeploymentSummary");
            // Step 4; from here on, each checkbox's EditValue is written back as the column's
            // value for its step.
            chkIsAdhocReportFieldsSynchronized.DataBindings.Add("EditValue", _entityDataTable, "IsAdhocReportFieldsSynchronized");
            // Several checkbox names differ from their column names (this one maps to
            // IsAdhocReportSystemRegressionTestsRun); renaming either side silently breaks only
            // that pair, so match by column string, not by control name.
            chkIsAdhocReportsRegressionTested.DataBindings.Add("EditValue", _entityDataTable, "IsAdhocReportSystemRegressionTestsRun");
            // Step 5.
            chkIsAdhocReportsSynchronized.DataBindings.Add("EditValue", _entityDataTable, "IsAdhocReportsSynchronized");
            // Step 7 stores into a longer column name than the control suggests.
            chkIsAppConfigFilesSynchronized.DataBindings.Add("EditValue", _entityDataTable, "IsApplicationConfigurationFilesSynchronized");
            // Step 8.
            chkIsAppDeployedToProduction.DataBindings.Add("EditValue", _entityDataTable, "IsApplicationFilesDeployedToProduction");
            // Step 1, stored as the backup-before-deployment column.
            chkIsAppFilesBackup.DataBindings.Add("EditValue", _entityDataTable, "IsApplicationFilesBackedUpBeforeDeployment");
            // Step 12 on screen is stored as IsApplicationTestedFromCleanNonDeveloperWorkstation.
            chkIsAppTestFromNonDevMachine.DataBindings.Add("EditValue", _entityDataTable, "IsApplicationTestedFromCleanNonDeveloperWorkstation");
            // Step 11.
            chkIsAppVersionUpdated.DataBindings.Add("EditValue", _entityDataTable, "IsApplicationVersionInformationUpdated");
            // Step 2.
            chkIsDBSchemaSynchronized.DataBindings.Add("EditValue", _entityDataTable, "IsDatabaseSchemaSynchronized");
            // Steps 10, 9 and 13 follow; for these three the column name is the control name
            // without its "chk" prefix.
            chkIsTasksRegistered.DataBindings.Add("EditValue", _entityDataTable, "IsTasksRegistered");
            chkIsEnumsSynchronized.DataBindings.Add("EditValue", _entityDataTable, "IsEnumsSynchronized");
            chkIsEmailSent.DataBindings.Add("EditValue", _entityDataTable, "IsEmailSent");
            // The "3. Layouts Deployed?" box is chkIsLayoutsSynchronized but stores into
            // IsLayoutsDeployed.
            chkIsLayoutsSynchronized.DataBindings.Add("EditValue", _entityDataTable, "IsLayoutsDeployed");
        }
        #endregion

        #region Application Event Handlers
        /// <summary>
        /// Standard showing handler to perform initialization and binding.
        /// </summary>
        /// <param name="aSender">Component issuing event</param>
        private void PucLayoutDefinitionEdit_Showing(object aSender)
        {
            // Initialize must run before BindControls, because the bindings read _entityDataTable
            // and it has to be ready by then.
            Initialize();
            // Bindings are added each time Showing fires; adding a second binding for the same
            // EditValue property throws, so this handler must run once per control instance.
            BindControls();

            // Display running mode
            bool isProductionRelease = AppController.IsRunningAsProduction;
            // The footer text is decided once per Showing, from
            // AppController.IsRunningAsProduction at that moment; a mode change while the screen
            // is open is not reflected until it is shown again.
            lblProductionMode.Text = string.Format("Running in {0} mode. This deployment is {1} record.",
            	(isProductionRelease == true ? "Production" : "Non-Production"),
            	(isProductionRelease == true ? "considered an OFFICIAL" : "NOT CONSIDERED an official"));
        }
        #endregion
    }
}
