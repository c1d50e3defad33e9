namespace QualaLin.Visual.Plugins.SystemPlugin
{
  partial class PucScheduledTaskEdit
  {
    private QualaLin.Visual.Controls.QualaLinHeader qualaLinHeader;
    private QualaLin.Visual.Controls.QualaLinGroupControl grpDaysOfWeek;
    private QualaLin.Visual.Controls.QualaLinGroupControl grpTaskDetails;
    private QualaLin.Visual.Controls.QualaLinGroupControl grpPeriodicity;
    private QualaLin.Visual.Controls.QualaLinFooter qualaLinFooter;
    private QualaLin.Visual.Controls.QualaLinButton btnOk;
    private QualaLin.Visual.Controls.QualaLinButton btnCancel;
    private QualaLin.Visual.Controls.QualaLinCheckEdit chkTypeMonthly;
    private QualaLin.Visual.Controls.QualaLinCheckEdit chkTypeWeekly;
    private QualaLin.Visual.Controls.QualaLinCheckEdit chkTypeInterval;
    private QualaLin.Visual.Controls.QualaLinCheckEdit chkTypeDaily;
    private QualaLin.Visual.Controls.QualaLinLookUpEdit lkpTask;
    private QualaLin.Visual.Controls.QualaLinTextEdit txtName;
    private QualaLin.Visual.Controls.QualaLinLabel lblTask;
    private QualaLin.Visual.Controls.QualaLinLabel qualaLinLabel1;
    private QualaLin.Visual.Controls.QualaLinLabel qualaLinLabel2;
    private QualaLin.Visual.Controls.QualaLinMemoEdit memoComment;
    private QualaLin.Visual.Controls.QualaLinCheckEdit chkDayMonday;
    private QualaLin.Visual.Controls.QualaLinCheckEdit chkDaySunday;
    private QualaLin.Visual.Controls.QualaLinCheckEdit chkDayFriday;
    private QualaLin.Visual.Controls.QualaLinCheckEdit chkDayThursday;
    private QualaLin.Visual.Controls.QualaLinCheckEdit chkDayWednesday;
    private QualaLin.Visual.Controls.QualaLinCheckEdit chkDaySaturday;
    private QualaLin.Visual.Controls.QualaLinCheckEdit chkDayTuesday;
    private QualaLin.Visual.Controls.QualaLinGroupControl grpTimeRange;
    private QualaLin.Visual.Controls.QualaLinTimeEdit timeEnd;
    private QualaLin.Visual.Controls.QualaLinTimeEdit timeStart;
    private QualaLin.Visual.Controls.QualaLinDateEdit dtStartDate;
    private QualaLin.Visual.Controls.QualaLinGroupControl grpSummary;
    private QualaLin.Visual.Controls.QualaLinSpinEdit spinSecondsInterval;
    private QualaLin.Visual.Controls.QualaLinCheckEdit chkTypeOneTime;
    private QualaLin.Visual.Controls.QualaLinCheckEdit chkEnabled;
    private QualaLin.Visual.Controls.QualaLinLabel qualaLinLabel4;
    private QualaLin.Visual.Controls.QualaLinLabel lblEvery;
    private QualaLin.Visual.Controls.QualaLinLabel lblAnd;
    private QualaLin.Visual.Controls.QualaLinLabel lblBetween;
    private QualaLin.Visual.Controls.QualaLinLabel lblSummaryDescription;
    private QualaLin.Visual.Controls.QualaLinLabel qualaLinLabel9;
    private QualaLin.Visual.Controls.QualaLinLabel lblSeconds;
    private QualaLin.Visual.Controls.QualaLinGroupControl grpTaskCompletionNotification;
    private QualaLin.Visual.Controls.QualaLinTextEdit txtAdministratorEmailAddress;
    private QualaLin.Visual.Controls.QualaLinLabel qualaLinLabel5;
    private QualaLin.Visual.Controls.QualaLinTextEdit txtCustomEmailAddress;
    private QualaLin.Visual.Controls.QualaLinLabel qualaLinLabel6;
    private QualaLin.Visual.Controls.QualaLinLookUpEdit lkpNotificationToAdministratorType;
    private QualaLin.Visual.Controls.QualaLinLookUpEdit lkpNotificationToCustomEmailAddressType;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PucScheduledTaskEdit));
      this.qualaLinHeader = new QualaLin.Visual.Controls.QualaLinHeader();
      this.qualaLinFooter = new QualaLin.Visual.Controls.QualaLinFooter();
      this.btnCancel = new QualaLin.Visual.Controls.QualaLinButton();
      this.btnOk = new QualaLin.Visual.Controls.QualaLinButton();
      this.grpPeriodicity = new QualaLin.Visual.Controls.QualaLinGroupControl();
      this.chkTypeMonthly = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.chkTypeWeekly = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.chkTypeInterval = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.chkTypeOneTime = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.chkTypeDaily = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.grpTaskDetails = new QualaLin.Visual.Controls.QualaLinGroupControl();
      this.memoComment = new QualaLin.Visual.Controls.QualaLinMemoEdit();
      this.qualaLinLabel4 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.lkpTask = new QualaLin.Visual.Controls.QualaLinLookUpEdit();
      this.txtName = new QualaLin.Visual.Controls.QualaLinTextEdit();
      this.lblTask = new QualaLin.Visual.Controls.QualaLinLabel();
      this.qualaLinLabel2 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.chkEnabled = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.qualaLinLabel1 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.grpDaysOfWeek = new QualaLin.Visual.Controls.QualaLinGroupControl();
      this.chkDaySunday = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.chkDaySaturday = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.chkDayFriday = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.chkDayThursday = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.chkDayWednesday = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.chkDayMonday = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.chkDayTuesday = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.grpTimeRange = new QualaLin.Visual.Controls.QualaLinGroupControl();
      this.spinSecondsInterval = new QualaLin.Visual.Controls.QualaLinSpinEdit();
      this.timeEnd = new QualaLin.Visual.Controls.QualaLinTimeEdit();
      this.dtStartDate = new QualaLin.Visual.Controls.QualaLinDateEdit();
      this.lblSeconds = new QualaLin.Visual.Controls.QualaLinLabel();
      this.timeStart = new QualaLin.Visual.Controls.QualaLinTimeEdit();
      this.qualaLinLabel9 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.lblEvery = new QualaLin.Visual.Controls.QualaLinLabel();
      this.lblAnd = new QualaLin.Visual.Controls.QualaLinLabel();
      this.lblBetween = new QualaLin.Visual.Controls.QualaLinLabel();
      this.grpSummary = new QualaLin.Visual.Controls.QualaLinGroupControl();
      this.lblSummaryDescription = new QualaLin.Visual.Controls.QualaLinLabel();
      this.grpTaskCompletionNotification = new QualaLin.Visual.Controls.QualaLinGroupControl();
      this.lkpNotificationToCustomEmailAddressType = new QualaLin.Visual.Controls.QualaLinLookUpEdit();
      this.lkpNotificationToAdministratorType = new QualaLin.Visual.Controls.QualaLinLookUpEdit();
      this.txtCustomEmailAddress = new QualaLin.Visual.Controls.QualaLinTextEdit();
      this.qualaLinLabel6 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.txtAdministratorEmailAddress = new QualaLin.Visual.Controls.QualaLinTextEdit();
      this.qualaLinLabel5 = new QualaLin.Visual.Controls.QualaLinLabel();
      ((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).BeginInit();
      this.qualaLinFooter.SuspendLayout();
      this.grpPeriodicity.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkTypeMonthly)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkTypeMonthly.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkTypeWeekly)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkTypeWeekly.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkTypeInterval)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkTypeInterval.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkTypeOneTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkTypeOneTime.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkTypeDaily)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkTypeDaily.Properties)).BeginInit();
      this.grpTaskDetails.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.memoComment.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpTask.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkEnabled)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkEnabled.Properties)).BeginInit();
      this.grpDaysOfWeek.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkDaySunday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDaySunday.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDaySaturday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDaySaturday.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDayFriday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDayFriday.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDayThursday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDayThursday.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDayWednesday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDayWednesday.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDayMonday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDayMonday.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDayTuesday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDayTuesday.Properties)).BeginInit();
      this.grpTimeRange.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spinSecondsInterval.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.timeEnd.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtStartDate.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.timeStart.Properties)).BeginInit();
      this.grpSummary.SuspendLayout();
      this.grpTaskCompletionNotification.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lkpNotificationToCustomEmailAddressType.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpNotificationToAdministratorType.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtCustomEmailAddress.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtAdministratorEmailAddress.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // qualaLinHeader
      // 
      this.qualaLinHeader.ComponentHost = this;
      this.qualaLinHeader.Image = ((System.Drawing.Image)(resources.GetObject("qualaLinHeader.Image")));
      this.qualaLinHeader.Location = new System.Drawing.Point(0, 0);
      this.qualaLinHeader.Name = "qualaLinHeader";
      this.qualaLinHeader.Size = new System.Drawing.Size(544, 42);
      // 
      // qualaLinFooter
      // 
      this.qualaLinFooter.ComponentHost = this;
      this.qualaLinFooter.Controls.Add(this.btnCancel);
      this.qualaLinFooter.Controls.Add(this.btnOk);
      this.qualaLinFooter.Location = new System.Drawing.Point(0, 513);
      this.qualaLinFooter.Name = "qualaLinFooter";
      this.qualaLinFooter.Size = new System.Drawing.Size(544, 37);
      this.qualaLinFooter.TabIndex = 6;
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(452, 7);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(80, 24);
      this.btnCancel.TabIndex = 3;
      // 
      // btnOk
      // 
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Ok;
      this.btnOk.Location = new System.Drawing.Point(366, 7);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(80, 24);
      this.btnOk.TabIndex = 2;
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // grpPeriodicity
      // 
      this.grpPeriodicity.Caption = "Periodicity";
      this.grpPeriodicity.Controls.Add(this.chkTypeMonthly);
      this.grpPeriodicity.Controls.Add(this.chkTypeWeekly);
      this.grpPeriodicity.Controls.Add(this.chkTypeInterval);
      this.grpPeriodicity.Controls.Add(this.chkTypeOneTime);
      this.grpPeriodicity.Controls.Add(this.chkTypeDaily);
      this.grpPeriodicity.DockAndCaptionPadding.Bottom = 0;
      this.grpPeriodicity.DockAndCaptionPadding.Top = 10;
      this.grpPeriodicity.Enabled = false;
      this.grpPeriodicity.GroupControlType = QualaLin.Visual.Controls.QualaLinGroupControlType.Middle;
      this.grpPeriodicity.Location = new System.Drawing.Point(0, 187);
      this.grpPeriodicity.Name = "grpPeriodicity";
      this.grpPeriodicity.Size = new System.Drawing.Size(544, 55);
      this.grpPeriodicity.TabIndex = 1;
      // 
      // chkTypeMonthly
      // 
      this.chkTypeMonthly.Enabled = false;
      this.chkTypeMonthly.Location = new System.Drawing.Point(475, 37);
      this.chkTypeMonthly.Name = "chkTypeMonthly";
      this.chkTypeMonthly.Properties.Caption = "Monthly";
      this.chkTypeMonthly.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.chkTypeMonthly.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkTypeMonthly.Properties.RadioGroupIndex = 50;
      this.chkTypeMonthly.Size = new System.Drawing.Size(61, 19);
      this.chkTypeMonthly.TabIndex = 4;
      this.chkTypeMonthly.TabStop = false;
      this.chkTypeMonthly.CheckedChanged += new System.EventHandler(this.rbPeriodicityType_Checked);
      // 
      // chkTypeWeekly
      // 
      this.chkTypeWeekly.Location = new System.Drawing.Point(366, 37);
      this.chkTypeWeekly.Name = "chkTypeWeekly";
      this.chkTypeWeekly.Properties.Caption = "Weekly";
      this.chkTypeWeekly.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.chkTypeWeekly.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkTypeWeekly.Properties.RadioGroupIndex = 50;
      this.chkTypeWeekly.Size = new System.Drawing.Size(58, 19);
      this.chkTypeWeekly.TabIndex = 3;
      this.chkTypeWeekly.TabStop = false;
      this.chkTypeWeekly.CheckedChanged += new System.EventHandler(this.rbPeriodicityType_Checked);
      // 
      // chkTypeInterval
      // 
      this.chkTypeInterval.EditValue = true;
      this.chkTypeInterval.Location = new System.Drawing.Point(133, 37);
      this.chkTypeInterval.Name = "chkTypeInterval";
      this.chkTypeInterval.Properties.Caption = "Daily Interval";
      this.chkTypeInterval.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.chkTypeInterval.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkTypeInterval.Properties.RadioGroupIndex = 50;
      this.chkTypeInterval.Size = new System.Drawing.Size(87, 19);
      this.chkTypeInterval.TabIndex = 1;
      this.chkTypeInterval.CheckedChanged += new System.EventHandler(this.rbPeriodicityType_Checked);
      // 
      // chkTypeOneTime
      // 
      this.chkTypeOneTime.Location = new System.Drawing.Point(19, 37);
      this.chkTypeOneTime.Name = "chkTypeOneTime";
      this.chkTypeOneTime.Properties.Caption = "One Time";
      this.chkTypeOneTime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.chkTypeOneTime.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkTypeOneTime.Properties.RadioGroupIndex = 50;
      this.chkTypeOneTime.Size = new System.Drawing.Size(68, 19);
      this.chkTypeOneTime.TabIndex = 0;
      this.chkTypeOneTime.TabStop = false;
      this.chkTypeOneTime.CheckedChanged += new System.EventHandler(this.rbPeriodicityType_Checked);
      // 
      // chkTypeDaily
      // 
      this.chkTypeDaily.Location = new System.Drawing.Point(270, 37);
      this.chkTypeDaily.Name = "chkTypeDaily";
      this.chkTypeDaily.Properties.Caption = "Daily";
      this.chkTypeDaily.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.chkTypeDaily.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkTypeDaily.Properties.RadioGroupIndex = 50;
      this.chkTypeDaily.Size = new System.Drawing.Size(46, 19);
      this.chkTypeDaily.TabIndex = 2;
      this.chkTypeDaily.TabStop = false;
      this.chkTypeDaily.CheckedChanged += new System.EventHandler(this.rbPeriodicityType_Checked);
      // 
      // grpTaskDetails
      // 
      this.grpTaskDetails.Caption = "Task Details";
      this.grpTaskDetails.Controls.Add(this.memoComment);
      this.grpTaskDetails.Controls.Add(this.qualaLinLabel4);
      this.grpTaskDetails.Controls.Add(this.lkpTask);
      this.grpTaskDetails.Controls.Add(this.txtName);
      this.grpTaskDetails.Controls.Add(this.lblTask);
      this.grpTaskDetails.Controls.Add(this.qualaLinLabel2);
      this.grpTaskDetails.Controls.Add(this.chkEnabled);
      this.grpTaskDetails.Controls.Add(this.qualaLinLabel1);
      this.grpTaskDetails.DockAndCaptionPadding.Bottom = 0;
      this.grpTaskDetails.Location = new System.Drawing.Point(0, 42);
      this.grpTaskDetails.Name = "grpTaskDetails";
      this.grpTaskDetails.Size = new System.Drawing.Size(544, 145);
      this.grpTaskDetails.TabIndex = 0;
      // 
      // memoComment
      // 
      this.memoComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.memoComment.EditValue = "";
      this.memoComment.Location = new System.Drawing.Point(71, 92);
      this.memoComment.Name = "memoComment";
      this.memoComment.Size = new System.Drawing.Size(461, 32);
      this.memoComment.TabIndex = 2;
      // 
      // qualaLinLabel4
      // 
      this.qualaLinLabel4.IsCommentLabel = true;
      this.qualaLinLabel4.Location = new System.Drawing.Point(93, 127);
      this.qualaLinLabel4.Name = "qualaLinLabel4";
      this.qualaLinLabel4.Size = new System.Drawing.Size(312, 20);
      this.qualaLinLabel4.TabIndex = 2;
      this.qualaLinLabel4.Text = "Determines if this job will be run.";
      this.qualaLinLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lkpTask
      // 
      this.lkpTask.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lkpTask.Location = new System.Drawing.Point(71, 40);
      this.lkpTask.Name = "lkpTask";
      this.lkpTask.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lkpTask.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Task", 150, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TargetMachine", "Target Machine", 50),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("EstimatedCompletionTimeSeconds", "Est Seconds", 50, DevExpress.Utils.FormatType.Numeric, "#,#", true, DevExpress.Utils.HorzAlignment.Far, DevExpress.Data.ColumnSortOrder.None)});
      this.lkpTask.Properties.DisplayMember = "Name";
      this.lkpTask.Properties.IsShowHeader = true;
      this.lkpTask.Properties.PopupWidth = 100;
      this.lkpTask.Properties.ValueMember = "TaskGuid";
      this.lkpTask.Size = new System.Drawing.Size(461, 20);
      this.lkpTask.TabIndex = 0;
      this.lkpTask.EditValueChanged += new System.EventHandler(this.lkpTask_EditValueChanged);
      // 
      // txtName
      // 
      this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtName.Location = new System.Drawing.Point(71, 66);
      this.txtName.Name = "txtName";
      this.txtName.Size = new System.Drawing.Size(461, 20);
      this.txtName.TabIndex = 1;
      // 
      // lblTask
      // 
      this.lblTask.Location = new System.Drawing.Point(-32, 40);
      this.lblTask.Name = "lblTask";
      this.lblTask.Size = new System.Drawing.Size(100, 20);
      this.lblTask.TabIndex = 0;
      this.lblTask.Text = "Task";
      // 
      // qualaLinLabel2
      // 
      this.qualaLinLabel2.Location = new System.Drawing.Point(-32, 92);
      this.qualaLinLabel2.Name = "qualaLinLabel2";
      this.qualaLinLabel2.Size = new System.Drawing.Size(100, 20);
      this.qualaLinLabel2.TabIndex = 0;
      this.qualaLinLabel2.Text = "Comments";
      // 
      // chkEnabled
      // 
      this.chkEnabled.Location = new System.Drawing.Point(26, 127);
      this.chkEnabled.Name = "chkEnabled";
      this.chkEnabled.Properties.Caption = "Enabled";
      this.chkEnabled.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkEnabled.Size = new System.Drawing.Size(61, 19);
      this.chkEnabled.TabIndex = 3;
      // 
      // qualaLinLabel1
      // 
      this.qualaLinLabel1.Location = new System.Drawing.Point(-32, 66);
      this.qualaLinLabel1.Name = "qualaLinLabel1";
      this.qualaLinLabel1.Size = new System.Drawing.Size(100, 20);
      this.qualaLinLabel1.TabIndex = 0;
      this.qualaLinLabel1.Text = "Description";
      // 
      // grpDaysOfWeek
      // 
      this.grpDaysOfWeek.Caption = "Schedule Days";
      this.grpDaysOfWeek.Controls.Add(this.chkDaySunday);
      this.grpDaysOfWeek.Controls.Add(this.chkDaySaturday);
      this.grpDaysOfWeek.Controls.Add(this.chkDayFriday);
      this.grpDaysOfWeek.Controls.Add(this.chkDayThursday);
      this.grpDaysOfWeek.Controls.Add(this.chkDayWednesday);
      this.grpDaysOfWeek.Controls.Add(this.chkDayMonday);
      this.grpDaysOfWeek.Controls.Add(this.chkDayTuesday);
      this.grpDaysOfWeek.DockAndCaptionPadding.Bottom = 0;
      this.grpDaysOfWeek.DockAndCaptionPadding.Top = 10;
      this.grpDaysOfWeek.Enabled = false;
      this.grpDaysOfWeek.GroupControlType = QualaLin.Visual.Controls.QualaLinGroupControlType.Middle;
      this.grpDaysOfWeek.Location = new System.Drawing.Point(0, 300);
      this.grpDaysOfWeek.Name = "grpDaysOfWeek";
      this.grpDaysOfWeek.Size = new System.Drawing.Size(544, 55);
      this.grpDaysOfWeek.TabIndex = 3;
      // 
      // chkDaySunday
      // 
      this.chkDaySunday.Location = new System.Drawing.Point(476, 36);
      this.chkDaySunday.Name = "chkDaySunday";
      this.chkDaySunday.Properties.Caption = "Sunday";
      this.chkDaySunday.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkDaySunday.Size = new System.Drawing.Size(59, 19);
      this.chkDaySunday.TabIndex = 6;
      this.chkDaySunday.CheckedChanged += new System.EventHandler(this.chkDayMonday_CheckedChanged);
      // 
      // chkDaySaturday
      // 
      this.chkDaySaturday.Location = new System.Drawing.Point(400, 36);
      this.chkDaySaturday.Name = "chkDaySaturday";
      this.chkDaySaturday.Properties.Caption = "Saturday";
      this.chkDaySaturday.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkDaySaturday.Size = new System.Drawing.Size(67, 19);
      this.chkDaySaturday.TabIndex = 5;
      this.chkDaySaturday.CheckedChanged += new System.EventHandler(this.chkDayMonday_CheckedChanged);
      // 
      // chkDayFriday
      // 
      this.chkDayFriday.Location = new System.Drawing.Point(338, 36);
      this.chkDayFriday.Name = "chkDayFriday";
      this.chkDayFriday.Properties.Caption = "Friday";
      this.chkDayFriday.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkDayFriday.Size = new System.Drawing.Size(53, 19);
      this.chkDayFriday.TabIndex = 4;
      this.chkDayFriday.CheckedChanged += new System.EventHandler(this.chkDayMonday_CheckedChanged);
      // 
      // chkDayThursday
      // 
      this.chkDayThursday.Location = new System.Drawing.Point(260, 36);
      this.chkDayThursday.Name = "chkDayThursday";
      this.chkDayThursday.Properties.Caption = "Thursday";
      this.chkDayThursday.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkDayThursday.Size = new System.Drawing.Size(68, 19);
      this.chkDayThursday.TabIndex = 3;
      this.chkDayThursday.CheckedChanged += new System.EventHandler(this.chkDayMonday_CheckedChanged);
      // 
      // chkDayWednesday
      // 
      this.chkDayWednesday.Location = new System.Drawing.Point(170, 36);
      this.chkDayWednesday.Name = "chkDayWednesday";
      this.chkDayWednesday.Properties.Caption = "Wednesday";
      this.chkDayWednesday.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkDayWednesday.Size = new System.Drawing.Size(80, 19);
      this.chkDayWednesday.TabIndex = 2;
      this.chkDayWednesday.CheckedChanged += new System.EventHandler(this.chkDayMonday_CheckedChanged);
      // 
      // chkDayMonday
      // 
      this.chkDayMonday.Location = new System.Drawing.Point(26, 36);
      this.chkDayMonday.Name = "chkDayMonday";
      this.chkDayMonday.Properties.Caption = "Monday";
      this.chkDayMonday.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkDayMonday.Size = new System.Drawing.Size(61, 19);
      this.chkDayMonday.TabIndex = 0;
      this.chkDayMonday.CheckedChanged += new System.EventHandler(this.chkDayMonday_CheckedChanged);
      // 
      // chkDayTuesday
      // 
      this.chkDayTuesday.Location = new System.Drawing.Point(96, 36);
      this.chkDayTuesday.Name = "chkDayTuesday";
      this.chkDayTuesday.Properties.Caption = "Tuesday";
      this.chkDayTuesday.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkDayTuesday.Size = new System.Drawing.Size(64, 19);
      this.chkDayTuesday.TabIndex = 1;
      this.chkDayTuesday.CheckedChanged += new System.EventHandler(this.chkDayMonday_CheckedChanged);
      // 
      // grpTimeRange
      // 
      this.grpTimeRange.Caption = "Schedule";
      this.grpTimeRange.Controls.Add(this.spinSecondsInterval);
      this.grpTimeRange.Controls.Add(this.timeEnd);
      this.grpTimeRange.Controls.Add(this.dtStartDate);
      this.grpTimeRange.Controls.Add(this.lblSeconds);
      this.grpTimeRange.Controls.Add(this.timeStart);
      this.grpTimeRange.Controls.Add(this.qualaLinLabel9);
      this.grpTimeRange.Controls.Add(this.lblEvery);
      this.grpTimeRange.Controls.Add(this.lblAnd);
      this.grpTimeRange.Controls.Add(this.lblBetween);
      this.grpTimeRange.DockAndCaptionPadding.Bottom = 0;
      this.grpTimeRange.DockAndCaptionPadding.Top = 10;
      this.grpTimeRange.Enabled = false;
      this.grpTimeRange.GroupControlType = QualaLin.Visual.Controls.QualaLinGroupControlType.Middle;
      this.grpTimeRange.Location = new System.Drawing.Point(0, 242);
      this.grpTimeRange.Name = "grpTimeRange";
      this.grpTimeRange.Size = new System.Drawing.Size(544, 58);
      this.grpTimeRange.TabIndex = 2;
      // 
      // spinSecondsInterval
      // 
      this.spinSecondsInterval.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.spinSecondsInterval.Location = new System.Drawing.Point(418, 38);
      this.spinSecondsInterval.Name = "spinSecondsInterval";
      this.spinSecondsInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.spinSecondsInterval.Properties.DisplayFormat.FormatString = "0";
      this.spinSecondsInterval.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.spinSecondsInterval.Properties.EditFormat.FormatString = "0";
      this.spinSecondsInterval.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.spinSecondsInterval.Properties.Increment = new decimal(new int[] {
            60,
            0,
            0,
            0});
      this.spinSecondsInterval.Properties.IsFloatValue = false;
      this.spinSecondsInterval.Properties.Mask.EditMask = "N00";
      this.spinSecondsInterval.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.spinSecondsInterval.Size = new System.Drawing.Size(62, 20);
      this.spinSecondsInterval.TabIndex = 3;
      this.spinSecondsInterval.EditValueChanged += new System.EventHandler(this.spinSecondsInterval_EditValueChanged);
      // 
      // timeEnd
      // 
      this.timeEnd.Location = new System.Drawing.Point(305, 38);
      this.timeEnd.Name = "timeEnd";
      this.timeEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.timeEnd.Properties.Mask.EditMask = "t";
      this.timeEnd.Size = new System.Drawing.Size(69, 20);
      this.timeEnd.TabIndex = 2;
      this.timeEnd.EditValueChanged += new System.EventHandler(this.timeEnd_EditValueChanged);
      // 
      // dtStartDate
      // 
      this.dtStartDate.Location = new System.Drawing.Point(71, 38);
      this.dtStartDate.Name = "dtStartDate";
      this.dtStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.dtStartDate.Properties.MaxValue = new System.DateTime(2050, 1, 1, 0, 0, 0, 0);
      this.dtStartDate.Properties.MinValue = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
      this.dtStartDate.Size = new System.Drawing.Size(76, 20);
      this.dtStartDate.TabIndex = 0;
      this.dtStartDate.EditValueChanged += new System.EventHandler(this.dteStartDate_EditValueChanged);
      // 
      // lblSeconds
      // 
      this.lblSeconds.Location = new System.Drawing.Point(486, 38);
      this.lblSeconds.Name = "lblSeconds";
      this.lblSeconds.Size = new System.Drawing.Size(57, 20);
      this.lblSeconds.TabIndex = 0;
      this.lblSeconds.Text = "seconds";
      this.lblSeconds.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // timeStart
      // 
      this.timeStart.Location = new System.Drawing.Point(204, 38);
      this.timeStart.Name = "timeStart";
      this.timeStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.timeStart.Properties.Mask.EditMask = "t";
      this.timeStart.Size = new System.Drawing.Size(69, 20);
      this.timeStart.TabIndex = 1;
      this.timeStart.EditValueChanged += new System.EventHandler(this.timeStart_EditValueChanged);
      // 
      // qualaLinLabel9
      // 
      this.qualaLinLabel9.Location = new System.Drawing.Point(11, 38);
      this.qualaLinLabel9.Name = "qualaLinLabel9";
      this.qualaLinLabel9.Size = new System.Drawing.Size(57, 20);
      this.qualaLinLabel9.TabIndex = 0;
      this.qualaLinLabel9.Text = "Start on";
      // 
      // lblEvery
      // 
      this.lblEvery.Location = new System.Drawing.Point(372, 38);
      this.lblEvery.Name = "lblEvery";
      this.lblEvery.Size = new System.Drawing.Size(41, 20);
      this.lblEvery.TabIndex = 0;
      this.lblEvery.Text = "every";
      // 
      // lblAnd
      // 
      this.lblAnd.Location = new System.Drawing.Point(280, 38);
      this.lblAnd.Name = "lblAnd";
      this.lblAnd.Size = new System.Drawing.Size(27, 20);
      this.lblAnd.TabIndex = 0;
      this.lblAnd.Text = "and";
      this.lblAnd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblBetween
      // 
      this.lblBetween.Location = new System.Drawing.Point(151, 38);
      this.lblBetween.Name = "lblBetween";
      this.lblBetween.Size = new System.Drawing.Size(50, 20);
      this.lblBetween.TabIndex = 0;
      this.lblBetween.Text = "between";
      // 
      // grpSummary
      // 
      this.grpSummary.Caption = "Schedule Summary";
      this.grpSummary.Controls.Add(this.lblSummaryDescription);
      this.grpSummary.DockAndCaptionPadding.Bottom = 0;
      this.grpSummary.DockAndCaptionPadding.Top = 10;
      this.grpSummary.GroupControlType = QualaLin.Visual.Controls.QualaLinGroupControlType.Middle;
      this.grpSummary.Location = new System.Drawing.Point(0, 355);
      this.grpSummary.Name = "grpSummary";
      this.grpSummary.Size = new System.Drawing.Size(544, 62);
      this.grpSummary.TabIndex = 4;
      // 
      // lblSummaryDescription
      // 
      this.lblSummaryDescription.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblSummaryDescription.IsCommentLabel = true;
      this.lblSummaryDescription.Location = new System.Drawing.Point(12, 38);
      this.lblSummaryDescription.Name = "lblSummaryDescription";
      this.lblSummaryDescription.Size = new System.Drawing.Size(520, 24);
      this.lblSummaryDescription.TabIndex = 2;
      this.lblSummaryDescription.Text = "[Summary Description]";
      this.lblSummaryDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // grpTaskCompletionNotification
      // 
      this.grpTaskCompletionNotification.Caption = "Task Completion Notification";
      this.grpTaskCompletionNotification.Controls.Add(this.lkpNotificationToCustomEmailAddressType);
      this.grpTaskCompletionNotification.Controls.Add(this.lkpNotificationToAdministratorType);
      this.grpTaskCompletionNotification.Controls.Add(this.txtCustomEmailAddress);
      this.grpTaskCompletionNotification.Controls.Add(this.qualaLinLabel6);
      this.grpTaskCompletionNotification.Controls.Add(this.txtAdministratorEmailAddress);
      this.grpTaskCompletionNotification.Controls.Add(this.qualaLinLabel5);
      this.grpTaskCompletionNotification.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grpTaskCompletionNotification.DockAndCaptionPadding.Top = 10;
      this.grpTaskCompletionNotification.GroupControlType = QualaLin.Visual.Controls.QualaLinGroupControlType.Bottom;
      this.grpTaskCompletionNotification.Location = new System.Drawing.Point(0, 417);
      this.grpTaskCompletionNotification.Name = "grpTaskCompletionNotification";
      this.grpTaskCompletionNotification.Size = new System.Drawing.Size(544, 96);
      this.grpTaskCompletionNotification.TabIndex = 5;
      // 
      // lkpNotificationToCustomEmailAddressType
      // 
      this.lkpNotificationToCustomEmailAddressType.Location = new System.Drawing.Point(11, 64);
      this.lkpNotificationToCustomEmailAddressType.Name = "lkpNotificationToCustomEmailAddressType";
      this.lkpNotificationToCustomEmailAddressType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lkpNotificationToCustomEmailAddressType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 5)});
      this.lkpNotificationToCustomEmailAddressType.Properties.DisplayMember = "Name";
      this.lkpNotificationToCustomEmailAddressType.Properties.DropDownRows = 4;
      this.lkpNotificationToCustomEmailAddressType.Properties.PopupWidth = 100;
      this.lkpNotificationToCustomEmailAddressType.Properties.ValueMember = "Id";
      this.lkpNotificationToCustomEmailAddressType.Size = new System.Drawing.Size(160, 20);
      this.lkpNotificationToCustomEmailAddressType.TabIndex = 1;
      this.lkpNotificationToCustomEmailAddressType.EditValueChanged += new System.EventHandler(this.lkpNotificationToCustomEmailAddressType_EditValueChanged);
      // 
      // lkpNotificationToAdministratorType
      // 
      this.lkpNotificationToAdministratorType.Location = new System.Drawing.Point(11, 38);
      this.lkpNotificationToAdministratorType.Name = "lkpNotificationToAdministratorType";
      this.lkpNotificationToAdministratorType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lkpNotificationToAdministratorType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 5)});
      this.lkpNotificationToAdministratorType.Properties.DisplayMember = "Name";
      this.lkpNotificationToAdministratorType.Properties.DropDownRows = 4;
      this.lkpNotificationToAdministratorType.Properties.PopupWidth = 100;
      this.lkpNotificationToAdministratorType.Properties.ValueMember = "Id";
      this.lkpNotificationToAdministratorType.Size = new System.Drawing.Size(160, 20);
      this.lkpNotificationToAdministratorType.TabIndex = 0;
      // 
      // txtCustomEmailAddress
      // 
      this.txtCustomEmailAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtCustomEmailAddress.Location = new System.Drawing.Point(193, 64);
      this.txtCustomEmailAddress.Name = "txtCustomEmailAddress";
      this.txtCustomEmailAddress.Size = new System.Drawing.Size(339, 20);
      this.txtCustomEmailAddress.TabIndex = 5;
      // 
      // qualaLinLabel6
      // 
      this.qualaLinLabel6.Location = new System.Drawing.Point(170, 64);
      this.qualaLinLabel6.Name = "qualaLinLabel6";
      this.qualaLinLabel6.Size = new System.Drawing.Size(20, 20);
      this.qualaLinLabel6.TabIndex = 4;
      this.qualaLinLabel6.Text = "to";
      // 
      // txtAdministratorEmailAddress
      // 
      this.txtAdministratorEmailAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtAdministratorEmailAddress.Location = new System.Drawing.Point(193, 38);
      this.txtAdministratorEmailAddress.Name = "txtAdministratorEmailAddress";
      this.txtAdministratorEmailAddress.Properties.ReadOnly = true;
      this.txtAdministratorEmailAddress.Size = new System.Drawing.Size(339, 20);
      this.txtAdministratorEmailAddress.TabIndex = 3;
      // 
      // qualaLinLabel5
      // 
      this.qualaLinLabel5.Location = new System.Drawing.Point(170, 38);
      this.qualaLinLabel5.Name = "qualaLinLabel5";
      this.qualaLinLabel5.Size = new System.Drawing.Size(20, 20);
      this.qualaLinLabel5.TabIndex = 2;
      this.qualaLinLabel5.Text = "to";
      // 
      // PucScheduledTaskEdit
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.Controls.Add(this.grpTaskCompletionNotification);
      this.Controls.Add(this.grpSummary);
      this.Controls.Add(this.grpDaysOfWeek);
      this.Controls.Add(this.grpTimeRange);
      this.Controls.Add(this.grpPeriodicity);
      this.Controls.Add(this.grpTaskDetails);
      this.Controls.Add(this.qualaLinFooter);
      this.Controls.Add(this.qualaLinHeader);
      this.Name = "PucScheduledTaskEdit";
      this.Size = new System.Drawing.Size(544, 550);
      this.Shown += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucScheduledTaskEdit_Shown);
      this.Showing += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucScheduledTaskEdit_Showing);
      ((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).EndInit();
      this.qualaLinFooter.ResumeLayout(false);
      this.qualaLinFooter.PerformLayout();
      this.grpPeriodicity.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chkTypeMonthly.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkTypeMonthly)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkTypeWeekly.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkTypeWeekly)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkTypeInterval.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkTypeInterval)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkTypeOneTime.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkTypeOneTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkTypeDaily.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkTypeDaily)).EndInit();
      this.grpTaskDetails.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.memoComment.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpTask.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkEnabled.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkEnabled)).EndInit();
      this.grpDaysOfWeek.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chkDaySunday.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDaySunday)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDaySaturday.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDaySaturday)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDayFriday.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDayFriday)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDayThursday.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDayThursday)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDayWednesday.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDayWednesday)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDayMonday.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDayMonday)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDayTuesday.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDayTuesday)).EndInit();
      this.grpTimeRange.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.spinSecondsInterval.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.timeEnd.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtStartDate.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.timeStart.Properties)).EndInit();
      this.grpSummary.ResumeLayout(false);
      this.grpTaskCompletionNotification.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.lkpNotificationToCustomEmailAddressType.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpNotificationToAdministratorType.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtCustomEmailAddress.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtAdministratorEmailAddress.Properties)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
