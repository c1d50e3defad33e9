namespace QualaLin.Visual.Controls
{
    partial class FrmCustomFieldEdit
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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "Avg",
            "Avg (expression)",
            "Avg (AverageCapitalBase)"}, -1);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "Convert",
            "Convert (expression, type)",
            "Convert(MarketValue, 'System.Int32')"}, -1);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
            "Count",
            "Count (expression)",
            "Count (Items)"}, -1);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {
            "Iif",
            "Iif (expression, trueexp, falseexp)",
            "Iif(MarketValue<0, 'Short', 'Long')"}, -1);
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new string[] {
            "IsNull",
            "IsNull (expression, replacementvalue)",
            "IsNull(price,-1)"}, -1);
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new string[] {
            "Len",
            "Len (expression)",
            "Len(SecurityTypeCode)"}, -1);
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem(new string[] {
            "Max",
            "Max (expression)",
            "Max(AverageCapitalBase)"}, -1);
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem(new string[] {
            "Min",
            "Min (expression)",
            "Min(AverageCapitalBase)"}, -1);
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem(new string[] {
            "StDev",
            "StDev (Statiscal standard deviation)",
            "StDev(AverageCapitalBase)"}, -1);
            System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem(new string[] {
            "SubString",
            "SubString (expression, start, length)",
            "SubString(\"ABC\",2,1) returns \"B\""}, -1);
            System.Windows.Forms.ListViewItem listViewItem11 = new System.Windows.Forms.ListViewItem(new string[] {
            "Sum",
            "Sum (expression)",
            "Sum(AverageCapitalBase)"}, -1);
            System.Windows.Forms.ListViewItem listViewItem12 = new System.Windows.Forms.ListViewItem(new string[] {
            "Trim",
            "Trim (expression)",
            "Trim (\" 123 \") returns \"123\""}, -1);
            System.Windows.Forms.ListViewItem listViewItem13 = new System.Windows.Forms.ListViewItem(new string[] {
            "Var",
            "Var (Statiscal variance)",
            "Var(AverageCapitalBase)"}, -1);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCustomFieldEdit));
            this.txtLongCaption = new QualaLinTextEdit();
            this.lblLongCaption = new QualaLinLabel();
            this.txtShortCaption = new QualaLinTextEdit();
            this.lkpFormatType = new QualaLinLookUpEdit();
            this.chkIsVisible = new QualaLinCheckEdit();
            this.lkpAlignment = new QualaLinLookUpEdit();
            this.lkpSummaryType = new QualaLinLookUpEdit();
            this.tabPageDefinition = new DevExpress.XtraTab.XtraTabPage();
            this.qualaLinGroupControl4 = new QualaLinGroupControl();
            this.lblSummaryType = new QualaLinLabel();
            this.lblSummaryDisplayFormat = new QualaLinLabel();
            this.txtSummaryDisplayFormat = new QualaLinTextEdit();
            this.qualaLinGroupControl3 = new QualaLinGroupControl();
            this.lblDisplayFormat = new QualaLinLabel();
            this.txtDisplayFormat = new QualaLinTextEdit();
            this.lblFormatType = new QualaLinLabel();
            this.qualaLinGroupControl2 = new QualaLinGroupControl();
            this.lblComment = new QualaLinLabel();
            this.memComment = new QualaLinMemoEdit();
            this.lblShortCaption = new QualaLinLabel();
            this.lblAlignment = new QualaLinLabel();
            this.qualaLinGroupControl1 = new QualaLinGroupControl();
            this.lblDataSetFieldName = new QualaLinLabel();
            this.label26 = new QualaLinLabel();
            this.label1 = new QualaLinLabel();
            this.txtFieldPrecedence = new QualaLinTextEdit();
            this.txtDataSetFieldName = new QualaLinTextEdit();
            this.lblFieldPrecendenceOrder = new QualaLinLabel();
            this.lkpFieldType = new QualaLinLookUpEdit();
            this.tabPageFieldExpression = new DevExpress.XtraTab.XtraTabPage();
            this.qualaLinPanel2 = new QualaLinPanel();
            this.lvFunctions = new System.Windows.Forms.ListView();
            this.hdrFunction = new System.Windows.Forms.ColumnHeader();
            this.hdrSyntax = new System.Windows.Forms.ColumnHeader();
            this.hdrExample = new System.Windows.Forms.ColumnHeader();
            this.pnlAvailableFields = new QualaLinPanel();
            this.lvAvailableFields = new System.Windows.Forms.ListView();
            this.chShortCaption = new System.Windows.Forms.ColumnHeader();
            this.chFieldName = new System.Windows.Forms.ColumnHeader();
            this.lblAvailableFunctions = new QualaLinLabel();
            this.memFieldExpression = new QualaLinMemoEdit();
            this.lblAvailableFields = new QualaLinLabel();
            this.lblExpression = new QualaLinLabel();
            this.tabCustomFields = new QualaLinTab();
            this.qualaLinHeader1 = new QualaLinHeader();
            this.qualaLinFooter1 = new QualaLinFooter();
            this.btnCancel = new QualaLinButton();
            this.btnOk = new QualaLinButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtLongCaption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShortCaption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpFormatType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsVisible)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpAlignment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpSummaryType.Properties)).BeginInit();
            this.tabPageDefinition.SuspendLayout();
            this.qualaLinGroupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSummaryDisplayFormat.Properties)).BeginInit();
            this.qualaLinGroupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDisplayFormat.Properties)).BeginInit();
            this.qualaLinGroupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memComment.Properties)).BeginInit();
            this.qualaLinGroupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFieldPrecedence.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDataSetFieldName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpFieldType.Properties)).BeginInit();
            this.tabPageFieldExpression.SuspendLayout();
            this.qualaLinPanel2.SuspendLayout();
            this.pnlAvailableFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memFieldExpression.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCustomFields)).BeginInit();
            this.tabCustomFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter1)).BeginInit();
            this.qualaLinFooter1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtLongCaption
            // 
            this.txtLongCaption.EditValue = "Long Caption";
            this.txtLongCaption.Location = new System.Drawing.Point(87, 38);
            this.txtLongCaption.Name = "txtLongCaption";
            this.txtLongCaption.Size = new System.Drawing.Size(202, 20);
            this.txtLongCaption.TabIndex = 12;
            // 
            // lblLongCaption
            // 
            this.lblLongCaption.Location = new System.Drawing.Point(13, 38);
            this.lblLongCaption.Name = "lblLongCaption";
            this.lblLongCaption.Size = new System.Drawing.Size(71, 20);
            this.lblLongCaption.TabIndex = 0;
            this.lblLongCaption.Text = "Long Caption";
            // 
            // txtShortCaption
            // 
            this.txtShortCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtShortCaption.EditValue = "Short Caption";
            this.txtShortCaption.Location = new System.Drawing.Point(369, 38);
            this.txtShortCaption.Name = "txtShortCaption";
            this.txtShortCaption.Size = new System.Drawing.Size(236, 20);
            this.txtShortCaption.TabIndex = 14;
            // 
            // lkpFormatType
            // 
            this.lkpFormatType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lkpFormatType.Location = new System.Drawing.Point(369, 38);
            this.lkpFormatType.Name = "lkpFormatType";
            this.lkpFormatType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpFormatType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Format Type", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
            this.lkpFormatType.Properties.DisplayMember = "Name";
            this.lkpFormatType.Properties.DropDownRows = 4;
            this.lkpFormatType.Properties.PopupWidth = 102;
            this.lkpFormatType.Properties.ValueMember = "Id";
            this.lkpFormatType.Size = new System.Drawing.Size(236, 20);
            this.lkpFormatType.TabIndex = 25;
            this.lkpFormatType.EditValueChanged += new System.EventHandler(this.lkpFormatType_EditValueChanged);
            // 
            // chkIsVisible
            // 
            this.chkIsVisible.Location = new System.Drawing.Point(328, 88);
            this.chkIsVisible.Name = "chkIsVisible";
            this.chkIsVisible.Properties.Caption = "Visible?";
            this.chkIsVisible.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkIsVisible.Size = new System.Drawing.Size(57, 19);
            this.chkIsVisible.TabIndex = 19;
            // 
            // lkpAlignment
            // 
            this.lkpAlignment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lkpAlignment.Location = new System.Drawing.Point(369, 64);
            this.lkpAlignment.Name = "lkpAlignment";
            this.lkpAlignment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpAlignment.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Alignment", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
            this.lkpAlignment.Properties.DisplayMember = "Name";
            this.lkpAlignment.Properties.DropDownRows = 3;
            this.lkpAlignment.Properties.PopupWidth = 102;
            this.lkpAlignment.Properties.ValueMember = "Id";
            this.lkpAlignment.Size = new System.Drawing.Size(236, 20);
            this.lkpAlignment.TabIndex = 18;
            // 
            // lkpSummaryType
            // 
            this.lkpSummaryType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lkpSummaryType.Location = new System.Drawing.Point(369, 38);
            this.lkpSummaryType.Name = "lkpSummaryType";
            this.lkpSummaryType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpSummaryType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Summary Action", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
            this.lkpSummaryType.Properties.DisplayMember = "Name";
            this.lkpSummaryType.Properties.PopupWidth = 102;
            this.lkpSummaryType.Properties.ValueMember = "Id";
            this.lkpSummaryType.Size = new System.Drawing.Size(236, 20);
            this.lkpSummaryType.TabIndex = 31;
            this.lkpSummaryType.EditValueChanged += new System.EventHandler(this.lkpSummaryType_EditValueChanged);
            // 
            // tabPageDefinition
            // 
            this.tabPageDefinition.Controls.Add(this.qualaLinGroupControl4);
            this.tabPageDefinition.Controls.Add(this.qualaLinGroupControl3);
            this.tabPageDefinition.Controls.Add(this.qualaLinGroupControl2);
            this.tabPageDefinition.Controls.Add(this.qualaLinGroupControl1);
            this.tabPageDefinition.Name = "tabPageDefinition";
            this.tabPageDefinition.Size = new System.Drawing.Size(617, 325);
            this.tabPageDefinition.Text = "Column Definition";
            // 
            // qualaLinGroupControl4
            // 
            this.qualaLinGroupControl4.Caption = "Column Summary Format";
            this.qualaLinGroupControl4.Controls.Add(this.lkpSummaryType);
            this.qualaLinGroupControl4.Controls.Add(this.lblSummaryType);
            this.qualaLinGroupControl4.Controls.Add(this.lblSummaryDisplayFormat);
            this.qualaLinGroupControl4.Controls.Add(this.txtSummaryDisplayFormat);
            this.qualaLinGroupControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.qualaLinGroupControl4.DockAndCaptionPadding.Top = 10;
            this.qualaLinGroupControl4.GroupControlType = QualaLinGroupControlType.Bottom;
            this.qualaLinGroupControl4.Location = new System.Drawing.Point(0, 250);
            this.qualaLinGroupControl4.Name = "qualaLinGroupControl4";
            this.qualaLinGroupControl4.Size = new System.Drawing.Size(617, 75);
            this.qualaLinGroupControl4.TabIndex = 35;
            // 
            // lblSummaryType
            // 
            this.lblSummaryType.Location = new System.Drawing.Point(304, 38);
            this.lblSummaryType.Name = "lblSummaryType";
            this.lblSummaryType.Size = new System.Drawing.Size(62, 20);
            this.lblSummaryType.TabIndex = 32;
            this.lblSummaryType.Text = "Action";
            // 
            // lblSummaryDisplayFormat
            // 
            this.lblSummaryDisplayFormat.Location = new System.Drawing.Point(42, 38);
            this.lblSummaryDisplayFormat.Name = "lblSummaryDisplayFormat";
            this.lblSummaryDisplayFormat.Size = new System.Drawing.Size(42, 20);
            this.lblSummaryDisplayFormat.TabIndex = 33;
            this.lblSummaryDisplayFormat.Text = "Format";
            // 
            // txtSummaryDisplayFormat
            // 
            this.txtSummaryDisplayFormat.EditValue = "Display Format";
            this.txtSummaryDisplayFormat.Location = new System.Drawing.Point(87, 38);
            this.txtSummaryDisplayFormat.Name = "txtSummaryDisplayFormat";
            this.txtSummaryDisplayFormat.Properties.MaxLength = 50;
            this.txtSummaryDisplayFormat.Size = new System.Drawing.Size(202, 20);
            this.txtSummaryDisplayFormat.TabIndex = 29;
            // 
            // qualaLinGroupControl3
            // 
            this.qualaLinGroupControl3.Caption = "Column Format";
            this.qualaLinGroupControl3.Controls.Add(this.lkpFormatType);
            this.qualaLinGroupControl3.Controls.Add(this.lblDisplayFormat);
            this.qualaLinGroupControl3.Controls.Add(this.txtDisplayFormat);
            this.qualaLinGroupControl3.Controls.Add(this.lblFormatType);
            this.qualaLinGroupControl3.DockAndCaptionPadding.Bottom = 0;
            this.qualaLinGroupControl3.DockAndCaptionPadding.Top = 10;
            this.qualaLinGroupControl3.GroupControlType = QualaLinGroupControlType.Middle;
            this.qualaLinGroupControl3.Location = new System.Drawing.Point(0, 192);
            this.qualaLinGroupControl3.Name = "qualaLinGroupControl3";
            this.qualaLinGroupControl3.Size = new System.Drawing.Size(617, 58);
            this.qualaLinGroupControl3.TabIndex = 34;
            // 
            // lblDisplayFormat
            // 
            this.lblDisplayFormat.Location = new System.Drawing.Point(41, 38);
            this.lblDisplayFormat.Name = "lblDisplayFormat";
            this.lblDisplayFormat.Size = new System.Drawing.Size(43, 20);
            this.lblDisplayFormat.TabIndex = 26;
            this.lblDisplayFormat.Text = "Format";
            // 
            // txtDisplayFormat
            // 
            this.txtDisplayFormat.EditValue = "Display Format";
            this.txtDisplayFormat.Location = new System.Drawing.Point(87, 38);
            this.txtDisplayFormat.Name = "txtDisplayFormat";
            this.txtDisplayFormat.Properties.MaxLength = 50;
            this.txtDisplayFormat.Size = new System.Drawing.Size(202, 20);
            this.txtDisplayFormat.TabIndex = 23;
            // 
            // lblFormatType
            // 
            this.lblFormatType.Location = new System.Drawing.Point(292, 38);
            this.lblFormatType.Name = "lblFormatType";
            this.lblFormatType.Size = new System.Drawing.Size(74, 20);
            this.lblFormatType.TabIndex = 27;
            this.lblFormatType.Text = "Format Type";
            // 
            // qualaLinGroupControl2
            // 
            this.qualaLinGroupControl2.Caption = "Column Definition";
            this.qualaLinGroupControl2.Controls.Add(this.lblLongCaption);
            this.qualaLinGroupControl2.Controls.Add(this.lblComment);
            this.qualaLinGroupControl2.Controls.Add(this.memComment);
            this.qualaLinGroupControl2.Controls.Add(this.txtShortCaption);
            this.qualaLinGroupControl2.Controls.Add(this.lblShortCaption);
            this.qualaLinGroupControl2.Controls.Add(this.lkpAlignment);
            this.qualaLinGroupControl2.Controls.Add(this.txtLongCaption);
            this.qualaLinGroupControl2.Controls.Add(this.lblAlignment);
            this.qualaLinGroupControl2.Controls.Add(this.chkIsVisible);
            this.qualaLinGroupControl2.DockAndCaptionPadding.Bottom = 0;
            this.qualaLinGroupControl2.DockAndCaptionPadding.Top = 10;
            this.qualaLinGroupControl2.GroupControlType = QualaLinGroupControlType.Middle;
            this.qualaLinGroupControl2.Location = new System.Drawing.Point(0, 86);
            this.qualaLinGroupControl2.Name = "qualaLinGroupControl2";
            this.qualaLinGroupControl2.Size = new System.Drawing.Size(617, 106);
            this.qualaLinGroupControl2.TabIndex = 33;
            // 
            // lblComment
            // 
            this.lblComment.Location = new System.Drawing.Point(22, 63);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(62, 20);
            this.lblComment.TabIndex = 1;
            this.lblComment.Text = "Comment";
            // 
            // memComment
            // 
            this.memComment.EditValue = "Comment";
            this.memComment.Location = new System.Drawing.Point(87, 64);
            this.memComment.Name = "memComment";
            this.memComment.Properties.MaxLength = 200;
            this.memComment.Size = new System.Drawing.Size(202, 42);
            this.memComment.TabIndex = 16;
            // 
            // lblShortCaption
            // 
            this.lblShortCaption.Location = new System.Drawing.Point(294, 38);
            this.lblShortCaption.Name = "lblShortCaption";
            this.lblShortCaption.Size = new System.Drawing.Size(72, 20);
            this.lblShortCaption.TabIndex = 17;
            this.lblShortCaption.Text = "Short Caption";
            // 
            // lblAlignment
            // 
            this.lblAlignment.Location = new System.Drawing.Point(308, 63);
            this.lblAlignment.Name = "lblAlignment";
            this.lblAlignment.Size = new System.Drawing.Size(58, 20);
            this.lblAlignment.TabIndex = 19;
            this.lblAlignment.Text = "Alignment";
            // 
            // qualaLinGroupControl1
            // 
            this.qualaLinGroupControl1.Caption = "Field Definition";
            this.qualaLinGroupControl1.Controls.Add(this.lblDataSetFieldName);
            this.qualaLinGroupControl1.Controls.Add(this.label26);
            this.qualaLinGroupControl1.Controls.Add(this.label1);
            this.qualaLinGroupControl1.Controls.Add(this.txtFieldPrecedence);
            this.qualaLinGroupControl1.Controls.Add(this.txtDataSetFieldName);
            this.qualaLinGroupControl1.Controls.Add(this.lblFieldPrecendenceOrder);
            this.qualaLinGroupControl1.Controls.Add(this.lkpFieldType);
            this.qualaLinGroupControl1.DockAndCaptionPadding.Bottom = 0;
            this.qualaLinGroupControl1.Location = new System.Drawing.Point(0, 0);
            this.qualaLinGroupControl1.Name = "qualaLinGroupControl1";
            this.qualaLinGroupControl1.Size = new System.Drawing.Size(617, 86);
            this.qualaLinGroupControl1.TabIndex = 32;
            // 
            // lblDataSetFieldName
            // 
            this.lblDataSetFieldName.Location = new System.Drawing.Point(22, 40);
            this.lblDataSetFieldName.Name = "lblDataSetFieldName";
            this.lblDataSetFieldName.Size = new System.Drawing.Size(62, 20);
            this.lblDataSetFieldName.TabIndex = 0;
            this.lblDataSetFieldName.Text = "Field Name";
            // 
            // label26
            // 
            this.label26.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label26.IsCommentLabel = true;
            this.label26.Location = new System.Drawing.Point(172, 66);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(443, 20);
            this.label26.TabIndex = 8;
            this.label26.Text = "Determines the order of evaluation. Fields with lower precedence are evaluated sooner.";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(302, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 20);
            this.label1.TabIndex = 9;
            this.label1.Text = "Field Type";
            // 
            // txtFieldPrecedence
            // 
            this.txtFieldPrecedence.EditValue = "Precedence";
            this.txtFieldPrecedence.Location = new System.Drawing.Point(87, 66);
            this.txtFieldPrecedence.Name = "txtFieldPrecedence";
            this.txtFieldPrecedence.Properties.MaxLength = 50;
            this.txtFieldPrecedence.Size = new System.Drawing.Size(73, 20);
            this.txtFieldPrecedence.TabIndex = 7;
            // 
            // txtDataSetFieldName
            // 
            this.txtDataSetFieldName.EditValue = "Field Name";
            this.txtDataSetFieldName.Location = new System.Drawing.Point(87, 40);
            this.txtDataSetFieldName.Name = "txtDataSetFieldName";
            this.txtDataSetFieldName.Properties.MaxLength = 50;
            this.txtDataSetFieldName.Properties.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.txtDataSetFieldName_Properties_EditValueChanging);
            this.txtDataSetFieldName.Size = new System.Drawing.Size(202, 20);
            this.txtDataSetFieldName.TabIndex = 3;
            this.txtDataSetFieldName.Leave += new System.EventHandler(this.txtDataSetFieldName_Leave);
            // 
            // lblFieldPrecendenceOrder
            // 
            this.lblFieldPrecendenceOrder.Location = new System.Drawing.Point(15, 66);
            this.lblFieldPrecendenceOrder.Name = "lblFieldPrecendenceOrder";
            this.lblFieldPrecendenceOrder.Size = new System.Drawing.Size(69, 20);
            this.lblFieldPrecendenceOrder.TabIndex = 10;
            this.lblFieldPrecendenceOrder.Text = "Precedence";
            // 
            // lkpFieldType
            // 
            this.lkpFieldType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lkpFieldType.Location = new System.Drawing.Point(369, 40);
            this.lkpFieldType.Name = "lkpFieldType";
            this.lkpFieldType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpFieldType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Alignment", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
            this.lkpFieldType.Properties.DisplayMember = "Name";
            this.lkpFieldType.Properties.PopupWidth = 102;
            this.lkpFieldType.Properties.ValueMember = "Id";
            this.lkpFieldType.Size = new System.Drawing.Size(236, 20);
            this.lkpFieldType.TabIndex = 5;
            this.lkpFieldType.Leave += new System.EventHandler(this.cmbFieldType_Leave);
            this.lkpFieldType.EditValueChanged += new System.EventHandler(this.cmbFieldType_EditValueChanged);
            // 
            // tabPageFieldExpression
            // 
            this.tabPageFieldExpression.Controls.Add(this.qualaLinPanel2);
            this.tabPageFieldExpression.Controls.Add(this.pnlAvailableFields);
            this.tabPageFieldExpression.Controls.Add(this.lblAvailableFunctions);
            this.tabPageFieldExpression.Controls.Add(this.memFieldExpression);
            this.tabPageFieldExpression.Controls.Add(this.lblAvailableFields);
            this.tabPageFieldExpression.Controls.Add(this.lblExpression);
            this.tabPageFieldExpression.Name = "tabPageFieldExpression";
            this.tabPageFieldExpression.Padding = new System.Windows.Forms.Padding(9);
            this.tabPageFieldExpression.Size = new System.Drawing.Size(617, 325);
            this.tabPageFieldExpression.Text = "Field Expression";
            // 
            // qualaLinPanel2
            // 
            this.qualaLinPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.qualaLinPanel2.Controls.Add(this.lvFunctions);
            this.qualaLinPanel2.Location = new System.Drawing.Point(11, 195);
            this.qualaLinPanel2.Name = "qualaLinPanel2";
            this.qualaLinPanel2.Size = new System.Drawing.Size(593, 120);
            this.qualaLinPanel2.TabIndex = 10;
            // 
            // lvFunctions
            // 
            this.lvFunctions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvFunctions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hdrFunction,
            this.hdrSyntax,
            this.hdrExample});
            this.lvFunctions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvFunctions.FullRowSelect = true;
            this.lvFunctions.GridLines = true;
            this.lvFunctions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvFunctions.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8,
            listViewItem9,
            listViewItem10,
            listViewItem11,
            listViewItem12,
            listViewItem13});
            this.lvFunctions.Location = new System.Drawing.Point(1, 1);
            this.lvFunctions.MultiSelect = false;
            this.lvFunctions.Name = "lvFunctions";
            this.lvFunctions.Size = new System.Drawing.Size(591, 118);
            this.lvFunctions.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvFunctions.TabIndex = 4;
            this.lvFunctions.UseCompatibleStateImageBehavior = false;
            this.lvFunctions.View = System.Windows.Forms.View.Details;
            this.lvFunctions.DoubleClick += new System.EventHandler(this.lvFunctions_DoubleClick);
            // 
            // hdrFunction
            // 
            this.hdrFunction.Text = "Function";
            this.hdrFunction.Width = 101;
            // 
            // hdrSyntax
            // 
            this.hdrSyntax.Text = "Syntax";
            this.hdrSyntax.Width = 217;
            // 
            // hdrExample
            // 
            this.hdrExample.Text = "Example";
            this.hdrExample.Width = 256;
            // 
            // pnlAvailableFields
            // 
            this.pnlAvailableFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAvailableFields.Controls.Add(this.lvAvailableFields);
            this.pnlAvailableFields.Location = new System.Drawing.Point(375, 28);
            this.pnlAvailableFields.Name = "pnlAvailableFields";
            this.pnlAvailableFields.Size = new System.Drawing.Size(228, 142);
            this.pnlAvailableFields.TabIndex = 9;
            // 
            // lvAvailableFields
            // 
            this.lvAvailableFields.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvAvailableFields.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chShortCaption,
            this.chFieldName});
            this.lvAvailableFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvAvailableFields.FullRowSelect = true;
            this.lvAvailableFields.GridLines = true;
            this.lvAvailableFields.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvAvailableFields.Location = new System.Drawing.Point(1, 1);
            this.lvAvailableFields.MultiSelect = false;
            this.lvAvailableFields.Name = "lvAvailableFields";
            this.lvAvailableFields.Size = new System.Drawing.Size(226, 140);
            this.lvAvailableFields.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvAvailableFields.TabIndex = 7;
            this.lvAvailableFields.UseCompatibleStateImageBehavior = false;
            this.lvAvailableFields.View = System.Windows.Forms.View.Details;
            this.lvAvailableFields.DoubleClick += new System.EventHandler(this.lvAvailableFields_DoubleClick);
            // 
            // chShortCaption
            // 
            this.chShortCaption.Text = "Caption";
            this.chShortCaption.Width = 89;
            // 
            // chFieldName
            // 
            this.chFieldName.Text = "Field Name";
            this.chFieldName.Width = 120;
            // 
            // lblAvailableFunctions
            // 
            this.lblAvailableFunctions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblAvailableFunctions.Location = new System.Drawing.Point(11, 176);
            this.lblAvailableFunctions.Name = "lblAvailableFunctions";
            this.lblAvailableFunctions.Size = new System.Drawing.Size(135, 20);
            this.lblAvailableFunctions.TabIndex = 0;
            this.lblAvailableFunctions.Text = "Available functions";
            this.lblAvailableFunctions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // memFieldExpression
            // 
            this.memFieldExpression.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memFieldExpression.EditValue = "Expression Text";
            this.memFieldExpression.Location = new System.Drawing.Point(11, 28);
            this.memFieldExpression.Name = "memFieldExpression";
            this.memFieldExpression.Size = new System.Drawing.Size(348, 142);
            this.memFieldExpression.TabIndex = 2;
            // 
            // lblAvailableFields
            // 
            this.lblAvailableFields.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAvailableFields.Location = new System.Drawing.Point(375, 10);
            this.lblAvailableFields.Name = "lblAvailableFields";
            this.lblAvailableFields.Size = new System.Drawing.Size(135, 20);
            this.lblAvailableFields.TabIndex = 1;
            this.lblAvailableFields.Text = "Available fields";
            this.lblAvailableFields.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblExpression
            // 
            this.lblExpression.Location = new System.Drawing.Point(11, 10);
            this.lblExpression.Name = "lblExpression";
            this.lblExpression.Size = new System.Drawing.Size(95, 20);
            this.lblExpression.TabIndex = 8;
            this.lblExpression.Text = "Expression";
            this.lblExpression.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabCustomFields
            // 
            this.tabCustomFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCustomFields.Location = new System.Drawing.Point(0, 42);
            this.tabCustomFields.Name = "tabCustomFields";
            this.tabCustomFields.SelectedTabPage = this.tabPageDefinition;
            this.tabCustomFields.Size = new System.Drawing.Size(617, 345);
            this.tabCustomFields.TabIndex = 35;
            this.tabCustomFields.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageDefinition,
            this.tabPageFieldExpression});
            this.tabCustomFields.Text = "``";
            this.tabCustomFields.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabCustomFields_SelectedPageChanged);
            // 
            // qualaLinHeader1
            // 
            this.qualaLinHeader1.Caption = "Custom Column Edit";
            this.qualaLinHeader1.Description = "Modify custom column attributes.";
            this.qualaLinHeader1.Image = ((System.Drawing.Image)(resources.GetObject("qualaLinHeader1.Image")));
            this.qualaLinHeader1.Location = new System.Drawing.Point(0, 0);
            this.qualaLinHeader1.Name = "qualaLinHeader1";
            this.qualaLinHeader1.Size = new System.Drawing.Size(617, 42);
            // 
            // qualaLinFooter1
            // 
            this.qualaLinFooter1.Controls.Add(this.btnCancel);
            this.qualaLinFooter1.Controls.Add(this.btnOk);
            this.qualaLinFooter1.IsInfoButtonVisible = false;
            this.qualaLinFooter1.Location = new System.Drawing.Point(0, 387);
            this.qualaLinFooter1.Name = "qualaLinFooter1";
            this.qualaLinFooter1.Size = new System.Drawing.Size(617, 37);
            this.qualaLinFooter1.TabIndex = 36;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Kind = QualaLinButtonStyle.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(526, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Kind = QualaLinButtonStyle.Ok;
            this.btnOk.Location = new System.Drawing.Point(440, 7);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 24);
            this.btnOk.TabIndex = 1;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // FrmCustomFieldEdit
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(617, 424);
            this.Controls.Add(this.tabCustomFields);
            this.Controls.Add(this.qualaLinHeader1);
            this.Controls.Add(this.qualaLinFooter1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(625, 453);
            this.Name = "FrmCustomFieldEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Deal Insight";
            this.Activated += new System.EventHandler(this.FrmCustomFieldEdit_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.txtLongCaption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShortCaption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpFormatType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsVisible)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpAlignment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpSummaryType.Properties)).EndInit();
            this.tabPageDefinition.ResumeLayout(false);
            this.qualaLinGroupControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtSummaryDisplayFormat.Properties)).EndInit();
            this.qualaLinGroupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDisplayFormat.Properties)).EndInit();
            this.qualaLinGroupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memComment.Properties)).EndInit();
            this.qualaLinGroupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFieldPrecedence.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDataSetFieldName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpFieldType.Properties)).EndInit();
            this.tabPageFieldExpression.ResumeLayout(false);
            this.qualaLinPanel2.ResumeLayout(false);
            this.pnlAvailableFields.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memFieldExpression.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCustomFields)).EndInit();
            this.tabCustomFields.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter1)).EndInit();
            this.qualaLinFooter1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private QualaLinTextEdit txtLongCaption;
        private QualaLinTextEdit txtShortCaption;
        private QualaLinTextEdit txtDataSetFieldName;
        private QualaLinLabel lblDataSetFieldName;
        private QualaLinLabel label1;
        private QualaLinLookUpEdit lkpFormatType;
        private QualaLinCheckEdit chkIsVisible;
        private QualaLinLabel lblComment;
        private QualaLinLabel lblFormatType;
        private QualaLinLabel lblAlignment;
        private QualaLinLookUpEdit lkpAlignment;
        private QualaLinTextEdit txtDisplayFormat;
        private QualaLinLabel lblDisplayFormat;
        private QualaLinTextEdit txtSummaryDisplayFormat;
        private QualaLinLabel lblSummaryDisplayFormat;
        private QualaLinLabel lblSummaryType;
        private QualaLinLookUpEdit lkpSummaryType;
        private QualaLinLabel lblLongCaption;
        private QualaLinLabel lblShortCaption;
        private DevExpress.XtraTab.XtraTabPage tabPageDefinition;
        private DevExpress.XtraTab.XtraTabPage tabPageFieldExpression;
        private QualaLinMemoEdit memFieldExpression;
        private QualaLinMemoEdit memComment;
        private System.Windows.Forms.ListView lvFunctions;
        private System.Windows.Forms.ColumnHeader hdrFunction;
        private System.Windows.Forms.ColumnHeader hdrSyntax;
        private System.Windows.Forms.ColumnHeader hdrExample;
        private QualaLinLabel lblExpression;
        private QualaLinLabel lblAvailableFields;
        private System.Windows.Forms.ListView lvAvailableFields;
        private System.Windows.Forms.ColumnHeader chShortCaption;
        private System.Windows.Forms.ColumnHeader chFieldName;
        private QualaLinTab tabCustomFields;
        private QualaLinLookUpEdit lkpFieldType;
        private QualaLinLabel lblFieldPrecendenceOrder;
        private QualaLinTextEdit txtFieldPrecedence;
        private QualaLinLabel label26;
        private QualaLinLabel lblAvailableFunctions;
        private QualaLinHeader qualaLinHeader1;
        private QualaLinFooter qualaLinFooter1;
        private QualaLinGroupControl qualaLinGroupControl2;
        private QualaLinGroupControl qualaLinGroupControl1;
        private QualaLinGroupControl qualaLinGroupControl4;
        private QualaLinGroupControl qualaLinGroupControl3;
        private QualaLinButton btnCancel;
        private QualaLinButton btnOk;
        private QualaLinPanel pnlAvailableFields;
        private QualaLinPanel qualaLinPanel2;
    }
}
