/*
 * Shows a modal dialog that copies a QualaLinGrid's layout, print, integrated-editing and
 * grid-action settings into editors, and copies them back to the grid only when OK is clicked. The
 * grid-taking constructor loads the Customize tab and then the Integrated Editing tab. The second
 * load also builds the button and checkbox arrays that the change handlers index into. Edit opens
 * the dialog and reports whether OK was chosen. Cancel closes it without touching the grid,
 * because only btnOK_Click calls UpdateQualaLinGridWithNewValues.
 */
using System;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Core;
using QualaLin.BusinessObjects.General;
using System.Data;

namespace QualaLin.Visual.Controls
{
	/// <summary>
	/// Modal dialog that reads a QualaLinGrid's settings into controls and writes them back only
	/// when OK is pressed.
	/// </summary>
	public class FrmCustomize : QualaLinForm
  {
    #region Local Field Members
    private QualaLinLabel lblRealEstate;
    private QualaLinLabel label2;
    private QualaLinLabel lblDataSupplier;
    private QualaLinLabel lblPresenationSupplier;
    private QualaLinLabel label9;
    private QualaLinLabel label1;
    private QualaLinLabel lblSingleRemoveMessage;
    private QualaLinCheckEdit chkIsLandscape;
    private QualaLinCheckEdit chkIsLoadDataOnInitialize;
    private QualaLinLabel label4;
    private QualaLinLabel label8;
    private QualaLinLabel label10;
    private QualaLinCheckEdit chkIsUseInitialDesignTimePresentation;
    private QualaLinLabel label6;
    private QualaLinLabel label7;
    private QualaLinCheckEdit chkIsToolbarVisible;
    private QualaLinLookUpEdit lkpDataSupplier;
    private QualaLinLookUpEdit lkpPresentationSupplier;
    private QualaLinTextEdit txtBindingName;
    private QualaLinTextEdit txtReportTitle;
    private QualaLinCheckEdit chkIsAutoExpandAllGroups;
    private QualaLinCheckEdit chkIsAllowInPlaceEditing;
    private QualaLinTextEdit txtReportSubTitle;
    private QualaLinLabel label16;
    private QualaLinTextEdit txtGridTitle;
    private QualaLinTab tabCustomFields;
    private DevExpress.XtraTab.XtraTabPage tabPageCustomize;
    private DevExpress.XtraTab.XtraTabPage tabPageIntegratedEditing;
    private QualaLinLabel label17;
    private QualaLinLabel label18;
    private QualaLinCheckEdit chkAutoSaveEntityChanges;
    private QualaLinCheckEdit chkAutoValidateEntity;
    private QualaLinLabel label19;
    private QualaLinLabel label20;
    private QualaLinLabel label21;
    private QualaLinLabel label22;
    private QualaLinLabel label23;
    private QualaLinLookUpEdit lkpRefreshAttribute;
    private QualaLinLookUpEdit lkpCopyAttribute;
    private QualaLinLookUpEdit lkpRemoveAttribute;
    private QualaLinLookUpEdit lkpEditAttribute;
    private QualaLinLookUpEdit lkpAddAttribute;
    private QualaLinLabel label24;
    private QualaLinLabel label25;
    private QualaLinLookUpEdit lkpAfterPersistAction;
    private QualaLinLookUpEdit lkpBeforeModifyAction;
    private QualaLinLabel label26;
    private QualaLinTextEdit txtEditGuid;
    private QualaLinLabel lblPluginGuid;
    private QualaLinLabel label27;
    private QualaLinLabel label28;
    private QualaLinLabel lblAfterModifyAction;
    private QualaLinLabel lblBeforeModifyAction;
    private QualaLinLabel label30;
    private QualaLinCheckEdit chkPersistChangesAfterModify;
    private QualaLinTextEdit txtRemoveMultipleMessage;
    private QualaLinLabel label31;
    private QualaLinLabel label32;
    private QualaLinTextEdit txtRemoveSingleMessage;
    private QualaLinLabel label33;
    private QualaLinButton btnRefresh;
    private QualaLinButton btnEdit;
    private QualaLinButton btnAdd;
    private QualaLinCheckEdit chkAddVisible;
    private QualaLinCheckEdit chkAddEnabled;
    private QualaLinButton btnCopy;
    private QualaLinButton btnRemove;
    private QualaLinCheckEdit chkRefreshEnabled;




    private QualaLinCheckEdit chkRefreshVisible;
    private QualaLinCheckEdit chkCopyEnabled;
    private QualaLinCheckEdit chkCopyVisible;
    private QualaLinCheckEdit chkRemoveEnabled;
    private QualaLinCheckEdit chkRemoveVisible;
    private QualaLinCheckEdit chkEditEnabled;
    private QualaLinCheckEdit chkEditVisible;
    /// <summary>
    /// Visible checkboxes in the same Add, Edit, Remove, Copy, Save, Refresh order as _buttons;
    /// only SetGridActionsStatus reads this array, since these boxes are not wired to a change
    /// handler.
    /// </summary>
    private QualaLinCheckEdit[] _checkBoxVisible;
    private QualaLinCheckEdit chkUseIntegratedEditing;
    private QualaLinCheckEdit chkUsePluginEditor;
    private QualaLinLabel label37;
    private QualaLinLookUpEdit lkpSaveAttribute;



    private QualaLinButton btnSave;
    private QualaLinCheckEdit chkSaveEnabled;
    private QualaLinCheckEdit chkSaveVisible;
    private QualaLinHeader qualaLinHeader;
    /// <summary>
    /// Grid being customized; null when the parameterless constructor is used alone, in which case
    /// every load and write method would fail on it.
    /// </summary>
    private QualaLinGrid _qualaLinGrid;
    /// <summary>
    /// Preview buttons indexed by the Tag of each Enabled checkbox, so the order here must match
    /// the designer Tags "0" to "5": Add, Edit, Remove, Copy, Save, Refresh.
    /// </summary>
    private DevExpress.XtraEditors.SimpleButton[] _buttons;
    private QualaLinFooter qualaLinFooter;
    private QualaLinButton btnCancel;
    private QualaLinButton btnOk;
    private QualaLinGroupControl qualaLinGroupControl;
    private QualaLinGroupControl qualaLinGroupControl2;
    private QualaLinGroupControl qualaLinGroupControl3;
    private QualaLinGroupControl qualaLinGroupControl6;
    private QualaLinGroupControl qualaLinGroupControl5;
    private QualaLinGroupControl qualaLinGroupControl4;
    private QualaLinCheckEdit chkBorderLineBottom;
    private QualaLinCheckEdit chkBorderLineTop;
    private QualaLinCheckEdit chkBorderLineRight;
    private QualaLinCheckEdit chkBorderLineLeft;
    private QualaLinGroupControl qualaLinGroupControl8;
    private QualaLinGroupControl qualaLinGroupControl7;
    private QualaLinGroupControl qualaLinGroupControl9;
    /// <summary>
    /// Enabled checkboxes, in the same order as _buttons; each one's CheckStateChanged is wired to
    /// chkAddEnabled_CheckStateChanged.
    /// </summary>
    private QualaLinCheckEdit[] _checkBoxEnabled;
    #endregion
    #region Dispose
    /// <summary>
    /// Disposes the components container when called from Dispose(), then lets the base form
    /// release its controls.
    /// </summary>
    protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// InitializeComponent never assigns components, so this branch is skipped and only
				// base disposal runs.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
    }
		#region Windows Form Designer generated code
  
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCustomize));
      this.chkIsAllowInPlaceEditing = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.lblRealEstate = new QualaLin.Visual.Controls.QualaLinLabel();
      this.chkIsToolbarVisible = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.label2 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.lkpDataSupplier = new QualaLin.Visual.Controls.QualaLinLookUpEdit();
      this.lblDataSupplier = new QualaLin.Visual.Controls.QualaLinLabel();
      this.lblPresenationSupplier = new QualaLin.Visual.Controls.QualaLinLabel();
      this.lkpPresentationSupplier = new QualaLin.Visual.Controls.QualaLinLookUpEdit();
      this.txtBindingName = new QualaLin.Visual.Controls.QualaLinTextEdit();
      this.label9 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.label1 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.lblSingleRemoveMessage = new QualaLin.Visual.Controls.QualaLinLabel();
      this.txtReportTitle = new QualaLin.Visual.Controls.QualaLinTextEdit();
      this.chkIsLandscape = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.chkIsLoadDataOnInitialize = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.label4 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.label8 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.label10 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.chkIsUseInitialDesignTimePresentation = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.label6 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.label7 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.chkIsAutoExpandAllGroups = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.txtReportSubTitle = new QualaLin.Visual.Controls.QualaLinTextEdit();
      this.label16 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.txtGridTitle = new QualaLin.Visual.Controls.QualaLinTextEdit();
      this.tabCustomFields = new QualaLin.Visual.Controls.QualaLinTab();
      this.tabPageCustomize = new DevExpress.XtraTab.XtraTabPage();
      this.qualaLinGroupControl6 = new QualaLin.Visual.Controls.QualaLinGroupControl();
      this.qualaLinGroupControl5 = new QualaLin.Visual.Controls.QualaLinGroupControl();
      this.qualaLinGroupControl4 = new QualaLin.Visual.Controls.QualaLinGroupControl();
      this.qualaLinGroupControl3 = new QualaLin.Visual.Controls.QualaLinGroupControl();
      this.chkBorderLineBottom = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.chkBorderLineTop = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.chkBorderLineRight = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.chkBorderLineLeft = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.qualaLinGroupControl2 = new QualaLin.Visual.Controls.QualaLinGroupControl();
      this.qualaLinGroupControl = new QualaLin.Visual.Controls.QualaLinGroupControl();
      this.tabPageIntegratedEditing = new DevExpress.XtraTab.XtraTabPage();
      this.qualaLinGroupControl9 = new QualaLin.Visual.Controls.QualaLinGroupControl();
      this.label19 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.chkEditVisible = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.chkEditEnabled = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.label37 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.chkRemoveVisible = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.lkpSaveAttribute = new QualaLin.Visual.Controls.QualaLinLookUpEdit();
      this.chkRemoveEnabled = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.btnSave = new QualaLin.Visual.Controls.QualaLinButton();
      this.chkCopyVisible = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.chkSaveEnabled = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.chkCopyEnabled = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.chkSaveVisible = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.chkRefreshVisible = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.chkRefreshEnabled = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.label20 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.btnRemove = new QualaLin.Visual.Controls.QualaLinButton();
      this.label21 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.btnCopy = new QualaLin.Visual.Controls.QualaLinButton();
      this.label22 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.chkAddEnabled = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.label23 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.chkAddVisible = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.lkpRefreshAttribute = new QualaLin.Visual.Controls.QualaLinLookUpEdit();
      this.btnAdd = new QualaLin.Visual.Controls.QualaLinButton();
      this.lkpCopyAttribute = new QualaLin.Visual.Controls.QualaLinLookUpEdit();
      this.btnEdit = new QualaLin.Visual.Controls.QualaLinButton();
      this.lkpRemoveAttribute = new QualaLin.Visual.Controls.QualaLinLookUpEdit();
      this.btnRefresh = new QualaLin.Visual.Controls.QualaLinButton();
      this.lkpEditAttribute = new QualaLin.Visual.Controls.QualaLinLookUpEdit();
      this.lkpAddAttribute = new QualaLin.Visual.Controls.QualaLinLookUpEdit();
      this.qualaLinGroupControl8 = new QualaLin.Visual.Controls.QualaLinGroupControl();
      this.txtRemoveMultipleMessage = new QualaLin.Visual.Controls.QualaLinTextEdit();
      this.txtRemoveSingleMessage = new QualaLin.Visual.Controls.QualaLinTextEdit();
      this.label32 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.label31 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.label25 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.label24 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.qualaLinGroupControl7 = new QualaLin.Visual.Controls.QualaLinGroupControl();
      this.label28 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.label18 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.chkUseIntegratedEditing = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.label33 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.chkAutoValidateEntity = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.chkAutoSaveEntityChanges = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.label17 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.chkUsePluginEditor = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.txtEditGuid = new QualaLin.Visual.Controls.QualaLinTextEdit();
      this.chkPersistChangesAfterModify = new QualaLin.Visual.Controls.QualaLinCheckEdit();
      this.label30 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.lblBeforeModifyAction = new QualaLin.Visual.Controls.QualaLinLabel();
      this.lblAfterModifyAction = new QualaLin.Visual.Controls.QualaLinLabel();
      this.label27 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.lblPluginGuid = new QualaLin.Visual.Controls.QualaLinLabel();
      this.label26 = new QualaLin.Visual.Controls.QualaLinLabel();
      this.lkpBeforeModifyAction = new QualaLin.Visual.Controls.QualaLinLookUpEdit();
      this.lkpAfterPersistAction = new QualaLin.Visual.Controls.QualaLinLookUpEdit();
      this.qualaLinHeader = new QualaLin.Visual.Controls.QualaLinHeader();
      this.qualaLinFooter = new QualaLin.Visual.Controls.QualaLinFooter();
      this.btnCancel = new QualaLin.Visual.Controls.QualaLinButton();
      this.btnOk = new QualaLin.Visual.Controls.QualaLinButton();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsAllowInPlaceEditing)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsAllowInPlaceEditing.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsToolbarVisible)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsToolbarVisible.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpDataSupplier.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpPresentationSupplier.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtBindingName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtReportTitle.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsLandscape)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsLandscape.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsLoadDataOnInitialize)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsLoadDataOnInitialize.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsUseInitialDesignTimePresentation)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsUseInitialDesignTimePresentation.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsAutoExpandAllGroups)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsAutoExpandAllGroups.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtReportSubTitle.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtGridTitle.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabCustomFields)).BeginInit();
      this.tabCustomFields.SuspendLayout();
      this.tabPageCustomize.SuspendLayout();
      this.qualaLinGroupControl6.SuspendLayout();
      this.qualaLinGroupControl5.SuspendLayout();
      this.qualaLinGroupControl4.SuspendLayout();
      this.qualaLinGroupControl3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkBorderLineBottom)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkBorderLineBottom.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkBorderLineTop)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkBorderLineTop.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkBorderLineRight)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkBorderLineRight.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkBorderLineLeft)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkBorderLineLeft.Properties)).BeginInit();
      this.qualaLinGroupControl2.SuspendLayout();
      this.qualaLinGroupControl.SuspendLayout();
      this.tabPageIntegratedEditing.SuspendLayout();
      this.qualaLinGroupControl9.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkEditVisible)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkEditVisible.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkEditEnabled)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkEditEnabled.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkRemoveVisible)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkRemoveVisible.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpSaveAttribute.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkRemoveEnabled)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkRemoveEnabled.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkCopyVisible)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkCopyVisible.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkSaveEnabled)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkSaveEnabled.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkCopyEnabled)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkCopyEnabled.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkSaveVisible)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkSaveVisible.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkRefreshVisible)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkRefreshVisible.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkRefreshEnabled)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkRefreshEnabled.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkAddEnabled)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkAddEnabled.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkAddVisible)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkAddVisible.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpRefreshAttribute.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpCopyAttribute.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpRemoveAttribute.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpEditAttribute.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpAddAttribute.Properties)).BeginInit();
      this.qualaLinGroupControl8.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtRemoveMultipleMessage.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtRemoveSingleMessage.Properties)).BeginInit();
      this.qualaLinGroupControl7.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkUseIntegratedEditing)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkUseIntegratedEditing.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkAutoValidateEntity)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkAutoValidateEntity.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkAutoSaveEntityChanges)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkAutoSaveEntityChanges.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkUsePluginEditor)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkUsePluginEditor.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtEditGuid.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkPersistChangesAfterModify)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkPersistChangesAfterModify.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpBeforeModifyAction.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpAfterPersistAction.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).BeginInit();
      this.qualaLinFooter.SuspendLayout();
      this.SuspendLayout();
      // 
      // chkIsAllowInPlaceEditing
      // 
      this.chkIsAllowInPlaceEditing.Location = new System.Drawing.Point(59, 37);
      this.chkIsAllowInPlaceEditing.Name = "chkIsAllowInPlaceEditing";
      this.chkIsAllowInPlaceEditing.Properties.Caption = "Allow In-Place Editing?";
      this.chkIsAllowInPlaceEditing.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkIsAllowInPlaceEditing.Size = new System.Drawing.Size(130, 19);
      this.chkIsAllowInPlaceEditing.TabIndex = 1;
      // 
      // lblRealEstate
      // 
      this.lblRealEstate.IsCommentLabel = true;
      this.lblRealEstate.Location = new System.Drawing.Point(197, 37);
      this.lblRealEstate.Name = "lblRealEstate";
      this.lblRealEstate.Size = new System.Drawing.Size(279, 20);
      this.lblRealEstate.TabIndex = 2;
      this.lblRealEstate.Text = "Use this option to enable in-place editing in the grid.";
      this.lblRealEstate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // chkIsToolbarVisible
      // 
      this.chkIsToolbarVisible.Location = new System.Drawing.Point(95, 59);
      this.chkIsToolbarVisible.Name = "chkIsToolbarVisible";
      this.chkIsToolbarVisible.Properties.Caption = "Show Toolbar?";
      this.chkIsToolbarVisible.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkIsToolbarVisible.Size = new System.Drawing.Size(94, 19);
      this.chkIsToolbarVisible.TabIndex = 3;
      // 
      // label2
      // 
      this.label2.IsCommentLabel = true;
      this.label2.Location = new System.Drawing.Point(197, 59);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(346, 20);
      this.label2.TabIndex = 4;
      this.label2.Text = "Controls Toolbar visibility containing Standard and Custom buttons.";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lkpDataSupplier
      // 
      this.lkpDataSupplier.Location = new System.Drawing.Point(91, 37);
      this.lkpDataSupplier.Name = "lkpDataSupplier";
      this.lkpDataSupplier.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lkpDataSupplier.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
      this.lkpDataSupplier.Properties.DisplayMember = "Name";
      this.lkpDataSupplier.Properties.DropDownRows = 3;
      this.lkpDataSupplier.Properties.PopupWidth = 130;
      this.lkpDataSupplier.Properties.ValueMember = "Id";
      this.lkpDataSupplier.Size = new System.Drawing.Size(172, 20);
      this.lkpDataSupplier.TabIndex = 23;
      // 
      // lblDataSupplier
      // 
      this.lblDataSupplier.Location = new System.Drawing.Point(24, 37);
      this.lblDataSupplier.Name = "lblDataSupplier";
      this.lblDataSupplier.Size = new System.Drawing.Size(64, 20);
      this.lblDataSupplier.TabIndex = 22;
      this.lblDataSupplier.Text = "Data";
      // 
      // lblPresenationSupplier
      // 
      this.lblPresenationSupplier.Location = new System.Drawing.Point(18, 38);
      this.lblPresenationSupplier.Name = "lblPresenationSupplier";
      this.lblPresenationSupplier.Size = new System.Drawing.Size(70, 20);
      this.lblPresenationSupplier.TabIndex = 26;
      this.lblPresenationSupplier.Text = "Presentation";
      // 
      // lkpPresentationSupplier
      // 
      this.lkpPresentationSupplier.Location = new System.Drawing.Point(91, 38);
      this.lkpPresentationSupplier.Name = "lkpPresentationSupplier";
      this.lkpPresentationSupplier.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lkpPresentationSupplier.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
      this.lkpPresentationSupplier.Properties.DisplayMember = "Name";
      this.lkpPresentationSupplier.Properties.DropDownRows = 3;
      this.lkpPresentationSupplier.Properties.PopupWidth = 130;
      this.lkpPresentationSupplier.Properties.ValueMember = "Id";
      this.lkpPresentationSupplier.Size = new System.Drawing.Size(172, 20);
      this.lkpPresentationSupplier.TabIndex = 27;
      // 
      // txtBindingName
      // 
      this.txtBindingName.EditValue = "";
      this.txtBindingName.Location = new System.Drawing.Point(91, 64);
      this.txtBindingName.Name = "txtBindingName";
      this.txtBindingName.Size = new System.Drawing.Size(472, 20);
      this.txtBindingName.TabIndex = 30;
      // 
      // label9
      // 
      this.label9.Location = new System.Drawing.Point(9, 64);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(79, 20);
      this.label9.TabIndex = 29;
      this.label9.Text = "Binding Name";
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(1, 64);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(87, 20);
      this.label1.TabIndex = 36;
      this.label1.Text = "Sub-Title";
      // 
      // lblSingleRemoveMessage
      // 
      this.lblSingleRemoveMessage.Location = new System.Drawing.Point(1, 38);
      this.lblSingleRemoveMessage.Name = "lblSingleRemoveMessage";
      this.lblSingleRemoveMessage.Size = new System.Drawing.Size(87, 20);
      this.lblSingleRemoveMessage.TabIndex = 34;
      this.lblSingleRemoveMessage.Text = "Title";
      // 
      // txtReportTitle
      // 
      this.txtReportTitle.EditValue = "";
      this.txtReportTitle.Location = new System.Drawing.Point(91, 38);
      this.txtReportTitle.Name = "txtReportTitle";
      this.txtReportTitle.Size = new System.Drawing.Size(370, 20);
      this.txtReportTitle.TabIndex = 35;
      // 
      // chkIsLandscape
      // 
      this.chkIsLandscape.Location = new System.Drawing.Point(486, 38);
      this.chkIsLandscape.Name = "chkIsLandscape";
      this.chkIsLandscape.Properties.Caption = "Landscape?";
      this.chkIsLandscape.Size = new System.Drawing.Size(81, 19);
      this.chkIsLandscape.TabIndex = 38;
      // 
      // chkIsLoadDataOnInitialize
      // 
      this.chkIsLoadDataOnInitialize.Location = new System.Drawing.Point(52, 81);
      this.chkIsLoadDataOnInitialize.Name = "chkIsLoadDataOnInitialize";
      this.chkIsLoadDataOnInitialize.Properties.Caption = "Load Data On Initialize?";
      this.chkIsLoadDataOnInitialize.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkIsLoadDataOnInitialize.Size = new System.Drawing.Size(137, 19);
      this.chkIsLoadDataOnInitialize.TabIndex = 5;
      // 
      // label4
      // 
      this.label4.IsCommentLabel = true;
      this.label4.Location = new System.Drawing.Point(197, 81);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(338, 20);
      this.label4.TabIndex = 6;
      this.label4.Text = "Controls whether data is loaded when the component Initializes.";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label8
      // 
      this.label8.IsCommentLabel = true;
      this.label8.Location = new System.Drawing.Point(270, 37);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(298, 27);
      this.label8.TabIndex = 24;
      this.label8.Text = "When using \'Supplied by Developer\', you must supply data via the GetData event.";
      this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label10
      // 
      this.label10.IsCommentLabel = true;
      this.label10.Location = new System.Drawing.Point(269, 38);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(294, 20);
      this.label10.TabIndex = 28;
      this.label10.Text = "Use \'Supplied by Layout Binding\' to enable persistence.";
      this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // chkIsUseInitialDesignTimePresentation
      // 
      this.chkIsUseInitialDesignTimePresentation.Location = new System.Drawing.Point(21, 35);
      this.chkIsUseInitialDesignTimePresentation.Name = "chkIsUseInitialDesignTimePresentation";
      this.chkIsUseInitialDesignTimePresentation.Properties.Caption = "Use Design-time Presentation?";
      this.chkIsUseInitialDesignTimePresentation.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkIsUseInitialDesignTimePresentation.Size = new System.Drawing.Size(169, 19);
      this.chkIsUseInitialDesignTimePresentation.TabIndex = 10;
      // 
      // label6
      // 
      this.label6.IsCommentLabel = true;
      this.label6.Location = new System.Drawing.Point(197, 35);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(353, 45);
      this.label6.TabIndex = 11;
      this.label6.Text = "Controls whether the DesignTime grid presentation is used when QualaLinGrid is initial" +
          "ized. You can use this option at any time,  including when you specify a binding" +
          " name.";
      this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label7
      // 
      this.label7.IsCommentLabel = true;
      this.label7.Location = new System.Drawing.Point(197, 103);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(296, 20);
      this.label7.TabIndex = 8;
      this.label7.Text = "Groups are automatically expanded when grid is shown.";
      this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // chkIsAutoExpandAllGroups
      // 
      this.chkIsAutoExpandAllGroups.Location = new System.Drawing.Point(61, 103);
      this.chkIsAutoExpandAllGroups.Name = "chkIsAutoExpandAllGroups";
      this.chkIsAutoExpandAllGroups.Properties.Caption = "Auto Expand Groups?";
      this.chkIsAutoExpandAllGroups.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkIsAutoExpandAllGroups.Size = new System.Drawing.Size(128, 19);
      this.chkIsAutoExpandAllGroups.TabIndex = 7;
      // 
      // txtReportSubTitle
      // 
      this.txtReportSubTitle.EditValue = "";
      this.txtReportSubTitle.Location = new System.Drawing.Point(91, 64);
      this.txtReportSubTitle.Name = "txtReportSubTitle";
      this.txtReportSubTitle.Size = new System.Drawing.Size(370, 20);
      this.txtReportSubTitle.TabIndex = 37;
      // 
      // label16
      // 
      this.label16.Location = new System.Drawing.Point(1, 90);
      this.label16.Name = "label16";
      this.label16.Size = new System.Drawing.Size(87, 20);
      this.label16.TabIndex = 31;
      this.label16.Text = "Grid Title";
      // 
      // txtGridTitle
      // 
      this.txtGridTitle.EditValue = "";
      this.txtGridTitle.Location = new System.Drawing.Point(91, 90);
      this.txtGridTitle.Name = "txtGridTitle";
      this.txtGridTitle.Size = new System.Drawing.Size(472, 20);
      this.txtGridTitle.TabIndex = 32;
      // 
      // tabCustomFields
      // 
      this.tabCustomFields.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabCustomFields.Location = new System.Drawing.Point(0, 42);
      this.tabCustomFields.Name = "tabCustomFields";
      this.tabCustomFields.SelectedTabPage = this.tabPageCustomize;
      this.tabCustomFields.Size = new System.Drawing.Size(575, 549);
      this.tabCustomFields.TabIndex = 51;
      this.tabCustomFields.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageCustomize,
            this.tabPageIntegratedEditing});
      // 
      // tabPageCustomize
      // 
      this.tabPageCustomize.Controls.Add(this.qualaLinGroupControl6);
      this.tabPageCustomize.Controls.Add(this.qualaLinGroupControl5);
      this.tabPageCustomize.Controls.Add(this.qualaLinGroupControl4);
      this.tabPageCustomize.Controls.Add(this.qualaLinGroupControl3);
      this.tabPageCustomize.Controls.Add(this.qualaLinGroupControl2);
      this.tabPageCustomize.Controls.Add(this.qualaLinGroupControl);
      this.tabPageCustomize.Name = "tabPageCustomize";
      this.tabPageCustomize.Size = new System.Drawing.Size(575, 529);
      this.tabPageCustomize.Text = "Customize";
      // 
      // qualaLinGroupControl6
      // 
      qualaLinGroupControl6.Caption = "Print Definition";
      qualaLinGroupControl6.Controls.Add(this.txtReportSubTitle);
      qualaLinGroupControl6.Controls.Add(this.chkIsLandscape);
      qualaLinGroupControl6.Controls.Add(this.txtReportTitle);
      qualaLinGroupControl6.Controls.Add(this.lblSingleRemoveMessage);
      qualaLinGroupControl6.Controls.Add(this.label1);
      qualaLinGroupControl6.Dock = System.Windows.Forms.DockStyle.Fill;
      qualaLinGroupControl6.DockAndCaptionPadding.Top = 10;
      qualaLinGroupControl6.GroupControlType = QualaLinGroupControlType.Bottom;
      qualaLinGroupControl6.Location = new System.Drawing.Point(0, 428);
      qualaLinGroupControl6.Name = "qualaLinGroupControl6";
      qualaLinGroupControl6.Size = new System.Drawing.Size(575, 101);
      qualaLinGroupControl6.TabIndex = 49;
      // 
      // qualaLinGroupControl5
      // 
      qualaLinGroupControl5.Caption = "Grid Layout";
      qualaLinGroupControl5.Controls.Add(this.txtGridTitle);
      qualaLinGroupControl5.Controls.Add(this.lblPresenationSupplier);
      qualaLinGroupControl5.Controls.Add(this.txtBindingName);
      qualaLinGroupControl5.Controls.Add(this.label10);
      qualaLinGroupControl5.Controls.Add(this.label9);
      qualaLinGroupControl5.Controls.Add(this.label16);
      qualaLinGroupControl5.Controls.Add(this.lkpPresentationSupplier);
      qualaLinGroupControl5.DockAndCaptionPadding.Bottom = 0;
      qualaLinGroupControl5.DockAndCaptionPadding.Top = 10;
      qualaLinGroupControl5.GroupControlType = QualaLinGroupControlType.Middle;
      qualaLinGroupControl5.Location = new System.Drawing.Point(0, 318);
      qualaLinGroupControl5.Name = "qualaLinGroupControl5";
      qualaLinGroupControl5.Size = new System.Drawing.Size(575, 110);
      qualaLinGroupControl5.TabIndex = 48;
      // 
      // qualaLinGroupControl4
      // 
      qualaLinGroupControl4.Caption = "Grid Data";
      qualaLinGroupControl4.Controls.Add(this.lkpDataSupplier);
      qualaLinGroupControl4.Controls.Add(this.label8);
      qualaLinGroupControl4.Controls.Add(this.lblDataSupplier);
      qualaLinGroupControl4.DockAndCaptionPadding.Bottom = 0;
      qualaLinGroupControl4.DockAndCaptionPadding.Top = 10;
      qualaLinGroupControl4.GroupControlType = QualaLinGroupControlType.Middle;
      qualaLinGroupControl4.Location = new System.Drawing.Point(0, 255);
      qualaLinGroupControl4.Name = "qualaLinGroupControl4";
      qualaLinGroupControl4.Size = new System.Drawing.Size(575, 63);
      qualaLinGroupControl4.TabIndex = 47;
      // 
      // qualaLinGroupControl3
      // 
      qualaLinGroupControl3.Caption = "Border Lines";
      qualaLinGroupControl3.Controls.Add(this.chkBorderLineBottom);
      qualaLinGroupControl3.Controls.Add(this.chkBorderLineTop);
      qualaLinGroupControl3.Controls.Add(this.chkBorderLineRight);
      qualaLinGroupControl3.Controls.Add(this.chkBorderLineLeft);
      qualaLinGroupControl3.DockAndCaptionPadding.Bottom = 0;
      qualaLinGroupControl3.DockAndCaptionPadding.Top = 10;
      qualaLinGroupControl3.GroupControlType = QualaLinGroupControlType.Middle;
      qualaLinGroupControl3.Location = new System.Drawing.Point(0, 200);
      qualaLinGroupControl3.Name = "qualaLinGroupControl3";
      qualaLinGroupControl3.Size = new System.Drawing.Size(575, 55);
      qualaLinGroupControl3.TabIndex = 46;
      // 
      // chkBorderLineBottom
      // 
      this.chkBorderLineBottom.Location = new System.Drawing.Point(230, 36);
      this.chkBorderLineBottom.Name = "chkBorderLineBottom";
      this.chkBorderLineBottom.Properties.Caption = "Bottom";
      this.chkBorderLineBottom.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkBorderLineBottom.Size = new System.Drawing.Size(58, 19);
      this.chkBorderLineBottom.TabIndex = 3;
      // 
      // chkBorderLineTop
      // 
      this.chkBorderLineTop.Location = new System.Drawing.Point(179, 36);
      this.chkBorderLineTop.Name = "chkBorderLineTop";
      this.chkBorderLineTop.Properties.Caption = "Top";
      this.chkBorderLineTop.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkBorderLineTop.Size = new System.Drawing.Size(41, 19);
      this.chkBorderLineTop.TabIndex = 2;
      // 
      // chkBorderLineRight
      // 
      this.chkBorderLineRight.Location = new System.Drawing.Point(120, 36);
      this.chkBorderLineRight.Name = "chkBorderLineRight";
      this.chkBorderLineRight.Properties.Caption = "Right";
      this.chkBorderLineRight.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkBorderLineRight.Size = new System.Drawing.Size(49, 19);
      this.chkBorderLineRight.TabIndex = 1;
      // 
      // chkBorderLineLeft
      // 
      this.chkBorderLineLeft.Location = new System.Drawing.Point(66, 36);
      this.chkBorderLineLeft.Name = "chkBorderLineLeft";
      this.chkBorderLineLeft.Properties.Caption = "Left";
      this.chkBorderLineLeft.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkBorderLineLeft.Size = new System.Drawing.Size(44, 19);
      this.chkBorderLineLeft.TabIndex = 0;
      // 
      // qualaLinGroupControl2
      // 
      qualaLinGroupControl2.Caption = "Design-time Presentation";
      qualaLinGroupControl2.Controls.Add(this.label6);
      qualaLinGroupControl2.Controls.Add(this.chkIsUseInitialDesignTimePresentation);
      qualaLinGroupControl2.DockAndCaptionPadding.Bottom = 0;
      qualaLinGroupControl2.DockAndCaptionPadding.Top = 10;
      qualaLinGroupControl2.GroupControlType = QualaLinGroupControlType.Middle;
      qualaLinGroupControl2.Location = new System.Drawing.Point(0, 121);
      qualaLinGroupControl2.Name = "qualaLinGroupControl2";
      qualaLinGroupControl2.Size = new System.Drawing.Size(575, 79);
      qualaLinGroupControl2.TabIndex = 45;
      // 
      // qualaLinGroupControl
      // 
      qualaLinGroupControl.Caption = "General Settings";
      qualaLinGroupControl.Controls.Add(this.chkIsLoadDataOnInitialize);
      qualaLinGroupControl.Controls.Add(this.label7);
      qualaLinGroupControl.Controls.Add(this.label2);
      qualaLinGroupControl.Controls.Add(this.label4);
      qualaLinGroupControl.Controls.Add(this.chkIsAutoExpandAllGroups);
      qualaLinGroupControl.Controls.Add(this.chkIsAllowInPlaceEditing);
      qualaLinGroupControl.Controls.Add(this.chkIsToolbarVisible);
      qualaLinGroupControl.Controls.Add(this.lblRealEstate);
      qualaLinGroupControl.DockAndCaptionPadding.Bottom = 0;
      qualaLinGroupControl.Location = new System.Drawing.Point(0, 0);
      qualaLinGroupControl.Name = "qualaLinGroupControl";
      qualaLinGroupControl.Size = new System.Drawing.Size(575, 121);
      qualaLinGroupControl.TabIndex = 44;
      // 
      // tabPageIntegratedEditing
      // 
      this.tabPageIntegratedEditing.Controls.Add(this.qualaLinGroupControl9);
      this.tabPageIntegratedEditing.Controls.Add(this.qualaLinGroupControl8);
      this.tabPageIntegratedEditing.Controls.Add(this.qualaLinGroupControl7);
      this.tabPageIntegratedEditing.Name = "tabPageIntegratedEditing";
      this.tabPageIntegratedEditing.Size = new System.Drawing.Size(575, 529);
      this.tabPageIntegratedEditing.Text = "Integrated Editing";
      // 
      // qualaLinGroupControl9
      // 
      qualaLinGroupControl9.Caption = "Grid Actions";
      qualaLinGroupControl9.Controls.Add(this.label19);
      qualaLinGroupControl9.Controls.Add(this.chkEditVisible);
      qualaLinGroupControl9.Controls.Add(this.chkEditEnabled);
      qualaLinGroupControl9.Controls.Add(this.label37);
      qualaLinGroupControl9.Controls.Add(this.chkRemoveVisible);
      qualaLinGroupControl9.Controls.Add(this.lkpSaveAttribute);
      qualaLinGroupControl9.Controls.Add(this.chkRemoveEnabled);
      qualaLinGroupControl9.Controls.Add(this.btnSave);
      qualaLinGroupControl9.Controls.Add(this.chkCopyVisible);
      qualaLinGroupControl9.Controls.Add(this.chkSaveEnabled);
      qualaLinGroupControl9.Controls.Add(this.chkCopyEnabled);
      qualaLinGroupControl9.Controls.Add(this.chkSaveVisible);
      qualaLinGroupControl9.Controls.Add(this.chkRefreshVisible);
      qualaLinGroupControl9.Controls.Add(this.chkRefreshEnabled);
      qualaLinGroupControl9.Controls.Add(this.label20);
      qualaLinGroupControl9.Controls.Add(this.btnRemove);
      qualaLinGroupControl9.Controls.Add(this.label21);
      qualaLinGroupControl9.Controls.Add(this.btnCopy);
      qualaLinGroupControl9.Controls.Add(this.label22);
      qualaLinGroupControl9.Controls.Add(this.chkAddEnabled);
      qualaLinGroupControl9.Controls.Add(this.label23);
      qualaLinGroupControl9.Controls.Add(this.chkAddVisible);
      qualaLinGroupControl9.Controls.Add(this.lkpRefreshAttribute);
      qualaLinGroupControl9.Controls.Add(this.btnAdd);
      qualaLinGroupControl9.Controls.Add(this.lkpCopyAttribute);
      qualaLinGroupControl9.Controls.Add(this.btnEdit);
      qualaLinGroupControl9.Controls.Add(this.lkpRemoveAttribute);
      qualaLinGroupControl9.Controls.Add(this.btnRefresh);
      qualaLinGroupControl9.Controls.Add(this.lkpEditAttribute);
      qualaLinGroupControl9.Controls.Add(this.lkpAddAttribute);
      qualaLinGroupControl9.Dock = System.Windows.Forms.DockStyle.Fill;
      qualaLinGroupControl9.DockAndCaptionPadding.Top = 10;
      qualaLinGroupControl9.GroupControlType = QualaLinGroupControlType.Bottom;
      qualaLinGroupControl9.Location = new System.Drawing.Point(0, 311);
      qualaLinGroupControl9.Name = "qualaLinGroupControl9";
      qualaLinGroupControl9.Size = new System.Drawing.Size(575, 218);
      qualaLinGroupControl9.TabIndex = 85;
      // 
      // label19
      // 
      this.label19.Location = new System.Drawing.Point(301, 185);
      this.label19.Name = "label19";
      this.label19.Size = new System.Drawing.Size(95, 20);
      this.label19.TabIndex = 57;
      this.label19.Text = "Required Security";
      // 
      // chkEditVisible
      // 
      this.chkEditVisible.Location = new System.Drawing.Point(219, 69);
      this.chkEditVisible.Name = "chkEditVisible";
      this.chkEditVisible.Properties.Caption = "Visible";
      this.chkEditVisible.Size = new System.Drawing.Size(58, 19);
      this.chkEditVisible.TabIndex = 36;
      this.chkEditVisible.Tag = "1";
      // 
      // chkEditEnabled
      // 
      this.chkEditEnabled.Location = new System.Drawing.Point(121, 69);
      this.chkEditEnabled.Name = "chkEditEnabled";
      this.chkEditEnabled.Properties.Caption = "Enabled";
      this.chkEditEnabled.Size = new System.Drawing.Size(63, 19);
      this.chkEditEnabled.TabIndex = 35;
      this.chkEditEnabled.Tag = "1";
      this.chkEditEnabled.CheckStateChanged += new System.EventHandler(this.chkAddEnabled_CheckStateChanged);
      // 
      // label37
      // 
      this.label37.Location = new System.Drawing.Point(301, 156);
      this.label37.Name = "label37";
      this.label37.Size = new System.Drawing.Size(95, 20);
      this.label37.TabIndex = 52;
      this.label37.Text = "Required Security";
      // 
      // chkRemoveVisible
      // 
      this.chkRemoveVisible.Location = new System.Drawing.Point(219, 98);
      this.chkRemoveVisible.Name = "chkRemoveVisible";
      this.chkRemoveVisible.Properties.Caption = "Visible";
      this.chkRemoveVisible.Size = new System.Drawing.Size(58, 19);
      this.chkRemoveVisible.TabIndex = 41;
      this.chkRemoveVisible.Tag = "2";
      // 
      // lkpSaveAttribute
      // 
      this.lkpSaveAttribute.Location = new System.Drawing.Point(400, 156);
      this.lkpSaveAttribute.Name = "lkpSaveAttribute";
      this.lkpSaveAttribute.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lkpSaveAttribute.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
      this.lkpSaveAttribute.Properties.DisplayMember = "Name";
      this.lkpSaveAttribute.Properties.PopupWidth = 130;
      this.lkpSaveAttribute.Properties.ValueMember = "Id";
      this.lkpSaveAttribute.Size = new System.Drawing.Size(163, 20);
      this.lkpSaveAttribute.TabIndex = 53;
      // 
      // chkRemoveEnabled
      // 
      this.chkRemoveEnabled.Location = new System.Drawing.Point(121, 98);
      this.chkRemoveEnabled.Name = "chkRemoveEnabled";
      this.chkRemoveEnabled.Properties.Caption = "Enabled";
      this.chkRemoveEnabled.Size = new System.Drawing.Size(63, 19);
      this.chkRemoveEnabled.TabIndex = 40;
      this.chkRemoveEnabled.Tag = "2";
      this.chkRemoveEnabled.CheckStateChanged += new System.EventHandler(this.chkAddEnabled_CheckStateChanged);
      // 
      // btnSave
      // 
      this.btnSave.ContentAlignment = QualaLin.Visual.Controls.QualaLinButtonContentAlignment.ImageNearTextFar;
      this.btnSave.CustomImage = ((System.Drawing.Image)(resources.GetObject("btnSave.CustomImage")));
      this.btnSave.Location = new System.Drawing.Point(22, 154);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new System.Drawing.Size(80, 24);
      this.btnSave.TabIndex = 49;
      this.btnSave.Text = " Save";
      this.btnSave.ToolTipText = "";
      // 
      // chkCopyVisible
      // 
      this.chkCopyVisible.Location = new System.Drawing.Point(219, 127);
      this.chkCopyVisible.Name = "chkCopyVisible";
      this.chkCopyVisible.Properties.Caption = "Visible";
      this.chkCopyVisible.Size = new System.Drawing.Size(58, 19);
      this.chkCopyVisible.TabIndex = 46;
      this.chkCopyVisible.Tag = "3";
      // 
      // chkSaveEnabled
      // 
      this.chkSaveEnabled.Location = new System.Drawing.Point(121, 156);
      this.chkSaveEnabled.Name = "chkSaveEnabled";
      this.chkSaveEnabled.Properties.Caption = "Enabled";
      this.chkSaveEnabled.Size = new System.Drawing.Size(63, 19);
      this.chkSaveEnabled.TabIndex = 50;
      this.chkSaveEnabled.Tag = "4";
      this.chkSaveEnabled.CheckStateChanged += new System.EventHandler(this.chkAddEnabled_CheckStateChanged);
      // 
      // chkCopyEnabled
      // 
      this.chkCopyEnabled.Location = new System.Drawing.Point(121, 127);
      this.chkCopyEnabled.Name = "chkCopyEnabled";
      this.chkCopyEnabled.Properties.Caption = "Enabled";
      this.chkCopyEnabled.Size = new System.Drawing.Size(63, 19);
      this.chkCopyEnabled.TabIndex = 45;
      this.chkCopyEnabled.Tag = "3";
      this.chkCopyEnabled.CheckStateChanged += new System.EventHandler(this.chkAddEnabled_CheckStateChanged);
      // 
      // chkSaveVisible
      // 
      this.chkSaveVisible.Location = new System.Drawing.Point(219, 156);
      this.chkSaveVisible.Name = "chkSaveVisible";
      this.chkSaveVisible.Properties.Caption = "Visible";
      this.chkSaveVisible.Size = new System.Drawing.Size(58, 19);
      this.chkSaveVisible.TabIndex = 51;
      this.chkSaveVisible.Tag = "4";
      // 
      // chkRefreshVisible
      // 
      this.chkRefreshVisible.Location = new System.Drawing.Point(219, 185);
      this.chkRefreshVisible.Name = "chkRefreshVisible";
      this.chkRefreshVisible.Properties.Caption = "Visible";
      this.chkRefreshVisible.Size = new System.Drawing.Size(58, 19);
      this.chkRefreshVisible.TabIndex = 56;
      this.chkRefreshVisible.Tag = "5";
      // 
      // chkRefreshEnabled
      // 
      this.chkRefreshEnabled.Location = new System.Drawing.Point(121, 185);
      this.chkRefreshEnabled.Name = "chkRefreshEnabled";
      this.chkRefreshEnabled.Properties.Caption = "Enabled";
      this.chkRefreshEnabled.Size = new System.Drawing.Size(63, 19);
      this.chkRefreshEnabled.TabIndex = 55;
      this.chkRefreshEnabled.Tag = "5";
      this.chkRefreshEnabled.CheckStateChanged += new System.EventHandler(this.chkAddEnabled_CheckStateChanged);
      // 
      // label20
      // 
      this.label20.Location = new System.Drawing.Point(301, 127);
      this.label20.Name = "label20";
      this.label20.Size = new System.Drawing.Size(95, 20);
      this.label20.TabIndex = 47;
      this.label20.Text = "Required Security";
      // 
      // btnRemove
      // 
      this.btnRemove.ContentAlignment = QualaLin.Visual.Controls.QualaLinButtonContentAlignment.ImageNearTextFar;
      this.btnRemove.CustomImage = ((System.Drawing.Image)(resources.GetObject("btnRemove.CustomImage")));
      this.btnRemove.Location = new System.Drawing.Point(22, 96);
      this.btnRemove.Name = "btnRemove";
      this.btnRemove.Size = new System.Drawing.Size(80, 24);
      this.btnRemove.TabIndex = 39;
      this.btnRemove.Text = " Remove";
      this.btnRemove.ToolTipText = "";
      // 
      // label21
      // 
      this.label21.Location = new System.Drawing.Point(301, 98);
      this.label21.Name = "label21";
      this.label21.Size = new System.Drawing.Size(95, 20);
      this.label21.TabIndex = 42;
      this.label21.Text = "Required Security";
      // 
      // btnCopy
      // 
      this.btnCopy.ContentAlignment = QualaLin.Visual.Controls.QualaLinButtonContentAlignment.ImageNearTextFar;
      this.btnCopy.CustomImage = ((System.Drawing.Image)(resources.GetObject("btnCopy.CustomImage")));
      this.btnCopy.Location = new System.Drawing.Point(22, 125);
      this.btnCopy.Name = "btnCopy";
      this.btnCopy.Size = new System.Drawing.Size(80, 24);
      this.btnCopy.TabIndex = 44;
      this.btnCopy.Text = " Copy";
      this.btnCopy.ToolTipText = "";
      // 
      // label22
      // 
      this.label22.Location = new System.Drawing.Point(301, 69);
      this.label22.Name = "label22";
      this.label22.Size = new System.Drawing.Size(95, 20);
      this.label22.TabIndex = 37;
      this.label22.Text = "Required Security";
      // 
      // chkAddEnabled
      // 
      this.chkAddEnabled.Location = new System.Drawing.Point(121, 40);
      this.chkAddEnabled.Name = "chkAddEnabled";
      this.chkAddEnabled.Properties.Caption = "Enabled";
      this.chkAddEnabled.Size = new System.Drawing.Size(63, 19);
      this.chkAddEnabled.TabIndex = 30;
      this.chkAddEnabled.Tag = "0";
      this.chkAddEnabled.CheckStateChanged += new System.EventHandler(this.chkAddEnabled_CheckStateChanged);
      // 
      // label23
      // 
      this.label23.Location = new System.Drawing.Point(301, 40);
      this.label23.Name = "label23";
      this.label23.Size = new System.Drawing.Size(95, 20);
      this.label23.TabIndex = 32;
      this.label23.Text = "Required Security";
      // 
      // chkAddVisible
      // 
      this.chkAddVisible.Location = new System.Drawing.Point(219, 40);
      this.chkAddVisible.Name = "chkAddVisible";
      this.chkAddVisible.Properties.Caption = "Visible";
      this.chkAddVisible.Size = new System.Drawing.Size(58, 19);
      this.chkAddVisible.TabIndex = 31;
      this.chkAddVisible.Tag = "0";
      // 
      // lkpRefreshAttribute
      // 
      this.lkpRefreshAttribute.Location = new System.Drawing.Point(400, 185);
      this.lkpRefreshAttribute.Name = "lkpRefreshAttribute";
      this.lkpRefreshAttribute.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lkpRefreshAttribute.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
      this.lkpRefreshAttribute.Properties.DisplayMember = "Name";
      this.lkpRefreshAttribute.Properties.PopupWidth = 130;
      this.lkpRefreshAttribute.Properties.ValueMember = "Id";
      this.lkpRefreshAttribute.Size = new System.Drawing.Size(162, 20);
      this.lkpRefreshAttribute.TabIndex = 58;
      // 
      // btnAdd
      // 
      this.btnAdd.ContentAlignment = QualaLin.Visual.Controls.QualaLinButtonContentAlignment.ImageNearTextFar;
      this.btnAdd.CustomImage = ((System.Drawing.Image)(resources.GetObject("btnAdd.CustomImage")));
      this.btnAdd.Location = new System.Drawing.Point(22, 38);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(80, 24);
      this.btnAdd.TabIndex = 29;
      this.btnAdd.Text = " Add";
      this.btnAdd.ToolTipText = "";
      // 
      // lkpCopyAttribute
      // 
      this.lkpCopyAttribute.Location = new System.Drawing.Point(399, 127);
      this.lkpCopyAttribute.Name = "lkpCopyAttribute";
      this.lkpCopyAttribute.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lkpCopyAttribute.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
      this.lkpCopyAttribute.Properties.DisplayMember = "Name";
      this.lkpCopyAttribute.Properties.PopupWidth = 130;
      this.lkpCopyAttribute.Properties.ValueMember = "Id";
      this.lkpCopyAttribute.Size = new System.Drawing.Size(163, 20);
      this.lkpCopyAttribute.TabIndex = 48;
      // 
      // btnEdit
      // 
      this.btnEdit.ContentAlignment = QualaLin.Visual.Controls.QualaLinButtonContentAlignment.ImageNearTextFar;
      this.btnEdit.CustomImage = ((System.Drawing.Image)(resources.GetObject("btnEdit.CustomImage")));
      this.btnEdit.Location = new System.Drawing.Point(22, 67);
      this.btnEdit.Name = "btnEdit";
      this.btnEdit.Size = new System.Drawing.Size(80, 24);
      this.btnEdit.TabIndex = 34;
      this.btnEdit.Text = " Edit";
      this.btnEdit.ToolTipText = "";
      // 
      // lkpRemoveAttribute
      // 
      this.lkpRemoveAttribute.Location = new System.Drawing.Point(399, 98);
      this.lkpRemoveAttribute.Name = "lkpRemoveAttribute";
      this.lkpRemoveAttribute.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lkpRemoveAttribute.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
      this.lkpRemoveAttribute.Properties.DisplayMember = "Name";
      this.lkpRemoveAttribute.Properties.PopupWidth = 130;
      this.lkpRemoveAttribute.Properties.ValueMember = "Id";
      this.lkpRemoveAttribute.Size = new System.Drawing.Size(163, 20);
      this.lkpRemoveAttribute.TabIndex = 43;
      // 
      // btnRefresh
      // 
      this.btnRefresh.ContentAlignment = QualaLin.Visual.Controls.QualaLinButtonContentAlignment.ImageNearTextFar;
      this.btnRefresh.CustomImage = ((System.Drawing.Image)(resources.GetObject("btnRefresh.CustomImage")));
      this.btnRefresh.Location = new System.Drawing.Point(22, 183);
      this.btnRefresh.Name = "btnRefresh";
      this.btnRefresh.Size = new System.Drawing.Size(80, 24);
      this.btnRefresh.TabIndex = 54;
      this.btnRefresh.Text = " Refresh";
      this.btnRefresh.ToolTipText = "";
      // 
      // lkpEditAttribute
      // 
      this.lkpEditAttribute.Location = new System.Drawing.Point(399, 69);
      this.lkpEditAttribute.Name = "lkpEditAttribute";
      this.lkpEditAttribute.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lkpEditAttribute.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
      this.lkpEditAttribute.Properties.DisplayMember = "Name";
      this.lkpEditAttribute.Properties.PopupWidth = 130;
      this.lkpEditAttribute.Properties.ValueMember = "Id";
      this.lkpEditAttribute.Size = new System.Drawing.Size(163, 20);
      this.lkpEditAttribute.TabIndex = 38;
      // 
      // lkpAddAttribute
      // 
      this.lkpAddAttribute.Location = new System.Drawing.Point(399, 40);
      this.lkpAddAttribute.Name = "lkpAddAttribute";
      this.lkpAddAttribute.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lkpAddAttribute.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
      this.lkpAddAttribute.Properties.DisplayMember = "Name";
      this.lkpAddAttribute.Properties.PopupWidth = 130;
      this.lkpAddAttribute.Properties.ValueMember = "Id";
      this.lkpAddAttribute.Size = new System.Drawing.Size(163, 20);
      this.lkpAddAttribute.TabIndex = 33;
      // 
      // qualaLinGroupControl8
      // 
      qualaLinGroupControl8.Caption = "Editor Removal Messages";
      qualaLinGroupControl8.Controls.Add(this.txtRemoveMultipleMessage);
      qualaLinGroupControl8.Controls.Add(this.txtRemoveSingleMessage);
      qualaLinGroupControl8.Controls.Add(this.label32);
      qualaLinGroupControl8.Controls.Add(this.label31);
      qualaLinGroupControl8.Controls.Add(this.label25);
      qualaLinGroupControl8.Controls.Add(this.label24);
      qualaLinGroupControl8.DockAndCaptionPadding.Bottom = 0;
      qualaLinGroupControl8.DockAndCaptionPadding.Top = 10;
      qualaLinGroupControl8.GroupControlType = QualaLinGroupControlType.Middle;
      qualaLinGroupControl8.Location = new System.Drawing.Point(0, 227);
      qualaLinGroupControl8.Name = "qualaLinGroupControl8";
      qualaLinGroupControl8.Size = new System.Drawing.Size(575, 84);
      qualaLinGroupControl8.TabIndex = 84;
      // 
      // txtRemoveMultipleMessage
      // 
      this.txtRemoveMultipleMessage.EditValue = "";
      this.txtRemoveMultipleMessage.Location = new System.Drawing.Point(124, 64);
      this.txtRemoveMultipleMessage.Name = "txtRemoveMultipleMessage";
      this.txtRemoveMultipleMessage.Size = new System.Drawing.Size(212, 20);
      this.txtRemoveMultipleMessage.TabIndex = 26;
      // 
      // txtRemoveSingleMessage
      // 
      this.txtRemoveSingleMessage.EditValue = "";
      this.txtRemoveSingleMessage.Location = new System.Drawing.Point(124, 38);
      this.txtRemoveSingleMessage.Name = "txtRemoveSingleMessage";
      this.txtRemoveSingleMessage.Size = new System.Drawing.Size(212, 20);
      this.txtRemoveSingleMessage.TabIndex = 23;
      // 
      // label32
      // 
      this.label32.Location = new System.Drawing.Point(36, 38);
      this.label32.Name = "label32";
      this.label32.Size = new System.Drawing.Size(85, 20);
      this.label32.TabIndex = 22;
      this.label32.Text = "Single Entity";
      // 
      // label31
      // 
      this.label31.Location = new System.Drawing.Point(36, 64);
      this.label31.Name = "label31";
      this.label31.Size = new System.Drawing.Size(85, 20);
      this.label31.TabIndex = 25;
      this.label31.Text = "Multiple Entity";
      // 
      // label25
      // 
      this.label25.IsCommentLabel = true;
      this.label25.Location = new System.Drawing.Point(346, 38);
      this.label25.Name = "label25";
      this.label25.Size = new System.Drawing.Size(205, 20);
      this.label25.TabIndex = 24;
      this.label25.Text = "Used when removing a single entity.";
      this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label24
      // 
      this.label24.IsCommentLabel = true;
      this.label24.Location = new System.Drawing.Point(346, 64);
      this.label24.Name = "label24";
      this.label24.Size = new System.Drawing.Size(229, 20);
      this.label24.TabIndex = 27;
      this.label24.Text = "Used when removing more than one entity.";
      this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // qualaLinGroupControl7
      // 
      qualaLinGroupControl7.Caption = "Integrated Editing";
      qualaLinGroupControl7.Controls.Add(this.label28);
      qualaLinGroupControl7.Controls.Add(this.label18);
      qualaLinGroupControl7.Controls.Add(this.chkUseIntegratedEditing);
      qualaLinGroupControl7.Controls.Add(this.label33);
      qualaLinGroupControl7.Controls.Add(this.chkAutoValidateEntity);
      qualaLinGroupControl7.Controls.Add(this.chkAutoSaveEntityChanges);
      qualaLinGroupControl7.Controls.Add(this.label17);
      qualaLinGroupControl7.Controls.Add(this.chkUsePluginEditor);
      qualaLinGroupControl7.Controls.Add(this.txtEditGuid);
      qualaLinGroupControl7.Controls.Add(this.chkPersistChangesAfterModify);
      qualaLinGroupControl7.Controls.Add(this.label30);
      qualaLinGroupControl7.Controls.Add(this.lblBeforeModifyAction);
      qualaLinGroupControl7.Controls.Add(this.lblAfterModifyAction);
      qualaLinGroupControl7.Controls.Add(this.label27);
      qualaLinGroupControl7.Controls.Add(this.lblPluginGuid);
      qualaLinGroupControl7.Controls.Add(this.label26);
      qualaLinGroupControl7.Controls.Add(this.lkpBeforeModifyAction);
      qualaLinGroupControl7.Controls.Add(this.lkpAfterPersistAction);
      qualaLinGroupControl7.DockAndCaptionPadding.Bottom = 0;
      qualaLinGroupControl7.Location = new System.Drawing.Point(0, 0);
      qualaLinGroupControl7.Name = "qualaLinGroupControl7";
      qualaLinGroupControl7.Size = new System.Drawing.Size(575, 227);
      qualaLinGroupControl7.TabIndex = 83;
      // 
      // label28
      // 
      this.label28.IsCommentLabel = true;
      this.label28.Location = new System.Drawing.Point(246, 129);
      this.label28.Name = "label28";
      this.label28.Size = new System.Drawing.Size(317, 20);
      this.label28.TabIndex = 12;
      this.label28.Text = "Select the refresh action used before data modification.";
      this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label18
      // 
      this.label18.IsCommentLabel = true;
      this.label18.Location = new System.Drawing.Point(148, 79);
      this.label18.Name = "label18";
      this.label18.Size = new System.Drawing.Size(403, 20);
      this.label18.TabIndex = 7;
      this.label18.Text = "Use this option to call Validate on the entity before the Edit form closes.";
      this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // chkUseIntegratedEditing
      // 
      this.chkUseIntegratedEditing.Location = new System.Drawing.Point(26, 37);
      this.chkUseIntegratedEditing.Name = "chkUseIntegratedEditing";
      this.chkUseIntegratedEditing.Properties.Caption = "Integrated Editing?";
      this.chkUseIntegratedEditing.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkUseIntegratedEditing.Size = new System.Drawing.Size(115, 19);
      this.chkUseIntegratedEditing.TabIndex = 2;
      this.chkUseIntegratedEditing.EditValueChanged += new System.EventHandler(this.chkUseIntegratedEditing_EditValueChanged);
      // 
      // label33
      // 
      this.label33.IsCommentLabel = true;
      this.label33.Location = new System.Drawing.Point(148, 37);
      this.label33.Name = "label33";
      this.label33.Size = new System.Drawing.Size(373, 20);
      this.label33.TabIndex = 3;
      this.label33.Text = "Using this option also enables or disables all Grid Actions below.";
      this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // chkAutoValidateEntity
      // 
      this.chkAutoValidateEntity.Location = new System.Drawing.Point(43, 79);
      this.chkAutoValidateEntity.Name = "chkAutoValidateEntity";
      this.chkAutoValidateEntity.Properties.Caption = "Validate Entity?";
      this.chkAutoValidateEntity.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkAutoValidateEntity.Size = new System.Drawing.Size(97, 19);
      this.chkAutoValidateEntity.TabIndex = 6;
      // 
      // chkAutoSaveEntityChanges
      // 
      this.chkAutoSaveEntityChanges.Location = new System.Drawing.Point(57, 58);
      this.chkAutoSaveEntityChanges.Name = "chkAutoSaveEntityChanges";
      this.chkAutoSaveEntityChanges.Properties.Caption = "Save Entity?";
      this.chkAutoSaveEntityChanges.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkAutoSaveEntityChanges.Size = new System.Drawing.Size(83, 19);
      this.chkAutoSaveEntityChanges.TabIndex = 4;
      // 
      // label17
      // 
      this.label17.IsCommentLabel = true;
      this.label17.Location = new System.Drawing.Point(148, 58);
      this.label17.Name = "label17";
      this.label17.Size = new System.Drawing.Size(415, 20);
      this.label17.TabIndex = 5;
      this.label17.Text = "Use this option to push values from the Edit form back to the current entity.";
      this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // chkUsePluginEditor
      // 
      this.chkUsePluginEditor.Location = new System.Drawing.Point(32, 181);
      this.chkUsePluginEditor.Name = "chkUsePluginEditor";
      this.chkUsePluginEditor.Properties.Caption = "Use Plugin Editor?";
      this.chkUsePluginEditor.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkUsePluginEditor.Size = new System.Drawing.Size(108, 19);
      this.chkUsePluginEditor.TabIndex = 16;
      this.chkUsePluginEditor.CheckStateChanged += new System.EventHandler(this.chkUsePluginEditor_CheckStateChanged);
      // 
      // txtEditGuid
      // 
      this.txtEditGuid.EditValue = "";
      this.txtEditGuid.Location = new System.Drawing.Point(124, 207);
      this.txtEditGuid.Name = "txtEditGuid";
      this.txtEditGuid.Size = new System.Drawing.Size(211, 20);
      this.txtEditGuid.TabIndex = 19;
      // 
      // chkPersistChangesAfterModify
      // 
      this.chkPersistChangesAfterModify.Location = new System.Drawing.Point(36, 100);
      this.chkPersistChangesAfterModify.Name = "chkPersistChangesAfterModify";
      this.chkPersistChangesAfterModify.Properties.Caption = "Persist changes?";
      this.chkPersistChangesAfterModify.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.chkPersistChangesAfterModify.Size = new System.Drawing.Size(104, 19);
      this.chkPersistChangesAfterModify.TabIndex = 8;
      // 
      // label30
      // 
      this.label30.IsCommentLabel = true;
      this.label30.IsTransparentBackColor = true;
      this.label30.Location = new System.Drawing.Point(148, 100);
      this.label30.Name = "label30";
      this.label30.Size = new System.Drawing.Size(418, 20);
      this.label30.TabIndex = 9;
      this.label30.Text = "Controls persistence.  When disabled, call PersistChanges() on QualaLinGrid manually.";
      this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblBeforeModifyAction
      // 
      this.lblBeforeModifyAction.Location = new System.Drawing.Point(9, 129);
      this.lblBeforeModifyAction.Name = "lblBeforeModifyAction";
      this.lblBeforeModifyAction.Size = new System.Drawing.Size(112, 20);
      this.lblBeforeModifyAction.TabIndex = 10;
      this.lblBeforeModifyAction.Text = "Before Modify Action";
      // 
      // lblAfterModifyAction
      // 
      this.lblAfterModifyAction.Location = new System.Drawing.Point(19, 155);
      this.lblAfterModifyAction.Name = "lblAfterModifyAction";
      this.lblAfterModifyAction.Size = new System.Drawing.Size(102, 20);
      this.lblAfterModifyAction.TabIndex = 13;
      this.lblAfterModifyAction.Text = "After Persist Action";
      // 
      // label27
      // 
      this.label27.IsCommentLabel = true;
      this.label27.Location = new System.Drawing.Point(246, 155);
      this.label27.Name = "label27";
      this.label27.Size = new System.Drawing.Size(268, 20);
      this.label27.TabIndex = 15;
      this.label27.Text = "Select the action to use after persisting changes.";
      this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblPluginGuid
      // 
      this.lblPluginGuid.Location = new System.Drawing.Point(19, 207);
      this.lblPluginGuid.Name = "lblPluginGuid";
      this.lblPluginGuid.Size = new System.Drawing.Size(102, 20);
      this.lblPluginGuid.TabIndex = 18;
      this.lblPluginGuid.Text = "Plugin Editor Guid";
      // 
      // label26
      // 
      this.label26.IsCommentLabel = true;
      this.label26.Location = new System.Drawing.Point(147, 181);
      this.label26.Name = "label26";
      this.label26.Size = new System.Drawing.Size(374, 20);
      this.label26.TabIndex = 17;
      this.label26.Text = "The framework opens the specified GUID below for add and edit actions.";
      this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lkpBeforeModifyAction
      // 
      this.lkpBeforeModifyAction.Location = new System.Drawing.Point(124, 129);
      this.lkpBeforeModifyAction.Name = "lkpBeforeModifyAction";
      this.lkpBeforeModifyAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lkpBeforeModifyAction.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
      this.lkpBeforeModifyAction.Properties.DisplayMember = "Name";
      this.lkpBeforeModifyAction.Properties.DropDownRows = 3;
      this.lkpBeforeModifyAction.Properties.PopupWidth = 130;
      this.lkpBeforeModifyAction.Properties.ValueMember = "Id";
      this.lkpBeforeModifyAction.Size = new System.Drawing.Size(110, 20);
      this.lkpBeforeModifyAction.TabIndex = 11;
      // 
      // lkpAfterPersistAction
      // 
      this.lkpAfterPersistAction.Location = new System.Drawing.Point(124, 155);
      this.lkpAfterPersistAction.Name = "lkpAfterPersistAction";
      this.lkpAfterPersistAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lkpAfterPersistAction.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
      this.lkpAfterPersistAction.Properties.DisplayMember = "Name";
      this.lkpAfterPersistAction.Properties.DropDownRows = 3;
      this.lkpAfterPersistAction.Properties.PopupWidth = 130;
      this.lkpAfterPersistAction.Properties.ValueMember = "Id";
      this.lkpAfterPersistAction.Size = new System.Drawing.Size(110, 20);
      this.lkpAfterPersistAction.TabIndex = 14;
      // 
      // qualaLinHeader
      // 
      this.qualaLinHeader.Caption = "QualaLinGrid Customization";
      this.qualaLinHeader.Description = "Adjust general layout properties.";
      this.qualaLinHeader.Image = ((System.Drawing.Image)(resources.GetObject("qualaLinHeader.Image")));
      this.qualaLinHeader.Location = new System.Drawing.Point(0, 0);
      this.qualaLinHeader.Name = "qualaLinHeader";
      this.qualaLinHeader.Size = new System.Drawing.Size(575, 42);
      // 
      // qualaLinFooter
      // 
      this.qualaLinFooter.Controls.Add(this.btnCancel);
      this.qualaLinFooter.Controls.Add(this.btnOk);
      this.qualaLinFooter.Location = new System.Drawing.Point(0, 591);
      this.qualaLinFooter.Name = "qualaLinFooter";
      this.qualaLinFooter.Size = new System.Drawing.Size(575, 37);
      this.qualaLinFooter.TabIndex = 55;
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(483, 7);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(80, 24);
      this.btnCancel.TabIndex = 3;
      // 
      // btnOk
      // 
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Ok;
      this.btnOk.Location = new System.Drawing.Point(397, 7);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(80, 24);
      this.btnOk.TabIndex = 2;
      this.btnOk.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // FrmCustomize
      // 
      this.AcceptButton = this.btnOk;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(575, 628);
      this.Controls.Add(this.tabCustomFields);
      this.Controls.Add(this.qualaLinFooter);
      this.Controls.Add(this.qualaLinHeader);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmCustomize";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Customize";
      ((System.ComponentModel.ISupportInitialize)(this.chkIsAllowInPlaceEditing.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsAllowInPlaceEditing)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsToolbarVisible.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsToolbarVisible)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpDataSupplier.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpPresentationSupplier.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtBindingName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtReportTitle.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsLandscape.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsLandscape)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsLoadDataOnInitialize.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsLoadDataOnInitialize)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsUseInitialDesignTimePresentation.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsUseInitialDesignTimePresentation)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsAutoExpandAllGroups.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsAutoExpandAllGroups)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtReportSubTitle.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtGridTitle.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabCustomFields)).EndInit();
      this.tabCustomFields.ResumeLayout(false);
      this.tabPageCustomize.ResumeLayout(false);
      this.qualaLinGroupControl6.ResumeLayout(false);
      this.qualaLinGroupControl5.ResumeLayout(false);
      this.qualaLinGroupControl4.ResumeLayout(false);
      this.qualaLinGroupControl3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chkBorderLineBottom.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkBorderLineBottom)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkBorderLineTop.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkBorderLineTop)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkBorderLineRight.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkBorderLineRight)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkBorderLineLeft.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkBorderLineLeft)).EndInit();
      this.qualaLinGroupControl2.ResumeLayout(false);
      this.qualaLinGroupControl.ResumeLayout(false);
      this.tabPageIntegratedEditing.ResumeLayout(false);
      this.qualaLinGroupControl9.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chkEditVisible.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkEditVisible)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkEditEnabled.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkEditEnabled)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkRemoveVisible.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkRemoveVisible)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpSaveAttribute.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkRemoveEnabled.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkRemoveEnabled)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkCopyVisible.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkCopyVisible)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkSaveEnabled.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkSaveEnabled)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkCopyEnabled.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkCopyEnabled)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkSaveVisible.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkSaveVisible)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkRefreshVisible.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkRefreshVisible)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkRefreshEnabled.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkRefreshEnabled)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkAddEnabled.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkAddEnabled)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkAddVisible.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkAddVisible)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpRefreshAttribute.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpCopyAttribute.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpRemoveAttribute.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpEditAttribute.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpAddAttribute.Properties)).EndInit();
      this.qualaLinGroupControl8.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtRemoveMultipleMessage.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtRemoveSingleMessage.Properties)).EndInit();
      this.qualaLinGroupControl7.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chkUseIntegratedEditing.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkUseIntegratedEditing)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkAutoValidateEntity.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkAutoValidateEntity)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkAutoSaveEntityChanges.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkAutoSaveEntityChanges)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkUsePluginEditor.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkUsePluginEditor)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtEditGuid.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkPersistChangesAfterModify.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkPersistChangesAfterModify)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpBeforeModifyAction.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpAfterPersistAction.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).EndInit();
      this.qualaLinFooter.ResumeLayout(false);
      this.qualaLinFooter.PerformLayout();
      this.ResumeLayout(false);

    }
		#endregion

    #endregion
    #region Local Class Methods
    /// <summary>
    /// Designer container for non-visual components; stays null in this form.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    #endregion
    #region Constructors
    /// <summary>
    /// Also used by the designer. Here _qualaLinGrid stays null and no tab is loaded.
    /// </summary>
    public FrmCustomize()
		{
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();


    }
    /// <summary>
    /// Runs InitializeComponent first through this(), so every editor exists before grid values are
    /// copied into them.
    /// </summary>
    public FrmCustomize(QualaLinGrid aQualaLinGrid ) : this()
    {
      _qualaLinGrid = aQualaLinGrid;

      // Must run before InitializeIntegratedEditingTab only for clarity; the two tabs share no
      // state. The second call is the one that creates _buttons, which the checkbox handlers need.
      InitializeCustomizeTab();
      InitializeIntegratedEditingTab();
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Returns true only when the dialog closes with DialogResult.OK. By then btnOK_Click has
    /// already written every editor value back to aQualaLinGrid.
    /// </summary>
    public static bool Edit(QualaLinGrid aQualaLinGrid)
    {
      using (FrmCustomize frmCustomize = new FrmCustomize(aQualaLinGrid))
      {
        // The grid is passed as the dialog owner, so CenterParent positions the form over it;
        // using disposes the form even if ShowDialog throws.
        return frmCustomize.ShowDialog(aQualaLinGrid) == System.Windows.Forms.DialogResult.OK;
      }
    }
    #endregion
    #region Private Helpers
    /// <summary>
    /// Fills the Customize tab from the grid: builds lookup tables from two enums, copies flags,
    /// texts and border lines, and selects the current suppliers.
    /// </summary>
    private void InitializeCustomizeTab()
    {
      // Each lookup shows the Name column and stores the Id column, per the designer's
      // DisplayMember and ValueMember settings.
      DataTable aDataSupplierDataTable = EnumSupport.EnumToDataTable(typeof(DataSupplierEnum));
      DataTable aPresentationSupplierDataTable = EnumSupport.EnumToDataTable(typeof(PresentationSupplierEnum));

      // Assign datasources to Lookups
      lkpDataSupplier.Properties.DataSource = aDataSupplierDataTable;
      lkpPresentationSupplier.Properties.DataSource = aPresentationSupplierDataTable;

      // Select values from our QualaLinGrid for Lookups
      chkIsAllowInPlaceEditing.Checked = _qualaLinGrid.IsAllowInPlaceEditing;
      chkIsAutoExpandAllGroups.Checked = _qualaLinGrid.IsAutoExpandAllGroups;
      chkIsLoadDataOnInitialize.Checked = _qualaLinGrid.GridLayout.IsLoadDataOnInitialize;
      chkIsToolbarVisible.Checked = _qualaLinGrid.GridToolbarVisible;
      chkIsUseInitialDesignTimePresentation.Checked = _qualaLinGrid.GridLayout.IsUseInitialDesignTimePresentation;
      txtBindingName.EditValue = _qualaLinGrid.GridLayout.BindingName;
      txtGridTitle.EditValue = _qualaLinGrid.GridTitle;
      chkBorderLineLeft.Checked = _qualaLinGrid.BorderLines.Left;
      chkBorderLineRight.Checked = _qualaLinGrid.BorderLines.Right;
      chkBorderLineTop.Checked = _qualaLinGrid.BorderLines.Top;
      chkBorderLineBottom.Checked = _qualaLinGrid.BorderLines.Bottom;

      // Print definitions
      txtReportTitle.EditValue = _qualaLinGrid.GridPrintInfo.ReportTitle;
      txtReportSubTitle.EditValue = _qualaLinGrid.GridPrintInfo.ReportSubTitle;
      chkIsLandscape.Checked = _qualaLinGrid.GridPrintInfo.IsLandscape;

      // The enum is cast to int so the EditValue matches the Id values of the lookup rows built
      // from the same enum.
      lkpDataSupplier.EditValue = (int)_qualaLinGrid.GridLayout.DataSupplier;
      lkpPresentationSupplier.EditValue = (int)_qualaLinGrid.GridLayout.PresentationSupplier;
    }




    /// <summary>
    /// Fills the Integrated Editing tab. The arrays are built first because assigning Checked on an
    /// Enabled box can raise CheckStateChanged, whose handler indexes _buttons.
    /// chkUseIntegratedEditing is set before the per-action boxes. Its change handler sets every
    /// Enabled and Visible box to one value, so the later assignments must follow for the grid's
    /// stored per-action values to win.
    /// </summary>
    private void InitializeIntegratedEditingTab()
    {
      // populate button arrays for quick access
      _buttons = new DevExpress.XtraEditors.SimpleButton[] { btnAdd, btnEdit, btnRemove, btnCopy, btnSave, btnRefresh };
      // Order must match the Tags set in the designer: chkAddEnabled has Tag "0", chkCopyEnabled
      // Tag "3", and so on.
      _checkBoxEnabled = new QualaLinCheckEdit[] { chkAddEnabled, chkEditEnabled, chkRemoveEnabled, chkCopyEnabled, chkSaveEnabled, chkRefreshEnabled };
      _checkBoxVisible = new QualaLinCheckEdit[] { chkAddVisible, chkEditVisible, chkRemoveVisible, chkCopyVisible, chkSaveVisible, chkRefreshVisible };

      // Used for refresh action and security attribute lookup editors
      DataTable aRefreshActionDataTable = EnumSupport.EnumToDataTable(typeof(RefreshActionEnum));
      DataTable aSecurityAttributeDataTable = EnumSupport.EnumToDataTable(typeof(SecurityAttributeEnum));

      // One DataTable instance backs both refresh-action lookups, and another backs all six
      // security-attribute lookups.
      lkpBeforeModifyAction.Properties.DataSource = aRefreshActionDataTable;
      lkpAfterPersistAction.Properties.DataSource = aRefreshActionDataTable;
      lkpAddAttribute.Properties.DataSource = aSecurityAttributeDataTable;
      lkpEditAttribute.Properties.DataSource = aSecurityAttributeDataTable;
      lkpRemoveAttribute.Properties.DataSource = aSecurityAttributeDataTable;
      lkpCopyAttribute.Properties.DataSource = aSecurityAttributeDataTable;
      lkpSaveAttribute.Properties.DataSource = aSecurityAttributeDataTable;
      lkpRefreshAttribute.Properties.DataSource = aSecurityAttributeDataTable;

      // Set checkboxes
      chkUseIntegratedEditing.Checked = _qualaLinGrid.GridEntityEditSupport.Enabled;
      // These follow chkUseIntegratedEditing on purpose; see the method comment on why its change
      // cascade must come first.
      chkAutoSaveEntityChanges.Checked = _qualaLinGrid.GridEntityEditSupport.IsAutoSaveEntityChanges;
      chkAutoValidateEntity.Checked = _qualaLinGrid.GridEntityEditSupport.IsAutoValidateEntity;
      chkPersistChangesAfterModify.Checked = _qualaLinGrid.GridEntityEditSupport.DataModifySettings.IsPersistAfterModify;
      // Enables or disables txtEditGuid through chkUsePluginEditor_CheckStateChanged when this
      // assignment changes the checkbox state.
      chkUsePluginEditor.Checked = _qualaLinGrid.GridEntityEditSupport.IsUseEditEntityPlugin;

      // Set plugin guid
      txtEditGuid.Text = _qualaLinGrid.GridEntityEditSupport.EditEntityPluginGuid;

      // Set Removal Messages
      txtRemoveSingleMessage.Text = _qualaLinGrid.GridEntityEditSupport.RemoveSingleEntityMessage;
      txtRemoveMultipleMessage.Text = _qualaLinGrid.GridEntityEditSupport.RemoveMultipleEntityMessage;

      // Set default values of lookups
      lkpBeforeModifyAction.EditValue = (int)_qualaLinGrid.GridEntityEditSupport.DataModifySettings.BeforeModifyAction;
      lkpAfterPersistAction.EditValue = (int)_qualaLinGrid.GridEntityEditSupport.DataModifySettings.AfterPersistAction;
      // Each action's required security attribute is stored as the int Id of its
      // SecurityAttributeEnum row, for example Copy's value goes to lkpCopyAttribute.
      lkpAddAttribute.EditValue = (int)_qualaLinGrid.GridActions.Add.RequiredSecurityAttribute;
      lkpEditAttribute.EditValue = (int)_qualaLinGrid.GridActions.Edit.RequiredSecurityAttribute;
      lkpRemoveAttribute.EditValue = (int)_qualaLinGrid.GridActions.Remove.RequiredSecurityAttribute;
      lkpCopyAttribute.EditValue = (int)_qualaLinGrid.GridActions.Copy.RequiredSecurityAttribute;
      lkpSaveAttribute.EditValue = (int)_qualaLinGrid.GridActions.Save.RequiredSecurityAttribute;
      lkpRefreshAttribute.EditValue = (int)_qualaLinGrid.GridActions.Refresh.RequiredSecurityAttribute;

      // Set grid action checkboxes
      chkAddEnabled.Checked = _qualaLinGrid.GridActions.Add.Enabled;
      chkEditEnabled.Checked = _qualaLinGrid.GridActions.Edit.Enabled;
      chkRemoveEnabled.Checked = _qualaLinGrid.GridActions.Remove.Enabled;
      chkCopyEnabled.Checked = _qualaLinGrid.GridActions.Copy.Enabled;
      chkSaveEnabled.Checked = _qualaLinGrid.GridActions.Save.Enabled;
      chkRefreshEnabled.Checked = _qualaLinGrid.GridActions.Refresh.Enabled;

      chkAddVisible.Checked = _qualaLinGrid.GridActions.Add.IsButtonVisible;
      chkEditVisible.Checked = _qualaLinGrid.GridActions.Edit.IsButtonVisible;
      chkRemoveVisible.Checked = _qualaLinGrid.GridActions.Remove.IsButtonVisible;
      chkCopyVisible.Checked = _qualaLinGrid.GridActions.Copy.IsButtonVisible;
      chkSaveVisible.Checked = _qualaLinGrid.GridActions.Save.IsButtonVisible;
      chkRefreshVisible.Checked = _qualaLinGrid.GridActions.Refresh.IsButtonVisible;

      // Calls the handler once per Enabled box, so each preview button matches its box even when
      // the assignment left the state unchanged and no event fired. For example, chkSaveEnabled
      // (Tag "4") sets btnSave.Enabled.
      foreach (QualaLinCheckEdit checkBoxEdit in _checkBoxEnabled)
        chkAddEnabled_CheckStateChanged(checkBoxEdit, null);
    }
    /// <summary>
    /// Writes every editor back to the grid in one pass; it has no validation or rollback, so a
    /// cast failure part-way leaves earlier properties already updated.
    /// </summary>
    private void UpdateQualaLinGridWithNewValues()
    {
      #region Customize Tab
      _qualaLinGrid.IsAllowInPlaceEditing =  chkIsAllowInPlaceEditing.Checked;
      _qualaLinGrid.IsAutoExpandAllGroups = chkIsAutoExpandAllGroups.Checked;
      _qualaLinGrid.GridLayout.IsLoadDataOnInitialize = chkIsLoadDataOnInitialize.Checked;
      _qualaLinGrid.GridToolbarVisible = chkIsToolbarVisible.Checked;
      _qualaLinGrid.GridLayout.IsUseInitialDesignTimePresentation = chkIsUseInitialDesignTimePresentation.Checked;
      // Reads Text, while loading set EditValue; for these text editors the two hold the same
      // string.
      _qualaLinGrid.GridLayout.BindingName = txtBindingName.Text;
      _qualaLinGrid.GridTitle = txtGridTitle.Text;
      _qualaLinGrid.BorderLines.Left = chkBorderLineLeft.Checked;
      _qualaLinGrid.BorderLines.Right = chkBorderLineRight.Checked;
      _qualaLinGrid.BorderLines.Top = chkBorderLineTop.Checked;
      _qualaLinGrid.BorderLines.Bottom = chkBorderLineBottom.Checked;

      // Print definitions
      _qualaLinGrid.GridPrintInfo.ReportTitle = txtReportTitle.Text;
      _qualaLinGrid.GridPrintInfo.ReportSubTitle = txtReportSubTitle.Text;
      _qualaLinGrid.GridPrintInfo.IsLandscape = chkIsLandscape.Checked;
      

      // Unboxes the lookup's EditValue straight to the enum, relying on it holding the int Id set
      // at load time or taken from the chosen row.
      _qualaLinGrid.GridLayout.DataSupplier = (DataSupplierEnum)lkpDataSupplier.EditValue;
      _qualaLinGrid.GridLayout.PresentationSupplier = (PresentationSupplierEnum)lkpPresentationSupplier.EditValue;
      #endregion
      #region Integrated Editing Tab
      _qualaLinGrid.GridEntityEditSupport.Enabled = chkUseIntegratedEditing.Checked;
      _qualaLinGrid.GridEntityEditSupport.EditEntityPluginGuid = txtEditGuid.Text;
      _qualaLinGrid.GridEntityEditSupport.RemoveSingleEntityMessage = txtRemoveSingleMessage.Text;
      _qualaLinGrid.GridEntityEditSupport.RemoveMultipleEntityMessage = txtRemoveMultipleMessage.Text;
      _qualaLinGrid.GridEntityEditSupport.IsAutoSaveEntityChanges = chkAutoSaveEntityChanges.Checked;
      _qualaLinGrid.GridEntityEditSupport.IsAutoValidateEntity = chkAutoValidateEntity.Checked;
      _qualaLinGrid.GridEntityEditSupport.IsUseEditEntityPlugin = chkUsePluginEditor.Checked;
      _qualaLinGrid.GridEntityEditSupport.DataModifySettings.IsPersistAfterModify = chkPersistChangesAfterModify.Checked;
      // Both refresh-action lookups share one data table but keep separate EditValues, so each
      // maps to its own setting.
      _qualaLinGrid.GridEntityEditSupport.DataModifySettings.BeforeModifyAction = (RefreshActionEnum)lkpBeforeModifyAction.EditValue;
      _qualaLinGrid.GridEntityEditSupport.DataModifySettings.AfterPersistAction = (RefreshActionEnum)lkpAfterPersistAction.EditValue;


      // Each cast reverses the (int) conversion done in InitializeIntegratedEditingTab for the
      // same action.
      _qualaLinGrid.GridActions.Add.RequiredSecurityAttribute = (SecurityAttributeEnum)lkpAddAttribute.EditValue;
      _qualaLinGrid.GridActions.Edit.RequiredSecurityAttribute = (SecurityAttributeEnum)lkpEditAttribute.EditValue;
      _qualaLinGrid.GridActions.Remove.RequiredSecurityAttribute = (SecurityAttributeEnum)lkpRemoveAttribute.EditValue;
      _qualaLinGrid.GridActions.Copy.RequiredSecurityAttribute = (SecurityAttributeEnum)lkpCopyAttribute.EditValue;
      _qualaLinGrid.GridActions.Save.RequiredSecurityAttribute = (SecurityAttributeEnum)lkpSaveAttribute.EditValue;
      _qualaLinGrid.GridActions.Refresh.RequiredSecurityAttribute = (SecurityAttributeEnum)lkpRefreshAttribute.EditValue;

      // Enabled and IsButtonVisible are written from the checkboxes, not from the preview buttons,
      // whose Enabled state only mirrors the Enabled boxes.
      _qualaLinGrid.GridActions.Add.Enabled = chkAddEnabled.Checked;
      _qualaLinGrid.GridActions.Edit.Enabled = chkEditEnabled.Checked;
      _qualaLinGrid.GridActions.Remove.Enabled = chkRemoveEnabled.Checked;
      _qualaLinGrid.GridActions.Copy.Enabled = chkCopyEnabled.Checked;
      _qualaLinGrid.GridActions.Save.Enabled = chkSaveEnabled.Checked;
      _qualaLinGrid.GridActions.Refresh.Enabled = chkRefreshEnabled.Checked;

      _qualaLinGrid.GridActions.Add.IsButtonVisible = chkAddVisible.Checked;
      _qualaLinGrid.GridActions.Edit.IsButtonVisible = chkEditVisible.Checked;
      _qualaLinGrid.GridActions.Remove.IsButtonVisible = chkRemoveVisible.Checked;
      _qualaLinGrid.GridActions.Copy.IsButtonVisible = chkCopyVisible.Checked;
      _qualaLinGrid.GridActions.Save.IsButtonVisible = chkSaveVisible.Checked;
      _qualaLinGrid.GridActions.Refresh.IsButtonVisible = chkRefreshVisible.Checked;
      #endregion
    }
    #endregion
    #region Event Handlers
    /// <summary>
    /// Runs on OK before the form closes with the button's DialogResult.OK, so the grid is updated
    /// before Edit returns true.
    /// </summary>
    private void btnOK_Click(object sender, System.EventArgs e)
		{
      // Cancel has no handler, so closing with Cancel or Escape leaves the grid unchanged.
      UpdateQualaLinGridWithNewValues();
		}

    /// <summary>
    /// Sets all six Enabled and all six Visible boxes to aIsEnabled. Each Enabled box that changes
    /// raises its CheckStateChanged handler, which updates the matching preview button.
    /// </summary>
    private void SetGridActionsStatus(bool aIsEnabled)
    {
      // Check or uncheck checkboxes
      foreach (QualaLinCheckEdit checkBoxEdit in _checkBoxEnabled)
        checkBoxEdit.Checked = aIsEnabled;

      foreach (QualaLinCheckEdit checkBoxEdit in _checkBoxVisible)
        checkBoxEdit.Checked = aIsEnabled;
    }

    /// <summary>
    /// Toggling integrated editing resets every grid action to the same on or off state, discarding
    /// any per-action choices made before the toggle.
    /// </summary>
    private void chkUseIntegratedEditing_EditValueChanged(object sender, System.EventArgs e)
    {
      SetGridActionsStatus(chkUseIntegratedEditing.Checked);
    }

    /// <summary>
    /// Shared handler for all six Enabled checkboxes; the designer Tag gives the sender's index
    /// into _buttons.
    /// </summary>
    private void chkAddEnabled_CheckStateChanged(object sender, System.EventArgs e)
    {
      // Tag is the string "0" to "5"; Convert.ToInt32 turns "2" into 2, which selects btnRemove.
      int aIndex = Convert.ToInt32(((QualaLinCheckEdit)sender).Tag);

      // Only button enabling is previewed here; the Visible boxes change no button.
      _buttons[aIndex].Enabled = ((QualaLinCheckEdit)sender).Checked;
    }

    private void chkUsePluginEditor_CheckStateChanged(object sender, System.EventArgs e)
    {
      // The GUID box is editable only while the plugin-editor option is checked, but its text is
      // written back to the grid either way.
      txtEditGuid.Enabled = chkUsePluginEditor.Checked;
    }
    #endregion
  }
}
