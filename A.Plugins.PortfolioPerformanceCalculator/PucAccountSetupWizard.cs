/*
 * A two-page wizard control that gathers the settings for a new account and writes them onto the
 * edited entity. The tab headers are hidden, so Next and Back step the selected page index, and
 * each click ends in AdjustControlsState, which enables the buttons for the current page. When the
 * control is shown, it fills the category list from the database and sets the button states. OK
 * copies the page-two fields and the page-one tracking choice onto the Account, then closes with
 * DialogResult.OK.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using A.BusinessObjects.PortfolioPerformanceCalculator;
using A.Components.PortfolioPerformanceCalculator;
using QualaLin.NonVisual.Support;

#endregion

namespace A.Plugins.PortfolioPerformanceCalculator
{
  public class PucAccountSetupWizard : QualaLin.Visual.Controls.PucBaseEntityEdit
  {
    private QualaLin.Visual.Controls.QualaLinTextEdit txtName;
    private QualaLin.Visual.Controls.QualaLinLabel lblName;
    private QualaLin.Visual.Controls.QualaLinLabel lblDescription;
    private QualaLin.Visual.Controls.QualaLinLabel lblNumber;
    private QualaLin.Visual.Controls.QualaLinFooter qualaLinFooter;
    private QualaLin.Visual.Controls.QualaLinHeader qualaLinHeader;
    private QualaLin.Visual.Controls.QualaLinButton qualaLinButton1;
    private QualaLin.Visual.Controls.QualaLinButton btnCancel;
    private QualaLin.Visual.Controls.QualaLinButton btnOk;
    private QualaLin.Visual.Controls.QualaLinTextEdit txtNumber;
    private QualaLin.Visual.Controls.QualaLinMemoEdit memDescription;
    private QualaLin.Visual.Controls.QualaLinLabel lblCategory;
    private QualaLin.Visual.Controls.QualaLinButton btnNext;
    /// <summary>
    /// The page index of this hidden-header tab control is the wizard's only step state; Next, Back
    /// and OK all read it.
    /// </summary>
    private QualaLin.Visual.Controls.QualaLinTab tabControl;
    private DevExpress.XtraTab.XtraTabPage tabPageOne;
    private DevExpress.XtraTab.XtraTabPage tabPageTwo;
    private QualaLin.Visual.Controls.QualaLinLabel qualaLinLabel1;
    private QualaLin.Visual.Controls.QualaLinCheckEdit rbrbInvestmentsOnly;
    private QualaLin.Visual.Controls.QualaLinCheckEdit rbInvestmentsAndCash;
    private System.Windows.Forms.Label label1;
    private QualaLin.Visual.Controls.QualaLinLabel qualaLinLabel4;
    private QualaLin.Visual.Controls.QualaLinLabel qualaLinLabel3;
    private QualaLin.Visual.Controls.QualaLinLabel qualaLinLabel5;
    private QualaLin.Visual.Controls.QualaLinLabel qualaLinLabel6;
    private QualaLin.Visual.Controls.QualaLinComboBoxEdit cbCategory;
    private QualaLin.Visual.Controls.QualaLinButton btnBack;
    private QualaLin.Visual.Controls.QualaLinLabel qualaLinLabel2;
    private QualaLin.Visual.Controls.QualaLinLabel qualaLinLabel7;

    /// <summary>
    /// Builds two pages: page one holds the tracking radio pair with its explanatory labels, and
    /// page two holds the name, number, category and description editors. The footer carries Back,
    /// Next, OK and Cancel, and Showing is wired to the setup handler.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(PucAccountSetupWizard));
      this.btnBack = new QualaLin.Visual.Controls.QualaLinButton();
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
      this.btnNext = new QualaLin.Visual.Controls.QualaLinButton();
      this.qualaLinHeader = new QualaLin.Visual.Controls.QualaLinHeader();
      this.lblCategory = new QualaLin.Visual.Controls.QualaLinLabel();
      this.tabControl = new QualaLin.Visual.Controls.QualaLinTab();
      this.tabPageOne = new DevExpress.XtraTab.XtraTabPage();
      this.qualaLinLabel7 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.qualaLinLabel2 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.qualaLinLabel6 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.qualaLinLabel5 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.label1 = new System.Windows.Forms.Label();
      this.qualaLinLabel4 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.qualaLinLabel3 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.qualaLinLabel1 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.rbrbInvestmentsOnly = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.rbInvestmentsAndCash = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.tabPageTwo = new DevExpress.XtraTab.XtraTabPage();
      this.cbCategory = new QualaLin.Visual.Controls.QualaLinComboBoxEdit();
      ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtNumber.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.memDescription.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).BeginInit();
      this.qualaLinFooter.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
      this.tabControl.SuspendLayout();
      this.tabPageOne.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.rbrbInvestmentsOnly)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rbrbInvestmentsOnly.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rbInvestmentsAndCash)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rbInvestmentsAndCash.Properties)).BeginInit();
      this.tabPageTwo.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cbCategory.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // btnBack
      // 
      this.btnBack.ContentAlignment = QualaLin.Visual.Controls.QualaLinButtonContentAlignment.ImageNearTextFar;
      this.btnBack.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Back;
      this.btnBack.Location = new System.Drawing.Point(229, 7);
      this.btnBack.Name = "btnBack";
      this.btnBack.Size = new System.Drawing.Size(80, 24);
      this.btnBack.TabIndex = 0;
      this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
      // 
      // txtName
      // 
      this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
      this.txtName.EditValue = "";
      this.txtName.Location = new System.Drawing.Point(103, 17);
      this.txtName.Name = "txtName";
      this.txtName.Properties.MaxLength = 50;
      this.txtName.Size = new System.Drawing.Size(473, 20);
      this.txtName.TabIndex = 1;
      // 
      // lblName
      // 
      this.lblName.Location = new System.Drawing.Point(2, 17);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(98, 20);
      this.lblName.TabIndex = 0;
      this.lblName.Text = "Account Name";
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
      this.btnOk.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Ok;
      this.btnOk.Location = new System.Drawing.Point(411, 7);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(80, 24);
      this.btnOk.TabIndex = 2;
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(497, 7);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(80, 24);
      this.btnCancel.TabIndex = 3;
      // 
      // txtNumber
      // 
      this.txtNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
      this.txtNumber.EditValue = "";
      this.txtNumber.Location = new System.Drawing.Point(103, 43);
      this.txtNumber.Name = "txtNumber";
      this.txtNumber.Properties.MaxLength = 50;
      this.txtNumber.Size = new System.Drawing.Size(473, 20);
      this.txtNumber.TabIndex = 2;
      // 
      // memDescription
      // 
      this.memDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
      this.memDescription.EditValue = "";
      this.memDescription.Location = new System.Drawing.Point(103, 95);
      this.memDescription.Name = "memDescription";
      this.memDescription.Properties.MaxLength = 200;
      this.memDescription.Size = new System.Drawing.Size(473, 313);
      this.memDescription.TabIndex = 6;
      // 
      // lblDescription
      // 
      this.lblDescription.Location = new System.Drawing.Point(2, 95);
      this.lblDescription.Name = "lblDescription";
      this.lblDescription.Size = new System.Drawing.Size(98, 20);
      this.lblDescription.TabIndex = 5;
      this.lblDescription.Text = "Description";
      // 
      // lblNumber
      // 
      this.lblNumber.Location = new System.Drawing.Point(2, 43);
      this.lblNumber.Name = "lblNumber";
      this.lblNumber.Size = new System.Drawing.Size(98, 20);
      this.lblNumber.TabIndex = 1;
      this.lblNumber.Text = "Account Number";
      // 
      // qualaLinFooter
      // 
      this.qualaLinFooter.ComponentHost = this;
      this.qualaLinFooter.Controls.Add(this.btnBack);
      this.qualaLinFooter.Controls.Add(this.btnNext);
      this.qualaLinFooter.Controls.Add(this.btnCancel);
      this.qualaLinFooter.Controls.Add(this.btnOk);
      this.qualaLinFooter.IsInfoButtonVisible = false;
      this.qualaLinFooter.Location = new System.Drawing.Point(0, 479);
      this.qualaLinFooter.Name = "qualaLinFooter";
      this.qualaLinFooter.Size = new System.Drawing.Size(589, 37);
      this.qualaLinFooter.TabIndex = 0;
      // 
      // btnNext
      // 
      this.btnNext.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Next;
      this.btnNext.Location = new System.Drawing.Point(315, 7);
      this.btnNext.Name = "btnNext";
      this.btnNext.Size = new System.Drawing.Size(80, 24);
      this.btnNext.TabIndex = 1;
      this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
      // 
      // qualaLinHeader
      // 
      this.qualaLinHeader.ComponentHost = this;
      this.qualaLinHeader.Image = ((System.Drawing.Image)(resources.GetObject("qualaLinHeader.Image")));
      this.qualaLinHeader.ImageOffset = new System.Drawing.Point(-2, 4);
      this.qualaLinHeader.IsFixedHeight = false;
      this.qualaLinHeader.Location = new System.Drawing.Point(0, 0);
      this.qualaLinHeader.Name = "qualaLinHeader";
      this.qualaLinHeader.Size = new System.Drawing.Size(589, 55);
      // 
      // lblCategory
      // 
      this.lblCategory.Location = new System.Drawing.Point(2, 69);
      this.lblCategory.Name = "lblCategory";
      this.lblCategory.Size = new System.Drawing.Size(98, 20);
      this.lblCategory.TabIndex = 3;
      this.lblCategory.Text = "Category";
      // 
      // tabControl
      // 
      this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl.Location = new System.Drawing.Point(0, 55);
      this.tabControl.Name = "tabControl";
      this.tabControl.SelectedTabPage = this.tabPageOne;
      this.tabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
      this.tabControl.Size = new System.Drawing.Size(589, 424);
      this.tabControl.TabIndex = 1;
      this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
        this.tabPageOne,
        this.tabPageTwo});
      this.tabControl.Text = "qualaLinTab1";
      // 
      // tabPageOne
      // 
      this.tabPageOne.Controls.Add(this.qualaLinLabel7);
      this.tabPageOne.Controls.Add(this.qualaLinLabel2);
      this.tabPageOne.Controls.Add(this.qualaLinLabel6);
      this.tabPageOne.Controls.Add(this.qualaLinLabel5);
      this.tabPageOne.Controls.Add(this.label1);
      this.tabPageOne.Controls.Add(this.qualaLinLabel4);
      this.tabPageOne.Controls.Add(this.qualaLinLabel3);
      this.tabPageOne.Controls.Add(this.qualaLinLabel1);
      this.tabPageOne.Controls.Add(this.rbrbInvestmentsOnly);
      this.tabPageOne.Controls.Add(this.rbInvestmentsAndCash);
      this.tabPageOne.Name = "tabPageOne";
      this.tabPageOne.Size = new System.Drawing.Size(589, 424);
      this.tabPageOne.Text = "tabPageOne";
      // 
      // qualaLinLabel7
      // 
      this.qualaLinLabel7.IsCommentLabel = true;
      this.qualaLinLabel7.IsTransparentBackColor = true;
      this.qualaLinLabel7.Location = new System.Drawing.Point(62, 344);
      this.qualaLinLabel7.Name = "qualaLinLabel7";
      this.qualaLinLabel7.Size = new System.Drawing.Size(429, 20);
      this.qualaLinLabel7.TabIndex = 14;
      this.qualaLinLabel7.Text = "($60 - $50)/$50 = $10/$50 = 20%";
      this.qualaLinLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // qualaLinLabel2
      // 
      this.qualaLinLabel2.IsCommentLabel = true;
      this.qualaLinLabel2.IsTransparentBackColor = true;
      this.qualaLinLabel2.Location = new System.Drawing.Point(62, 154);
      this.qualaLinLabel2.Name = "qualaLinLabel2";
      this.qualaLinLabel2.Size = new System.Drawing.Size(429, 20);
      this.qualaLinLabel2.TabIndex = 13;
      this.qualaLinLabel2.Text = "(($50 + $60) - ($50 + $50))/($50 + $50) = ($110 - $100)/$100 = $10/$100 = 10%";
      this.qualaLinLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // qualaLinLabel6
      // 
      this.qualaLinLabel6.IsCommentLabel = true;
      this.qualaLinLabel6.IsTransparentBackColor = true;
      this.qualaLinLabel6.Location = new System.Drawing.Point(43, 176);
      this.qualaLinLabel6.Name = "qualaLinLabel6";
      this.qualaLinLabel6.Size = new System.Drawing.Size(519, 45);
      this.qualaLinLabel6.TabIndex = 12;
      this.qualaLinLabel6.Text = resources.GetString("qualaLinLabel6.Text");
      this.qualaLinLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // qualaLinLabel5
      // 
      this.qualaLinLabel5.IsCommentLabel = true;
      this.qualaLinLabel5.IsTransparentBackColor = true;
      this.qualaLinLabel5.Location = new System.Drawing.Point(43, 367);
      this.qualaLinLabel5.Name = "qualaLinLabel5";
      this.qualaLinLabel5.Size = new System.Drawing.Size(519, 34);
      this.qualaLinLabel5.TabIndex = 11;
      this.qualaLinLabel5.Text = "All trading transactions (buy, sell, sell short, cover short) as well as income an" +
    "d expenses (dividend, interest, margin fees, other income/expenses) must be reco" +
    "rded in this mode.";
      this.qualaLinLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label1
      // 
      this.label1.BackColor = System.Drawing.Color.Transparent;
      this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.Location = new System.Drawing.Point(15, 16);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(534, 20);
      this.label1.TabIndex = 10;
      this.label1.Text = "Choose how you would like to track account performance";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // qualaLinLabel4
      // 
      this.qualaLinLabel4.IsCommentLabel = true;
      this.qualaLinLabel4.IsTransparentBackColor = true;
      this.qualaLinLabel4.Location = new System.Drawing.Point(43, 300);
      this.qualaLinLabel4.Name = "qualaLinLabel4";
      this.qualaLinLabel4.Size = new System.Drawing.Size(519, 39);
      this.qualaLinLabel4.TabIndex = 9;
      this.qualaLinLabel4.Text = resources.GetString("qualaLinLabel4.Text");
      this.qualaLinLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // qualaLinLabel3
      // 
      this.qualaLinLabel3.IsCommentLabel = true;
      this.qualaLinLabel3.IsTransparentBackColor = true;
      this.qualaLinLabel3.Location = new System.Drawing.Point(43, 224);
      this.qualaLinLabel3.Name = "qualaLinLabel3";
      this.qualaLinLabel3.Size = new System.Drawing.Size(519, 35);
      this.qualaLinLabel3.TabIndex = 8;
      this.qualaLinLabel3.Text = "In addition to regular account performance you can also analyze monthly, quarterl" +
    "y and annual performance, but to do so market values for each reporting period" +
    " must be entered. ";
      this.qualaLinLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // qualaLinLabel1
      // 
      this.qualaLinLabel1.IsCommentLabel = true;
      this.qualaLinLabel1.IsTransparentBackColor = true;
      this.qualaLinLabel1.Location = new System.Drawing.Point(43, 68);
      this.qualaLinLabel1.Name = "qualaLinLabel1";
      this.qualaLinLabel1.Size = new System.Drawing.Size(519, 88);
      this.qualaLinLabel1.TabIndex = 6;
      this.qualaLinLabel1.Text = resources.GetString("qualaLinLabel1.Text");
      this.qualaLinLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // rbrbInvestmentsOnly
      // 
      this.rbrbInvestmentsOnly.Location = new System.Drawing.Point(23, 275);
      this.rbrbInvestmentsOnly.Name = "rbrbInvestmentsOnly";
      this.rbrbInvestmentsOnly.Properties.Caption = "Track Investments Only";
      this.rbrbInvestmentsOnly.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.rbrbInvestmentsOnly.Properties.RadioGroupIndex = 1;
      this.rbrbInvestmentsOnly.Size = new System.Drawing.Size(152, 19);
      this.rbrbInvestmentsOnly.TabIndex = 5;
      this.rbrbInvestmentsOnly.TabStop = false;
      // 
      // rbInvestmentsAndCash
      // 
      this.rbInvestmentsAndCash.EditValue = true;
      this.rbInvestmentsAndCash.Location = new System.Drawing.Point(23, 45);
      this.rbInvestmentsAndCash.Name = "rbInvestmentsAndCash";
      this.rbInvestmentsAndCash.Properties.Caption = "Track Investments && Cash";
      this.rbInvestmentsAndCash.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.rbInvestmentsAndCash.Properties.RadioGroupIndex = 1;
      this.rbInvestmentsAndCash.Size = new System.Drawing.Size(152, 19);
      this.rbInvestmentsAndCash.TabIndex = 4;
      // 
      // tabPageTwo
      // 
      this.tabPageTwo.Controls.Add(this.cbCategory);
      this.tabPageTwo.Controls.Add(this.txtName);
      this.tabPageTwo.Controls.Add(this.lblDescription);
      this.tabPageTwo.Controls.Add(this.lblNumber);
      this.tabPageTwo.Controls.Add(this.lblName);
      this.tabPageTwo.Controls.Add(this.lblCategory);
      this.tabPageTwo.Controls.Add(this.txtNumber);
      this.tabPageTwo.Controls.Add(this.memDescription);
      this.tabPageTwo.Name = "tabPageTwo";
      this.tabPageTwo.Size = new System.Drawing.Size(589, 424);
      this.tabPageTwo.Text = "xtraTabPage2";
      // 
      // cbCategory
      // 
      this.cbCategory.Location = new System.Drawing.Point(103, 69);
      this.cbCategory.Name = "cbCategory";
      this.cbCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.cbCategory.Size = new System.Drawing.Size(473, 20);
      this.cbCategory.TabIndex = 4;
      // 
      // PucAccountSetupWizard
      // 
      this.AcceptButton = this.btnOk;
      this.CancelButton = this.btnCancel;
      this.Controls.Add(this.tabControl);
      this.Controls.Add(this.qualaLinHeader);
      this.Controls.Add(this.qualaLinFooter);
      this.Name = "PucAccountSetupWizard";
      this.Size = new System.Drawing.Size(589, 516);
      this.StartFocusControl = this.rbInvestmentsAndCash;
      this.Showing += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucAccountSetupWizard_Showing);
      ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtNumber.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.memDescription.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).EndInit();
      this.qualaLinFooter.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
      this.tabControl.ResumeLayout(false);
      this.tabPageOne.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.rbrbInvestmentsOnly.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rbrbInvestmentsOnly)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rbInvestmentsAndCash.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rbInvestmentsAndCash)).EndInit();
      this.tabPageTwo.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.cbCategory.Properties)).EndInit();
      this.ResumeLayout(false);

    }

    private IContainer components = null;

    public PucAccountSetupWizard()
    {
      InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      if(disposing)
      { 
        if(components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Initialization

    /// <summary>
    /// The entity is cast on each access; it must be an Account or this throws
    /// InvalidCastException.
    /// </summary>
    private Account Account
    {
      get { return (Account) _entity; }
    }

    /// <summary>
    /// Runs the base initialization first, then fills the category list from the database session
    /// that the plugin host provides.
    /// </summary>
    protected override void Initialize()
    {
      base.Initialize();

      //Initialize category combo
      AccountManager accountsManager = new AccountManager(PluginHost.DatabaseSession);
      // Each row must have a Name column, since a missing column makes the DataRow indexer throw.
      DataTable categories = accountsManager.GetUniqueCategories();
      foreach(DataRow row in categories.Rows)
        cbCategory.Properties.Items.Add(row["Name"]);
      // Selecting index 0 assumes at least one category row exists; with an empty table there is
      // no item at that index.
      cbCategory.SelectedIndex = 0;

      // Standard text edit style lets the user type a category that is not in the list, so the
      // stored Category can be new text.
      cbCategory.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
    }

    #endregion

    #region Events handlers

    private void PucAccountSetupWizard_Showing(object aSender)
    {
      // Initialize runs on every Showing, so the category items are added again each time the
      // wizard is shown; duplicates appear if the same instance is shown twice.
      Initialize();
      // With two pages and index 0, this yields Next enabled, and Back and OK disabled.
      AdjustControlsState();
    }

    private void btnNext_Click(object sender, EventArgs e)
    {
      // The bound check keeps Next from moving past the last page even if the button were clicked
      // while enabled state is stale.
      if(tabControl.SelectedTabPageIndex < tabControl.TabPages.Count - 1)
        tabControl.SelectedTabPageIndex ++;
      // Recomputing after every move keeps the button states in step with the page index.
      AdjustControlsState();
    }

    private void btnBack_Click(object sender, EventArgs e)
    {
      // Mirrors the Next check so the index never drops below 0.
      if(tabControl.SelectedTabPageIndex > 0)
        tabControl.SelectedTabPageIndex --;
      AdjustControlsState();
    }

    #endregion

    #region Implementation

    private void AdjustControlsState()
    {
      // Example with two pages at index 1: Next is 1 < 1, false; Back is 1 > 0, true.
      btnNext.Enabled = tabControl.SelectedTabPageIndex < tabControl.TabPages.Count - 1;
      btnBack.Enabled = tabControl.SelectedTabPageIndex > 0;
      // OK is enabled only on the last page, so the tracking choice on the first page is always
      // seen before the account is saved.
      btnOk.Enabled = tabControl.SelectedTabPageIndex == tabControl.TabPages.Count - 1;
      // Index 1 is the account details page; focusing the name box there lets the user start
      // typing right after pressing Next.
      if(tabControl.SelectedTabPageIndex == 1)
        txtName.Focus();
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
      // Text values are copied as typed, with no trimming, so an empty box stores an empty string.
      Account.Name               = txtName.Text;
      Account.Number             = txtNumber.Text;
      Account.Category           = cbCategory.Text;
      Account.Description        = memDescription.Text;

      // The two check edits share RadioGroupIndex 1, so exactly one is checked; anything but
      // InvestmentsAndCash maps to InvestmentsOnly.
      Account.PerformanceTracking = rbInvestmentsAndCash.Checked ? PerformanceTracking.TotalPerformance : PerformanceTracking.InvestmentsOnly;

      // Close runs only after all five properties are set on the entity.
      Close(DialogResult.OK);
    }

    #endregion
  }
}
