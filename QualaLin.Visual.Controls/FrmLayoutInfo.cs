/*
 * A read-only dialog that shows a layout definition and the active presentation, both taken from a
 * WinControlLayoutAdapterBase. The static Edit builds the form from the adapter, shows it modally
 * with the adapter's Adaptee as owner, and disposes it afterwards. The adapter constructor chains
 * to the parameterless one, so InitializeComponent creates the editors before any value is copied
 * into them. The definition section and the presentation section are filled independently, each
 * only when its source object is non-null; otherwise their editors keep the empty EditValue set by
 * the designer. Every editor is ReadOnly, and the only button is Close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Data.Utils;



namespace QualaLin.Visual.Controls
{
    public class FrmLayoutInfo : QualaLinForm
    {
        //---------------------------------------------------------------------
        #region private members
        //---------------------------------------------------------------------
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Read from the adapter in the constructor. It may be null, in which case the definition
        /// group and the footer tooltip stay unfilled.
        /// </summary>
        private LayoutDefinition _layoutDefinition;
		private QualaLinLabel label5;
		private QualaLinLabel label6;
		private QualaLinTextEdit txtApplicationName;
		private QualaLinLabel label3;
		private QualaLinMemoEdit memLayoutXml;
		private QualaLinLabel lblBindingName;
		private QualaLinMemoEdit memSqlStatement;
		private QualaLinTextEdit txtDefinitionName;
		private QualaLinFooter qualaLinFooter1;
		private QualaLinHeader qualaLinHeader1;
		private QualaLinGroupControl qualaLinGroupControl1;
		private QualaLinButton btnClose;
		private QualaLinTextEdit txtDefinitionVersion;
		private QualaLinLabel qualaLinLabel1;
		private QualaLinGroupControl qualaLinGroupControl2;
		private QualaLinTextEdit txtDefinitionDeployedBy;
		private QualaLinLabel qualaLinLabel3;
		private QualaLinTextEdit txtDefinitionDeployedOn;
		private QualaLinLabel qualaLinLabel2;
		private QualaLinMemoEdit memCustomFieldsXml;
		private QualaLinLabel qualaLinLabel6;
		private QualaLinTextEdit txtPresentationDescription;
		private QualaLinLabel qualaLinLabel5;
		private QualaLinTextEdit txtPresentationName;
		private QualaLinLabel qualaLinLabel4;
        //---------------------------------------------------------------------
        #endregion private members
        //---------------------------------------------------------------------

        #region Constructors
        
        //---------------------------------------------------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmLayoutInfo"/> class.
        /// </summary>
        public FrmLayoutInfo()
		{
            // This must run before any Text assignment, because the editor fields are null until
            // it creates them.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmLayoutInfo"/> class.
        /// </summary>
        /// <param name="aControlAdapter">A control adapter.</param>
        public FrmLayoutInfo(WinControlLayoutAdapterBase aControlAdapter)
            : this()
        {
            //-----------------------------------------------------------------
            // store the layout definition
            //-----------------------------------------------------------------
            _layoutDefinition = aControlAdapter.LayoutDefinition;

            // A null definition does not stop the presentation section below from being filled.
            if (_layoutDefinition != null)
            {
                //-----------------------------------------------------------------
                // layout definition information
                //-----------------------------------------------------------------
                txtDefinitionName.Text = _layoutDefinition.Name;
                txtApplicationName.Text = _layoutDefinition.ApplicationName;
                memSqlStatement.Text = _layoutDefinition.QueryStatement;
                txtDefinitionVersion.Text = _layoutDefinition.LayoutVersion;
                txtDefinitionDeployedBy.Text = _layoutDefinition.LastDeployedBy;
                // The value is shown through its default ToString, so its format is whatever that
                // type produces by default.
                txtDefinitionDeployedOn.Text = _layoutDefinition.LastDeployed.ToString();

                //-----------------------------------------------------------------
                // system information in footer
                //-----------------------------------------------------------------
                this.qualaLinFooter1.ToolTip.SetToolTip(qualaLinFooter1.InfoButton, _layoutDefinition.SystemInfo);
            }

            //-----------------------------------------------------------------
            // display active presentation information
            //-----------------------------------------------------------------
            LayoutPresentation _layoutPresentation = aControlAdapter.CurrentLayoutPresentation;
            // This is checked separately from the definition, so a presentation can be shown
            // without a definition and the reverse.
            if (_layoutPresentation != null)
            {
                txtPresentationName.Text = _layoutPresentation.Name;
                txtPresentationDescription.Text = _layoutPresentation.Description;
                memLayoutXml.Text = _layoutPresentation.PresentationXml;
                // The presentation's Tag is the value shown in the "Custom Fields Xml" memo.
                memCustomFieldsXml.Text = _layoutPresentation.Tag;
            }
		}
        //---------------------------------------------------------------------

        #endregion Constructors

        /// <summary>
        /// Edits the specified control adapter.
        /// </summary>
        /// <param name="aControlAdapter">A control adapter.</param>
        /// <returns>public static bool</returns>
        public static bool Edit(WinControlLayoutAdapterBase aControlAdapter)
        {
            // The using block disposes the dialog once ShowDialog returns, including when the
            // comparison below throws.
            using (FrmLayoutInfo _frmLayoutInfo = new FrmLayoutInfo(aControlAdapter))
            {
                // btnClose carries DialogResult.Cancel and is both AcceptButton and CancelButton.
                // So closing with it, with Enter or with Escape yields Cancel, and Edit returns
                // false on those paths.
                return _frmLayoutInfo.ShowDialog(aControlAdapter.Adaptee) == DialogResult.OK;
            }
        }

        //---------------------------------------------------------------------
        #region Windows Form Designer generated code
        //---------------------------------------------------------------------

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLayoutInfo));
			this.label5 = new QualaLin.Visual.Controls.QualaLinLabel();
			this.label6 = new QualaLin.Visual.Controls.QualaLinLabel();
			this.txtDefinitionName = new QualaLin.Visual.Controls.QualaLinTextEdit();
			this.lblBindingName = new QualaLin.Visual.Controls.QualaLinLabel();
			this.memSqlStatement = new QualaLin.Visual.Controls.QualaLinMemoEdit();
			this.txtApplicationName = new QualaLin.Visual.Controls.QualaLinTextEdit();
			this.label3 = new QualaLin.Visual.Controls.QualaLinLabel();
			this.memLayoutXml = new QualaLin.Visual.Controls.QualaLinMemoEdit();
			this.qualaLinFooter1 = new QualaLin.Visual.Controls.QualaLinFooter();
			this.btnClose = new QualaLin.Visual.Controls.QualaLinButton();
			this.qualaLinHeader1 = new QualaLin.Visual.Controls.QualaLinHeader();
			this.qualaLinGroupControl1 = new QualaLin.Visual.Controls.QualaLinGroupControl();
			this.txtDefinitionDeployedBy = new QualaLin.Visual.Controls.QualaLinTextEdit();
			this.qualaLinLabel3 = new QualaLin.Visual.Controls.QualaLinLabel();
			this.txtDefinitionDeployedOn = new QualaLin.Visual.Controls.QualaLinTextEdit();
			this.qualaLinLabel2 = new QualaLin.Visual.Controls.QualaLinLabel();
			this.txtDefinitionVersion = new QualaLin.Visual.Controls.QualaLinTextEdit();
			this.qualaLinLabel1 = new QualaLin.Visual.Controls.QualaLinLabel();
			this.qualaLinGroupControl2 = new QualaLin.Visual.Controls.QualaLinGroupControl();
			this.memCustomFieldsXml = new QualaLin.Visual.Controls.QualaLinMemoEdit();
			this.qualaLinLabel6 = new QualaLin.Visual.Controls.QualaLinLabel();
			this.txtPresentationDescription = new QualaLin.Visual.Controls.QualaLinTextEdit();
			this.qualaLinLabel5 = new QualaLin.Visual.Controls.QualaLinLabel();
			this.txtPresentationName = new QualaLin.Visual.Controls.QualaLinTextEdit();
			this.qualaLinLabel4 = new QualaLin.Visual.Controls.QualaLinLabel();
			((System.ComponentModel.ISupportInitialize)(this.txtDefinitionName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memSqlStatement.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtApplicationName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memLayoutXml.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter1)).BeginInit();
			this.qualaLinFooter1.SuspendLayout();
			this.qualaLinGroupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtDefinitionDeployedBy.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDefinitionDeployedOn.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDefinitionVersion.Properties)).BeginInit();
			this.qualaLinGroupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memCustomFieldsXml.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPresentationDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPresentationName.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(13, 66);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(79, 20);
			this.label5.TabIndex = 4;
			this.label5.Text = "SQL Statement";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(30, 64);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(62, 20);
			this.label6.TabIndex = 4;
			this.label6.Text = "Layout Xml";
			// 
			// txtDefinitionName
			// 
			this.txtDefinitionName.EditValue = "";
			this.txtDefinitionName.Location = new System.Drawing.Point(94, 40);
			this.txtDefinitionName.Name = "txtDefinitionName";
			this.txtDefinitionName.Properties.ReadOnly = true;
			this.txtDefinitionName.Size = new System.Drawing.Size(231, 20);
			this.txtDefinitionName.TabIndex = 1;
			// 
			// lblBindingName
			// 
			this.lblBindingName.Location = new System.Drawing.Point(30, 40);
			this.lblBindingName.Name = "lblBindingName";
			this.lblBindingName.Size = new System.Drawing.Size(62, 20);
			this.lblBindingName.TabIndex = 0;
			this.lblBindingName.Text = "Name";
			// 
			// memSqlStatement
			// 
			this.memSqlStatement.EditValue = "";
			this.memSqlStatement.Location = new System.Drawing.Point(94, 66);
			this.memSqlStatement.Name = "memSqlStatement";
			this.memSqlStatement.Properties.ReadOnly = true;
			this.memSqlStatement.Size = new System.Drawing.Size(512, 43);
			this.memSqlStatement.TabIndex = 5;
			// 
			// txtApplicationName
			// 
			this.txtApplicationName.EditValue = "";
			this.txtApplicationName.Location = new System.Drawing.Point(392, 40);
			this.txtApplicationName.Name = "txtApplicationName";
			this.txtApplicationName.Properties.ReadOnly = true;
			this.txtApplicationName.Size = new System.Drawing.Size(214, 20);
			this.txtApplicationName.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(328, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(62, 20);
			this.label3.TabIndex = 2;
			this.label3.Text = "Application";
			// 
			// memLayoutXml
			// 
			this.memLayoutXml.EditValue = "";
			this.memLayoutXml.Location = new System.Drawing.Point(94, 64);
			this.memLayoutXml.Name = "memLayoutXml";
			this.memLayoutXml.Properties.ReadOnly = true;
			this.memLayoutXml.Size = new System.Drawing.Size(512, 140);
			this.memLayoutXml.TabIndex = 5;
			// 
			// qualaLinFooter1
			// 
			this.qualaLinFooter1.Controls.Add(this.btnClose);
			this.qualaLinFooter1.Location = new System.Drawing.Point(0, 460);
			this.qualaLinFooter1.Name = "qualaLinFooter1";
			this.qualaLinFooter1.Size = new System.Drawing.Size(618, 37);
			this.qualaLinFooter1.TabIndex = 2;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Close;
			this.btnClose.Location = new System.Drawing.Point(527, 7);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 0;
			// 
			// qualaLinHeader1
			// 
			this.qualaLinHeader1.Caption = "Layout Information";
			this.qualaLinHeader1.Description = "Shows detail information about the Layout Definition.";
			this.qualaLinHeader1.Image = ((System.Drawing.Image)(resources.GetObject("qualaLinHeader1.Image")));
			this.qualaLinHeader1.ImageOffset = new System.Drawing.Point(-1, 0);
			this.qualaLinHeader1.Location = new System.Drawing.Point(0, 0);
			this.qualaLinHeader1.Name = "qualaLinHeader1";
			this.qualaLinHeader1.Size = new System.Drawing.Size(618, 42);
			// 
			// qualaLinGroupControl1
			// 
			this.qualaLinGroupControl1.Caption = "Definition";
			this.qualaLinGroupControl1.Controls.Add(this.txtDefinitionDeployedBy);
			this.qualaLinGroupControl1.Controls.Add(this.qualaLinLabel3);
			this.qualaLinGroupControl1.Controls.Add(this.txtDefinitionDeployedOn);
			this.qualaLinGroupControl1.Controls.Add(this.qualaLinLabel2);
			this.qualaLinGroupControl1.Controls.Add(this.txtDefinitionVersion);
			this.qualaLinGroupControl1.Controls.Add(this.qualaLinLabel1);
			this.qualaLinGroupControl1.Controls.Add(this.memSqlStatement);
			this.qualaLinGroupControl1.Controls.Add(this.txtDefinitionName);
			this.qualaLinGroupControl1.Controls.Add(this.label5);
			this.qualaLinGroupControl1.Controls.Add(this.txtApplicationName);
			this.qualaLinGroupControl1.Controls.Add(this.lblBindingName);
			this.qualaLinGroupControl1.Controls.Add(this.label3);
			this.qualaLinGroupControl1.DockAndCaptionPadding.Bottom = 0;
			this.qualaLinGroupControl1.Location = new System.Drawing.Point(0, 42);
			this.qualaLinGroupControl1.Name = "qualaLinGroupControl1";
			this.qualaLinGroupControl1.Size = new System.Drawing.Size(618, 135);
			this.qualaLinGroupControl1.TabIndex = 0;
			// 
			// txtDefinitionDeployedBy
			// 
			this.txtDefinitionDeployedBy.EditValue = "";
			this.txtDefinitionDeployedBy.Location = new System.Drawing.Point(234, 115);
			this.txtDefinitionDeployedBy.Name = "txtDefinitionDeployedBy";
			this.txtDefinitionDeployedBy.Properties.ReadOnly = true;
			this.txtDefinitionDeployedBy.Size = new System.Drawing.Size(91, 20);
			this.txtDefinitionDeployedBy.TabIndex = 9;
			// 
			// qualaLinLabel3
			// 
			this.qualaLinLabel3.Location = new System.Drawing.Point(165, 115);
			this.qualaLinLabel3.Name = "qualaLinLabel3";
			this.qualaLinLabel3.Size = new System.Drawing.Size(66, 20);
			this.qualaLinLabel3.TabIndex = 8;
			this.qualaLinLabel3.Text = "Deployed by";
			// 
			// txtDefinitionDeployedOn
			// 
			this.txtDefinitionDeployedOn.EditValue = "";
			this.txtDefinitionDeployedOn.Location = new System.Drawing.Point(392, 115);
			this.txtDefinitionDeployedOn.Name = "txtDefinitionDeployedOn";
			this.txtDefinitionDeployedOn.Properties.ReadOnly = true;
			this.txtDefinitionDeployedOn.Size = new System.Drawing.Size(214, 20);
			this.txtDefinitionDeployedOn.TabIndex = 11;
			// 
			// qualaLinLabel2
			// 
			this.qualaLinLabel2.Location = new System.Drawing.Point(322, 115);
			this.qualaLinLabel2.Name = "qualaLinLabel2";
			this.qualaLinLabel2.Size = new System.Drawing.Size(68, 20);
			this.qualaLinLabel2.TabIndex = 10;
			this.qualaLinLabel2.Text = "Deployed on";
			// 
			// txtDefinitionVersion
			// 
			this.txtDefinitionVersion.EditValue = "";
			this.txtDefinitionVersion.Location = new System.Drawing.Point(94, 115);
			this.txtDefinitionVersion.Name = "txtDefinitionVersion";
			this.txtDefinitionVersion.Properties.ReadOnly = true;
			this.txtDefinitionVersion.Size = new System.Drawing.Size(68, 20);
			this.txtDefinitionVersion.TabIndex = 7;
			// 
			// qualaLinLabel1
			// 
			this.qualaLinLabel1.Location = new System.Drawing.Point(30, 115);
			this.qualaLinLabel1.Name = "qualaLinLabel1";
			this.qualaLinLabel1.Size = new System.Drawing.Size(62, 20);
			this.qualaLinLabel1.TabIndex = 6;
			this.qualaLinLabel1.Text = "Version";
			// 
			// qualaLinGroupControl2
			// 
			this.qualaLinGroupControl2.Caption = "Active Presentation";
			this.qualaLinGroupControl2.Controls.Add(this.memCustomFieldsXml);
			this.qualaLinGroupControl2.Controls.Add(this.qualaLinLabel6);
			this.qualaLinGroupControl2.Controls.Add(this.txtPresentationDescription);
			this.qualaLinGroupControl2.Controls.Add(this.qualaLinLabel5);
			this.qualaLinGroupControl2.Controls.Add(this.txtPresentationName);
			this.qualaLinGroupControl2.Controls.Add(this.qualaLinLabel4);
			this.qualaLinGroupControl2.Controls.Add(this.memLayoutXml);
			this.qualaLinGroupControl2.Controls.Add(this.label6);
			this.qualaLinGroupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.qualaLinGroupControl2.DockAndCaptionPadding.Top = 10;
			this.qualaLinGroupControl2.GroupControlType = QualaLin.Visual.Controls.QualaLinGroupControlType.Bottom;
			this.qualaLinGroupControl2.Location = new System.Drawing.Point(0, 177);
			this.qualaLinGroupControl2.Name = "qualaLinGroupControl2";
			this.qualaLinGroupControl2.Size = new System.Drawing.Size(618, 283);
			this.qualaLinGroupControl2.TabIndex = 1;
			// 
			// memCustomFieldsXml
			// 
			this.memCustomFieldsXml.EditValue = "";
			this.memCustomFieldsXml.Location = new System.Drawing.Point(94, 210);
			this.memCustomFieldsXml.Name = "memCustomFieldsXml";
			this.memCustomFieldsXml.Properties.ReadOnly = true;
			this.memCustomFieldsXml.Size = new System.Drawing.Size(512, 61);
			this.memCustomFieldsXml.TabIndex = 7;
			// 
			// qualaLinLabel6
			// 
			this.qualaLinLabel6.Location = new System.Drawing.Point(0, 210);
			this.qualaLinLabel6.Name = "qualaLinLabel6";
			this.qualaLinLabel6.Size = new System.Drawing.Size(92, 28);
			this.qualaLinLabel6.TabIndex = 6;
			this.qualaLinLabel6.Text = "Custom Fields Xml";
			// 
			// txtPresentationDescription
			// 
			this.txtPresentationDescription.EditValue = "";
			this.txtPresentationDescription.Location = new System.Drawing.Point(392, 38);
			this.txtPresentationDescription.Name = "txtPresentationDescription";
			this.txtPresentationDescription.Properties.ReadOnly = true;
			this.txtPresentationDescription.Size = new System.Drawing.Size(214, 20);
			this.txtPresentationDescription.TabIndex = 3;
			// 
			// qualaLinLabel5
			// 
			this.qualaLinLabel5.Location = new System.Drawing.Point(328, 38);
			this.qualaLinLabel5.Name = "qualaLinLabel5";
			this.qualaLinLabel5.Size = new System.Drawing.Size(62, 20);
			this.qualaLinLabel5.TabIndex = 2;
			this.qualaLinLabel5.Text = "Description";
			// 
			// txtPresentationName
			// 
			this.txtPresentationName.EditValue = "";
			this.txtPresentationName.Location = new System.Drawing.Point(94, 38);
			this.txtPresentationName.Name = "txtPresentationName";
			this.txtPresentationName.Properties.ReadOnly = true;
			this.txtPresentationName.Size = new System.Drawing.Size(231, 20);
			this.txtPresentationName.TabIndex = 1;
			// 
			// qualaLinLabel4
			// 
			this.qualaLinLabel4.Location = new System.Drawing.Point(30, 38);
			this.qualaLinLabel4.Name = "qualaLinLabel4";
			this.qualaLinLabel4.Size = new System.Drawing.Size(62, 20);
			this.qualaLinLabel4.TabIndex = 0;
			this.qualaLinLabel4.Text = "Name";
			// 
			// FrmLayoutInfo
			// 
			this.AcceptButton = this.btnClose;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(618, 497);
			this.Controls.Add(this.qualaLinGroupControl2);
			this.Controls.Add(this.qualaLinGroupControl1);
			this.Controls.Add(this.qualaLinHeader1);
			this.Controls.Add(this.qualaLinFooter1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmLayoutInfo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Deal Insight";
			((System.ComponentModel.ISupportInitialize)(this.txtDefinitionName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memSqlStatement.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtApplicationName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memLayoutXml.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter1)).EndInit();
			this.qualaLinFooter1.ResumeLayout(false);
			this.qualaLinFooter1.PerformLayout();
			this.qualaLinGroupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtDefinitionDeployedBy.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDefinitionDeployedOn.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDefinitionVersion.Properties)).EndInit();
			this.qualaLinGroupControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.memCustomFieldsXml.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPresentationDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPresentationName.Properties)).EndInit();
			this.ResumeLayout(false);

		}
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        //---------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose call (disposing true) releases the components container.
            // The null check covers forms where it was never created.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base Form call disposes the child controls and releases the window handle in
            // both paths.
            base.Dispose(disposing);
        }
        //---------------------------------------------------------------------

    }
}
