using QualaLin.Visual.Controls;
namespace QualaLin.Visual.Plugins.SystemPlugin
{
    public partial class PucLayoutPresentationEdit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            QualaLin.Visual.Controls.BarManagerExtension bmeBase = new QualaLin.Visual.Controls.BarManagerExtension();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PucLayoutPresentationEdit));
            this.qualaLinFooter = new QualaLin.Visual.Controls.QualaLinFooter();
            this.btnCancel = new QualaLin.Visual.Controls.QualaLinButton();
            this.btnOk = new QualaLin.Visual.Controls.QualaLinButton();
            this.qualaLinHeader = new QualaLin.Visual.Controls.QualaLinHeader();
            this.qualaLinGroupControl = new QualaLin.Visual.Controls.QualaLinGroupControl();
            this.lblTag = new QualaLin.Visual.Controls.QualaLinLabel();
            this.memoTag = new QualaLin.Visual.Controls.QualaLinMemoEdit();
            this.lkpLayoutCategory = new QualaLin.Visual.Controls.QualaLinLookUpEdit();
            this.lblLayoutCategory = new QualaLin.Visual.Controls.QualaLinLabel();
            this.lblPresentationXml = new QualaLin.Visual.Controls.QualaLinLabel();
            this.memoPresentationXml = new QualaLin.Visual.Controls.QualaLinMemoEdit();
            this.lblDescription = new QualaLin.Visual.Controls.QualaLinLabel();
            this.txtDescription = new QualaLin.Visual.Controls.QualaLinTextEdit();
            this.lblName = new QualaLin.Visual.Controls.QualaLinLabel();
            this.txtName = new QualaLin.Visual.Controls.QualaLinTextEdit();
            this.gridPresentation = new QualaLin.Visual.Controls.QualaLinGrid();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonTestPresentation = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).BeginInit();
            this.qualaLinFooter.SuspendLayout();
            this.qualaLinGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoTag.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpLayoutCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoPresentationXml.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPresentation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // qualaLinFooter
            // 
            this.qualaLinFooter.ComponentHost = this;
            this.qualaLinFooter.Controls.Add(this.btnCancel);
            this.qualaLinFooter.Controls.Add(this.btnOk);
            this.qualaLinFooter.Location = new System.Drawing.Point(0, 461);
            this.qualaLinFooter.Name = "qualaLinFooter";
            this.qualaLinFooter.Size = new System.Drawing.Size(564, 37);
            this.qualaLinFooter.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(473, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Ok;
            this.btnOk.Location = new System.Drawing.Point(387, 7);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 24);
            this.btnOk.TabIndex = 0;
            // 
            // qualaLinHeader
            // 
            this.qualaLinHeader.ComponentHost = this;
            this.qualaLinHeader.Image = ((System.Drawing.Image)(resources.GetObject("qualaLinHeader.Image")));
            this.qualaLinHeader.Location = new System.Drawing.Point(0, 0);
            this.qualaLinHeader.Name = "qualaLinHeader";
            this.qualaLinHeader.Size = new System.Drawing.Size(564, 42);
            // 
            // qualaLinGroupControl
            // 
            this.qualaLinGroupControl.CaptionType = QualaLin.Visual.Controls.QualaLinGroupControlCaptionType.None;
            this.qualaLinGroupControl.Controls.Add(this.lblTag);
            this.qualaLinGroupControl.Controls.Add(this.memoTag);
            this.qualaLinGroupControl.Controls.Add(this.lkpLayoutCategory);
            this.qualaLinGroupControl.Controls.Add(this.lblLayoutCategory);
            this.qualaLinGroupControl.Controls.Add(this.lblPresentationXml);
            this.qualaLinGroupControl.Controls.Add(this.memoPresentationXml);
            this.qualaLinGroupControl.Controls.Add(this.lblDescription);
            this.qualaLinGroupControl.Controls.Add(this.txtDescription);
            this.qualaLinGroupControl.Controls.Add(this.lblName);
            this.qualaLinGroupControl.Controls.Add(this.txtName);
            this.qualaLinGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.qualaLinGroupControl.GroupControlType = QualaLin.Visual.Controls.QualaLinGroupControlType.Custom;
            this.qualaLinGroupControl.Location = new System.Drawing.Point(0, 42);
            this.qualaLinGroupControl.Name = "qualaLinGroupControl";
            this.qualaLinGroupControl.Size = new System.Drawing.Size(564, 266);
            this.qualaLinGroupControl.TabIndex = 0;
            // 
            // lblTag
            // 
            this.lblTag.Location = new System.Drawing.Point(11, 196);
            this.lblTag.Name = "lblTag";
            this.lblTag.Size = new System.Drawing.Size(67, 20);
            this.lblTag.TabIndex = 8;
            this.lblTag.Text = "Tag";
            // 
            // memoTag
            // 
            this.memoTag.EditValue = "";
            this.memoTag.Location = new System.Drawing.Point(81, 196);
            this.memoTag.Name = "memoTag";
            this.memoTag.Size = new System.Drawing.Size(471, 58);
            this.memoTag.TabIndex = 9;
            // 
            // lkpLayoutCategory
            // 
            this.lkpLayoutCategory.Location = new System.Drawing.Point(81, 64);
            this.lkpLayoutCategory.Name = "lkpLayoutCategory";
            this.lkpLayoutCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpLayoutCategory.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
            this.lkpLayoutCategory.Properties.DisplayMember = "Name";
            this.lkpLayoutCategory.Properties.PopupWidth = 100;
            this.lkpLayoutCategory.Properties.ValueMember = "Id";
            this.lkpLayoutCategory.Size = new System.Drawing.Size(152, 20);
            this.lkpLayoutCategory.TabIndex = 5;
            this.lkpLayoutCategory.EditValueChanged += new System.EventHandler(this.lkpLayoutCategory_EditValueChanged);
            // 
            // lblLayoutCategory
            // 
            this.lblLayoutCategory.Location = new System.Drawing.Point(11, 64);
            this.lblLayoutCategory.Name = "lblLayoutCategory";
            this.lblLayoutCategory.Size = new System.Drawing.Size(67, 20);
            this.lblLayoutCategory.TabIndex = 4;
            this.lblLayoutCategory.Text = "Category";
            // 
            // lblPresentationXml
            // 
            this.lblPresentationXml.Location = new System.Drawing.Point(11, 90);
            this.lblPresentationXml.Name = "lblPresentationXml";
            this.lblPresentationXml.Size = new System.Drawing.Size(67, 31);
            this.lblPresentationXml.TabIndex = 6;
            this.lblPresentationXml.Text = "Presentation XML";
            // 
            // memoPresentationXml
            // 
            this.memoPresentationXml.EditValue = "";
            this.memoPresentationXml.Location = new System.Drawing.Point(81, 90);
            this.memoPresentationXml.Name = "memoPresentationXml";
            this.memoPresentationXml.Size = new System.Drawing.Size(471, 100);
            this.memoPresentationXml.TabIndex = 7;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(11, 38);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(67, 20);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(81, 38);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(471, 20);
            this.txtDescription.TabIndex = 3;
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(11, 12);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(67, 20);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(81, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(471, 20);
            this.txtName.TabIndex = 1;
            // 
            // gridPresentation
            // 
            this.gridPresentation.BorderLines.Top = true;
            this.gridPresentation.Dock = System.Windows.Forms.DockStyle.Bottom;
            bmeBase.BarManager = this.barManager;
            bmeBase.Location = QualaLin.Visual.Controls.InsertLocation.BeforeRowCountButton;
            this.gridPresentation.GridBarManagerExtensionList.Add(bmeBase);
            this.gridPresentation.GridEntityEditSupport.EditEntityPluginGuid = "";
            this.gridPresentation.GridLayout.BindingName = "";
            this.gridPresentation.GridLayout.PresentationSupplier = QualaLin.BusinessObjects.General.PresentationSupplierEnum.Custom;
            this.gridPresentation.GridPrintInfo.ReportTitle = "Presentation";
            this.gridPresentation.Location = new System.Drawing.Point(0, 308);
            this.gridPresentation.Name = "gridPresentation";
            this.gridPresentation.Size = new System.Drawing.Size(564, 153);
            this.gridPresentation.TabIndex = 1;
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonTestPresentation});
            this.barManager.MaxItemId = 1;
            // 
            // barButtonTestPresentation
            // 
            this.barButtonTestPresentation.Caption = "Test Presentation";
            this.barButtonTestPresentation.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonTestPresentation.Glyph")));
            this.barButtonTestPresentation.Hint = "Apply Presentation XML to grid";
            this.barButtonTestPresentation.Id = 0;
            this.barButtonTestPresentation.Name = "barButtonTestPresentation";
            this.barButtonTestPresentation.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonTestPresentation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonTestPresentation_ItemClick);
            // 
            // PucLayoutPresentationEdit
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.qualaLinGroupControl);
            this.Controls.Add(this.gridPresentation);
            this.Controls.Add(this.qualaLinHeader);
            this.Controls.Add(this.qualaLinFooter);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PucLayoutPresentationEdit";
            this.Size = new System.Drawing.Size(564, 498);
            this.Showing += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucLayoutPresentationEdit_Showing);
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).EndInit();
            this.qualaLinFooter.ResumeLayout(false);
            this.qualaLinFooter.PerformLayout();
            this.qualaLinGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoTag.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpLayoutCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoPresentationXml.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPresentation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private QualaLinFooter qualaLinFooter;
        private QualaLinButton btnOk;
        private QualaLinButton btnCancel;
        private QualaLinHeader qualaLinHeader;
        private QualaLinGroupControl qualaLinGroupControl;
        private QualaLinLabel lblName;
        private QualaLinTextEdit txtName;
        private QualaLinLabel lblDescription;
        private QualaLinTextEdit txtDescription;
        private QualaLinLabel lblPresentationXml;
        private QualaLinMemoEdit memoPresentationXml;
        private QualaLinLookUpEdit lkpLayoutCategory;
        private QualaLinLabel lblLayoutCategory;
        private QualaLinLabel lblTag;
        private QualaLinMemoEdit memoTag;
        private QualaLinGrid gridPresentation;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonTestPresentation;
    }
}
