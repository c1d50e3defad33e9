/*
 * Edits one custom-field definition by binding every editor to a column of the row's DataTable.
 * ShowForm builds the form, Initialize wires it to the caller's BindingContext, and the dialog
 * runs modally. Typed values stay pending on the current row of the table's CurrencyManager.
 * ValidateFields commits them with EndCurrentEdit when OK is pressed, and Cancel discards them
 * with CancelCurrentEdit. Choosing a field type presets alignment and format lookups, and those
 * lookups in turn enable or clear the display-format boxes. On the expression tab, double-clicking
 * a field or function pastes its text into the expression memo through the clipboard.
 */
using System;
using System.Text;
using System.Windows.Forms;
using QualaLin.NonVisual.Support;
    
namespace QualaLin.Visual.Controls 
{
    public partial class FrmCustomFieldEdit : QualaLinForm
    {
        public FrmCustomFieldEdit()
        {
            InitializeComponent();
        }

        System.Data.DataRow _dataRow;
        /// <summary>
        /// Source for every binding, and the key used to fetch the CurrencyManager from the shared
        /// BindingContext.
        /// </summary>
        System.Data.DataTable _dataTable;
        /// <summary>
        /// Supplies the BindingContext the bindings use and the ColumnsAvailable list shown on the
        /// expression tab.
        /// </summary>
        UserControlCustomFields _userControlCustomFields;

        /// <summary>
        /// Initialize the controls using the data row
        /// </summary>
        private void Initialize(System.Data.DataRow aDataRow, UserControlCustomFields aUserControlCustomFields)
        {
            _dataRow = aDataRow;
            _dataTable = aDataRow.Table;
            _userControlCustomFields = aUserControlCustomFields;
            // Sharing the caller's BindingContext makes the bindings follow that context's current
            // position in _dataTable. A new context would start its own manager at the first row.
            this.BindingContext = aUserControlCustomFields.BindingContext;

            // Bind comboboxes with data sources
            lkpAlignment.Properties.DataSource = QualaLin.NonVisual.Support.EnumSupport.EnumToDataTable(typeof(HorizontalAlignmentTypeEnum));
            // Each lookup gets a table built from an enum. The designer sets its value member to
            // Id and display member to Name, and the handlers below cast the bound values back to
            // int.
            lkpSummaryType.Properties.DataSource= QualaLin.NonVisual.Support.EnumSupport.EnumToDataTable(typeof(SummaryItemEnum));
            lkpFormatType.Properties.DataSource = QualaLin.NonVisual.Support.EnumSupport.EnumToDataTable(typeof(FormatTypeEnum));
            lkpFieldType.Properties.DataSource = QualaLin.NonVisual.Support.EnumSupport.EnumToDataTable(typeof(FieldTypeEnum));

            // Bind controls to data row
            chkIsVisible.DataBindings.Add("EditValue", _dataTable, "IsVisible");
            // The field type lookup is bound before the alignment and format lookups. If its
            // change handler presets those lookups during binding, their own later bindings still
            // load the row's stored values.
            lkpFieldType.DataBindings.Add("EditValue", _dataTable, "FieldTypeId");
            txtFieldPrecedence.DataBindings.Add("EditValue", _dataTable, "DependencyOrder");
            txtDataSetFieldName.DataBindings.Add("EditValue", _dataTable, "Name");
            txtLongCaption.DataBindings.Add("EditValue", _dataTable, "LongCaption");
            txtShortCaption.DataBindings.Add("EditValue", _dataTable, "ShortCaption");
            txtDisplayFormat.DataBindings.Add("EditValue", _dataTable, "DisplayFormat");
            lkpFormatType.DataBindings.Add("EditValue", _dataTable, "FormatTypeId");
            txtSummaryDisplayFormat.DataBindings.Add("EditValue", _dataTable, "SummaryItemDisplayFormat");
            lkpSummaryType.DataBindings.Add("EditValue", _dataTable, "SummaryItemTypeId");
            lkpAlignment.DataBindings.Add("EditValue", _dataTable, "HorizontalAlignmentId");
            memFieldExpression.DataBindings.Add("EditValue", _dataTable, "FieldExpression");
            memComment.DataBindings.Add("EditValue", _dataTable, "Comment");

            // Must run after _userControlCustomFields is assigned above.
            LoadAvailableColumns();

            // Showing the expression page once and then returning means its controls have been
            // displayed before the dialog opens. The definition page is the one the user sees
            // first.
            tabCustomFields.SelectedTabPage= tabPageFieldExpression;
            tabCustomFields.SelectedTabPage = tabPageDefinition;
        }

        /// <summary>
        /// Call this to edit an existing custom field associated with aUserControlCustomFields
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowForm(System.Windows.Forms.Control aOwnerControl, System.Data.DataRow aDataRow, UserControlCustomFields aUserControlCustomFields)
        {
            // The using block disposes the form after ShowDialog returns. The result comes from
            // the DialogResult set by the OK or Cancel button.
            using (var mFormEdit = new FrmCustomFieldEdit())
            {
                mFormEdit.Initialize(aDataRow, aUserControlCustomFields);
                return mFormEdit.ShowDialog(aOwnerControl);
            }
        }

        private CurrencyManager _currencyManager;
        /// <summary>
        /// Lazily fetches the manager for _dataTable from the shared BindingContext and caches it.
        /// Reading it before Initialize has set _dataTable would index the context with null.
        /// </summary>
        private CurrencyManager CurrencyManager
        {
            get
            {
                if (_currencyManager != null)
                    return _currencyManager;

                return _currencyManager = (CurrencyManager)this.BindingContext[_dataTable];
            }
        }

        /// <summary>
        /// Check if the user entered valid data and commit to the underlying datasource
        /// </summary>
        private bool ValidateFields()
        {
            // Messages are collected before anything is shown, so every problem appears in one
            // warning. For example, an empty name and an empty long caption give two lines.
            System.Text.StringBuilder strLog = new StringBuilder();

            // Field name verification
            if (txtDataSetFieldName.Text == string.Empty)
                strLog.Append("Field Name is a required field." + Environment.NewLine);
            else
                if (Char.IsLetter(txtDataSetFieldName.Text[0]) == false)
                    strLog.Append("Field Name must start with a letter." + Environment.NewLine);
            
            // Any space anywhere in the name fails, including leading or trailing ones. For
            // example, "my field" is rejected. Only the space character is checked.
            if (txtDataSetFieldName.Text.LastIndexOf(" ") >= 0)
                strLog.Append("Field Name cannot contain spaces." + Environment.NewLine);

            // Long caption verification
            if (txtLongCaption.Text == string.Empty)
                strLog.Append("Long Caption is a required field." + Environment.NewLine);

            // Short caption verification
            if (txtShortCaption.Text == string.Empty)
                strLog.Append("Short Caption is a required field." + Environment.NewLine);

            // Any message stops validation before the row is touched, so nothing is committed.
            if (strLog.Length > 0)
            {
                AppController.MessageBox.ShowWarning(strLog.ToString());
                return false;
            }

            try
            {
                // Only valid entries are pushed into the current row, so Cancel can still restore
                // it. A value the column cannot accept surfaces here as an exception, is shown and
                // logged, and the dialog stays open.
                this.CurrencyManager.EndCurrentEdit();
            }
            catch (Exception error)
            {
                AppController.MessageBox.ShowAndLogException(error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Load the available columns 
        /// </summary>
        private void LoadAvailableColumns()
        {
            System.Windows.Forms.ListViewItem mLvi;
            // Enumerating ColumnsAvailable yields field-name keys, and indexing it by a key gives
            // the caption. The caption fills the first column and the field name the second, which
            // the double-click handler reads.
            foreach (string mFieldName in _userControlCustomFields.ColumnsAvailable)
            {
                mLvi = lvAvailableFields.Items.Add(_userControlCustomFields.ColumnsAvailable[mFieldName]);
                mLvi.SubItems.Add(mFieldName);
            }
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // A failed validation returns before DialogResult is set to OK.
            if (ValidateFields() == false)
                return;

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Throws away the pending values of the current row that EndCurrentEdit has not
            // committed.
            this.CurrencyManager.CancelCurrentEdit();
        }

        private void FrmCustomFieldEdit_Activated(object sender, System.EventArgs e)
        {
            // Activated fires every time the form regains activation, so focus returns to the
            // field name each time.
            txtDataSetFieldName.Focus();
        }

        private void txtDataSetFieldName_Leave(object sender, System.EventArgs e)
        {
            // Captions are filled only while they hold DBNull. The short caption copies the long
            // one, so the long caption must be filled first.
            if (txtLongCaption.EditValue == DBNull.Value)
                txtLongCaption.EditValue = Utils.ConvertToHumanReadable(txtDataSetFieldName.EditValue.ToString());

            if (txtShortCaption.EditValue == DBNull.Value)
                txtShortCaption.EditValue = txtLongCaption.EditValue;
        }

        private void lvAvailableFields_DoubleClick(object sender, System.EventArgs e)
        {
            // Replaces the clipboard contents with the field name from the second column plus a
            // space, then pastes it at the memo's caret.
            System.Windows.Forms.Clipboard.SetDataObject(lvAvailableFields.SelectedItems[0].SubItems[1].Text + " ");
            memFieldExpression.Paste();
            memFieldExpression.Focus();
        }

        private void lvFunctions_DoubleClick(object sender, System.EventArgs e)
        {
            // Pastes the Syntax column rather than the function name. For example, double-clicking
            // Avg inserts "Avg (expression) ".
            System.Windows.Forms.Clipboard.SetDataObject(lvFunctions.SelectedItems[0].SubItems[1].Text + " ");
            memFieldExpression.Paste();
            memFieldExpression.Focus();
        }

        private void tabCustomFields_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // The PrevPage null check skips a selection change that has no previous page.
            if (e.PrevPage != null && tabCustomFields.SelectedTabPage == tabPageFieldExpression)
            {
                memFieldExpression.Select();
                memFieldExpression.Focus();
            }
        }

        private void SetFormatFields(bool aEnabledStatus)
        {
            // Disabling also resets to Normal and None. Those assignments run the two lookups'
            // change handlers, which disable and empty both display-format boxes.
            this.lkpFormatType.Enabled = this.lkpSummaryType.Enabled = aEnabledStatus;
            if (aEnabledStatus == false)
            {
                this.lkpFormatType.EditValue = (int)FormatTypeEnum.Normal;
                this.lkpSummaryType.EditValue = (int)SummaryItemEnum.None;
            }
        }

        private void SetFieldDefaultsFromFieldType()
        {
            // A row with no field type chosen yet keeps its current settings.
            if (this.lkpFieldType.EditValue == DBNull.Value)
                return;

            var mFieldType = (FieldTypeEnum)lkpFieldType.EditValue;
            // For example, Currency enables the format lookups and sets Far alignment and Numeric
            // format. Date sets Center alignment and DateTime format.
            switch (mFieldType)
            {
                // Cases to set numeric defaults
                case FieldTypeEnum.Integer:
                case FieldTypeEnum.Decimal:
                case FieldTypeEnum.Currency :
                case FieldTypeEnum.Percentage :
                    SetFormatFields(true);

                    this.lkpAlignment.EditValue = (int)HorizontalAlignmentTypeEnum.Far;
                    this.lkpFormatType.EditValue = (int)FormatTypeEnum.Numeric;
                    break;

                // Cases to set date defaults
                case FieldTypeEnum.Date:
                    SetFormatFields(true);

                    this.lkpAlignment.EditValue = (int)HorizontalAlignmentTypeEnum.Center;
                    this.lkpFormatType.EditValue = (int)FormatTypeEnum.DateTime;
                    break;

                // Cases to set text defaults
                case FieldTypeEnum.FreeText :
                case FieldTypeEnum.FixedSelection :
                    // FreeText aligns Near and FixedSelection aligns Center. Both lock the format
                    // lookups and clear both display formats.
                    this.lkpAlignment.EditValue = (mFieldType == FieldTypeEnum.FreeText) 
                        ? (int)HorizontalAlignmentTypeEnum.Near 
                        : (int)HorizontalAlignmentTypeEnum.Center;

                    SetFormatFields(false);
                    this.txtDisplayFormat.EditValue = this.txtSummaryDisplayFormat.EditValue = string.Empty;
                    break;

                // Any field type not listed above throws rather than leaving the format settings
                // unset.
                default:
                    throw new ApplicationException("Cannot set defaults using an UnSupported Field Type");
            }
        }

        private void cmbFieldType_Leave(object sender, EventArgs e)
        {
            // Defaults are reapplied on leaving as well as on change. Tabbing out of the lookup
            // therefore overwrites alignment or format values the user edited since.
            SetFieldDefaultsFromFieldType();
        }

        private void cmbFieldType_EditValueChanged(object sender, EventArgs e)
        {
            SetFieldDefaultsFromFieldType();
        }

        private void lkpFormatType_EditValueChanged(object sender, EventArgs e)
        {
            if (lkpFormatType.EditValue == DBNull.Value)
                return;

            // Only the Normal format type disables the display format box and empties it. Any
            // other type enables it.
            txtDisplayFormat.Enabled = !((int)lkpFormatType.EditValue == (int)FormatTypeEnum.Normal);
            if (txtDisplayFormat.Enabled == false)
                txtDisplayFormat.EditValue = string.Empty;
        }

        private void lkpSummaryType_EditValueChanged(object sender, EventArgs e)
        {
            if (lkpSummaryType.EditValue == DBNull.Value)
                return;

            // A summary type of None disables and empties the summary format box.
            txtSummaryDisplayFormat.Enabled = !((int)lkpSummaryType.EditValue == (int)SummaryItemEnum.None);
            if (txtSummaryDisplayFormat.Enabled == false)
                txtSummaryDisplayFormat.EditValue = string.Empty;
        }

        private void txtDataSetFieldName_Properties_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // EditValueChanging supplies the value before it is committed, so the header follows
            // each keystroke.
            UpdateFormTitle(e.NewValue.ToString());
        }   

        private void UpdateFormTitle(string aTitle)
        {
            // An empty or null name falls back to a fixed caption.
            this.qualaLinHeader1.Caption = string.IsNullOrEmpty(aTitle) ? "Custom Field Edit" : aTitle;
        }


    }
}
