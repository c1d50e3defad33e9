/*
 * Modal search dialog that hands the entered text and the case and exact-match options to a
 * WinControlLayoutAdapterBase, then returns text, field and options to the caller through ref
 * parameters. Static Show builds the form from the caller's values, shows it modally over the
 * adapter's Adaptee, and copies the edited values back before disposing it. The form also
 * implements ISearch and passes itself to the adapter's search call. While IsContinue runs inside
 * that call, it pumps messages until the user presses Search (continue if the text is unchanged)
 * or closes (stop). The shared flags make those handlers answer the wait instead of starting a
 * search or closing the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Controls
{
	public class FrmSearch : QualaLinForm, ISearch
	{
        private QualaLinLabel lblLayoutName;
        private QualaLinLabel label1;
        private QualaLinTextEdit txtSearchText;
        private QualaLinComboBoxEdit cmbSearchField;
        private QualaLinCheckEdit chkCaseSensitive;
        private QualaLinCheckEdit chkExactMatch;
        private QualaLinHeader qualaLinHeader;
        private QualaLinFooter qualaLinFooter;
        private QualaLinButton btnClose;
        private QualaLinButton btnSearch;
        private WinControlLayoutAdapterBase _controlAdapter = null;
        private bool _isNewSearch = false;
        /// <summary>
        /// Text of the search in progress, set just before the adapter call and reset to empty
        /// right after it, so a click during that call can tell whether the text changed.
        /// </summary>
        private string _priorSearchText = null;
        /// <summary>
        /// True only while IsContinue is looping, which switches the Search, Close and Closing
        /// handlers into answer-the-wait mode.
        /// </summary>
        private bool _isInterfaceSearch = false;
        private bool _isExitFromInterfaceSearch = false;
        /// <summary>
        /// Value IsContinue returns: true only when Search is pressed again with unchanged text.
        /// </summary>
        private bool _isContinueSearch = false;
        private QualaLinGroupControl qualaLinGroupControl;
        ///<summary>
        /// Required designer variable.
        ///</summary>
        private System.ComponentModel.IContainer components = null;

        public FrmSearch()
        {
            InitializeComponent();
        }

        public FrmSearch(WinControlLayoutAdapterBase aControlAdapter, ref string aSearchText, ref string aSearchField, ref bool aIsCaseSensitive, ref bool aIsExactMatch)
            : this()
        {
            _controlAdapter = aControlAdapter;
            txtSearchText.Text = aSearchText;
            // A null field shows as "<All Fields>"; Show maps that entry back to null, so null
            // survives the round trip.
            cmbSearchField.Text = (aSearchField == null ? "<All Fields>" : aSearchField);
            this.chkCaseSensitive.CheckState = aIsCaseSensitive ? CheckState.Checked : CheckState.Unchecked;
            this.chkExactMatch.CheckState = aIsExactMatch ? CheckState.Checked : CheckState.Unchecked;
            ValidateSearchStatus();
        }

		public static void Show(WinControlLayoutAdapterBase aControlAdapter, ref string aSearchText, ref string aSearchField, ref bool aIsCaseSensitive, ref bool aIsExactMatch)
		{			
            // The using block disposes the form only after its control values have been copied
            // back to the ref parameters.
            using (FrmSearch lFrmSearch = new FrmSearch(aControlAdapter, ref aSearchText, ref aSearchField, ref aIsCaseSensitive, ref aIsExactMatch))
            { 
			    // Show the dialog
			    DialogResult lHandledResult = lFrmSearch.ShowDialog(aControlAdapter.Adaptee);
                
                // Pass the dialog values back to the caller
                aSearchText = lFrmSearch.txtSearchText.Text;
                // Inverse of the constructor's mapping: "<All Fields>" becomes null and any other
                // text is returned as entered.
                aSearchField = (lFrmSearch.cmbSearchField.Text == "<All Fields>" ? null : lFrmSearch.cmbSearchField.Text);
                aIsCaseSensitive = (lFrmSearch.chkCaseSensitive.CheckState == CheckState.Checked);
                aIsExactMatch = (lFrmSearch.chkExactMatch.CheckState == CheckState.Checked);
            }
        }

		///<summary>
		/// Clean up any resources being used.
		///</summary>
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSearch));
            this.lblLayoutName = new QualaLinLabel();
            this.txtSearchText = new QualaLinTextEdit();
            this.label1 = new QualaLinLabel();
            this.cmbSearchField = new QualaLinComboBoxEdit();
            this.chkExactMatch = new QualaLinCheckEdit();
            this.chkCaseSensitive = new QualaLinCheckEdit();
            this.qualaLinHeader = new QualaLinHeader();
            this.qualaLinFooter = new QualaLinFooter();
            this.btnClose = new QualaLinButton();
            this.btnSearch = new QualaLinButton();
            this.qualaLinGroupControl = new QualaLinGroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSearchField.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExactMatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExactMatch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCaseSensitive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCaseSensitive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).BeginInit();
            this.qualaLinFooter.SuspendLayout();
            this.qualaLinGroupControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLayoutName
            // 
            this.lblLayoutName.Location = new System.Drawing.Point(9, 12);
            this.lblLayoutName.Name = "lblLayoutName";
            this.lblLayoutName.Size = new System.Drawing.Size(55, 20);
            this.lblLayoutName.TabIndex = 0;
            this.lblLayoutName.Text = "Search for";
            // 
            // txtSearchText
            // 
            this.txtSearchText.EditValue = "";
            this.txtSearchText.Location = new System.Drawing.Point(67, 12);
            this.txtSearchText.Name = "txtSearchText";
            this.txtSearchText.Size = new System.Drawing.Size(190, 20);
            this.txtSearchText.TabIndex = 1;
            this.txtSearchText.Enter += new System.EventHandler(this.txtSearchText_Enter);
            this.txtSearchText.TextChanged += new System.EventHandler(this.txtSearchText_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(38, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "in";
            // 
            // cmbSearchField
            // 
            this.cmbSearchField.EditValue = "";
            this.cmbSearchField.Enabled = false;
            this.cmbSearchField.Location = new System.Drawing.Point(67, 38);
            this.cmbSearchField.Name = "cmbSearchField";
            this.cmbSearchField.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbSearchField.Properties.Items.AddRange(new object[] {
            "<All Fields>"});
            this.cmbSearchField.Size = new System.Drawing.Size(190, 20);
            this.cmbSearchField.TabIndex = 3;
            this.cmbSearchField.TextChanged += new System.EventHandler(this.cmbSearchField_TextChanged);
            // 
            // chkExactMatch
            // 
            this.chkExactMatch.Location = new System.Drawing.Point(262, 13);
            this.chkExactMatch.Name = "chkExactMatch";
            this.chkExactMatch.Properties.Caption = " Exact match";
            this.chkExactMatch.Size = new System.Drawing.Size(88, 19);
            this.chkExactMatch.TabIndex = 4;
            this.chkExactMatch.EnabledChanged += new System.EventHandler(this.chkExactMatch_EnabledChanged);
            // 
            // chkCaseSensitive
            // 
            this.chkCaseSensitive.Location = new System.Drawing.Point(262, 39);
            this.chkCaseSensitive.Name = "chkCaseSensitive";
            this.chkCaseSensitive.Properties.Caption = " Case sensitive";
            this.chkCaseSensitive.Size = new System.Drawing.Size(95, 19);
            this.chkCaseSensitive.TabIndex = 5;
            this.chkCaseSensitive.EnabledChanged += new System.EventHandler(this.chkCaseSensitive_EnabledChanged);
            // 
            // qualaLinHeader
            // 
            this.qualaLinHeader.Caption = "Search";
            this.qualaLinHeader.Description = "Search for text through one or all fields.";
            this.qualaLinHeader.Image = ((System.Drawing.Image)(resources.GetObject("qualaLinHeader.Image")));
            this.qualaLinHeader.ImageOffset = new System.Drawing.Point(-1, 0);
            this.qualaLinHeader.Location = new System.Drawing.Point(0, 0);
            this.qualaLinHeader.Name = "qualaLinHeader";
            this.qualaLinHeader.Size = new System.Drawing.Size(370, 42);
            // 
            // qualaLinFooter
            // 
            this.qualaLinFooter.Controls.Add(this.btnClose);
            this.qualaLinFooter.Controls.Add(this.btnSearch);
            this.qualaLinFooter.IsInfoButtonVisible = false;
            this.qualaLinFooter.Location = new System.Drawing.Point(0, 112);
            this.qualaLinFooter.Name = "qualaLinFooter";
            this.qualaLinFooter.Size = new System.Drawing.Size(370, 37);
            this.qualaLinFooter.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Close;
            this.btnClose.Location = new System.Drawing.Point(278, 7);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 24);
            this.btnClose.TabIndex = 1;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.CustomImage = ((System.Drawing.Image)(resources.GetObject("btnSearch.CustomImage")));
            this.btnSearch.Location = new System.Drawing.Point(190, 7);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(80, 24);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = " Search";
            this.btnSearch.ToolTipText = "";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // qualaLinGroupControl
            // 
            this.qualaLinGroupControl.CaptionType = QualaLin.Visual.Controls.QualaLinGroupControlCaptionType.None;
            this.qualaLinGroupControl.Controls.Add(this.cmbSearchField);
            this.qualaLinGroupControl.Controls.Add(this.txtSearchText);
            this.qualaLinGroupControl.Controls.Add(this.lblLayoutName);
            this.qualaLinGroupControl.Controls.Add(this.chkCaseSensitive);
            this.qualaLinGroupControl.Controls.Add(this.label1);
            this.qualaLinGroupControl.Controls.Add(this.chkExactMatch);
            this.qualaLinGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.qualaLinGroupControl.GroupControlType = QualaLin.Visual.Controls.QualaLinGroupControlType.Default;
            this.qualaLinGroupControl.Location = new System.Drawing.Point(0, 42);
            this.qualaLinGroupControl.Name = "qualaLinGroupControl";
            this.qualaLinGroupControl.Size = new System.Drawing.Size(370, 70);
            this.qualaLinGroupControl.TabIndex = 0;
            // 
            // FrmSearch
            // 
            this.AcceptButton = this.btnSearch;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(370, 149);
            this.ControlBox = false;
            this.Controls.Add(this.qualaLinGroupControl);
            this.Controls.Add(this.qualaLinFooter);
            this.Controls.Add(this.qualaLinHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSearch";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Abacus";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmSearch_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSearchField.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExactMatch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExactMatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCaseSensitive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCaseSensitive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).EndInit();
            this.qualaLinFooter.ResumeLayout(false);
            this.qualaLinGroupControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void cmbSearchField_TextChanged(object sender, System.EventArgs e)
        {
            ValidateSearchStatus();
        }

        private void ValidateSearchStatus()
        {
            // Search is enabled only when both texts are non-empty; a null field shows "<All
            // Fields>", so then the search text alone decides.
            btnSearch.Enabled = ((txtSearchText.Text != string.Empty) &&
                                 (cmbSearchField.Text != string.Empty));

        }

        private void txtSearchText_TextChanged(object sender, System.EventArgs e)
        {
            ValidateSearchStatus();
        }
 
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // A top-level click always compares against the empty string left by the previous
                // search, so it counts as new unless the text is empty.
                _isNewSearch = (txtSearchText.EditValue.ToString() != _priorSearchText);

                // During an IsContinue wait the click starts no search: unchanged text means
                // continue, changed text means stop.
                if (_isInterfaceSearch)
                {
                    _isExitFromInterfaceSearch = true;
                    _isContinueSearch = (!_isNewSearch);
                }
                else
                {
                    // Recorded before the call so a nested click during IsContinue can compare
                    // against it.
                    _priorSearchText = txtSearchText.EditValue.ToString();
                    //Trigger search
                    _controlAdapter.SearchAdapteeForText(txtSearchText.EditValue.ToString(), null, chkCaseSensitive.CheckState == CheckState.Checked, chkExactMatch.CheckState == CheckState.Checked, _isNewSearch, this);
                    _priorSearchText = string.Empty;
                }
                this.Focus();
            }
            finally
            {
                // Restores the cursor even if the adapter call throws.
                Cursor.Current = Cursors.Default;
            }
        }

        private void chkExactMatch_EnabledChanged(object sender, EventArgs e)
        {
            ValidateSearchStatus();
        }
        private void chkCaseSensitive_EnabledChanged(object sender, EventArgs e)
        {
            ValidateSearchStatus();
        }

        private void txtSearchText_Enter(object sender, EventArgs e)
        {
            // Selecting all on entry lets new typing replace the previous search text.
            txtSearchText.SelectAll();
        }

        #region ISearch Members

        public bool IsContinue()
        {
            // Default cursor while waiting for the user; the finally block restores the wait
            // cursor because the search resumes after the return.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            try
            {
                //Wait for the user to continue or stop the search
                _isInterfaceSearch = true;
                _isExitFromInterfaceSearch = false;
                // Sleeping 10 ms and calling DoEvents keeps the dialog responsive, so the Search,
                // Close or Closing handlers can set the exit flag.
                while (!_isExitFromInterfaceSearch)
                {
                    System.Threading.Thread.Sleep(10);
                    System.Windows.Forms.Application.DoEvents();
                }
                _isInterfaceSearch = false;

                return _isContinueSearch;
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            }
        }

        #endregion

        /// <summary>
        /// Close during a wait answers "stop"; its Cancel DialogResult would close the form, but
        /// FrmSearch_Closing cancels that while waiting.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (_isInterfaceSearch)
            {
                _isExitFromInterfaceSearch = true;
                _isContinueSearch = false;
            }
        }

        private void FrmSearch_Closing(object sender, CancelEventArgs e)
        {
            if (_isInterfaceSearch)
            {
                _isExitFromInterfaceSearch = true;
                _isContinueSearch = false;
                // Keeps the form open until the waiting search loop unwinds; a later close, with
                // no wait active, proceeds normally.
                e.Cancel = true;
            }
        }

    }
}
