/*
 * Shows a modal dialog for editing a custom-column table, with a UserControlCustomFields between a
 * header and a footer holding OK and Cancel. ShowForm creates the form and calls Initialize on the
 * control with the caller's table, the available columns and the visible-only flag, before the
 * dialog opens. It then shows the form modally. Only an OK result replaces the caller's table
 * reference with the control's Columns, and the using block disposes the form after that read.
 */
using System;
using System.Drawing;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using DevExpress.Data;
using DevExpress.Data.PivotGrid;
using DevExpress.XtraEditors;
using DevExpress.Data.Filtering;
using DevExpress.XtraPivotGrid;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using QualaLin.NonVisual.Support;
using System.Web;
using QualaLin.NonVisual.Data.Utils;

namespace QualaLin.Visual.Controls {
	public class FrmCustomFields : QualaLinForm {
		private UserControlCustomFields userControlCustomFields;
		private QualaLinFooter qualaLinFooter1;
		private QualaLinHeader qualaLinHeader1;
		private QualaLinButton btnCancel;
		private QualaLinButton btnOk;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmCustomFields() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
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
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCustomFields));
            this.userControlCustomFields = new QualaLin.Visual.Controls.UserControlCustomFields();
            this.qualaLinFooter1 = new QualaLin.Visual.Controls.QualaLinFooter();
            this.btnCancel = new QualaLinButton();
            this.btnOk = new QualaLinButton();
            this.qualaLinHeader1 = new QualaLinHeader();
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter1)).BeginInit();
            this.qualaLinFooter1.SuspendLayout();
            this.SuspendLayout();
            // 
            // userControlCustomFields
            // 
            this.userControlCustomFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlCustomFields.Location = new System.Drawing.Point(0, 42);
            this.userControlCustomFields.Name = "userControlCustomFields";
            this.userControlCustomFields.Size = new System.Drawing.Size(686, 298);
            this.userControlCustomFields.TabIndex = 96;
            // 
            // qualaLinFooter1
            // 
            this.qualaLinFooter1.Controls.Add(this.btnCancel);
            this.qualaLinFooter1.Controls.Add(this.btnOk);
            this.qualaLinFooter1.Location = new System.Drawing.Point(0, 340);
            this.qualaLinFooter1.Name = "qualaLinFooter1";
            this.qualaLinFooter1.Size = new System.Drawing.Size(686, 37);
            this.qualaLinFooter1.TabIndex = 97;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Kind = QualaLinButtonStyle.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(594, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 3;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Kind = QualaLinButtonStyle.Ok;
            this.btnOk.Location = new System.Drawing.Point(508, 7);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 24);
            this.btnOk.TabIndex = 2;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // qualaLinHeader1
            // 
            this.qualaLinHeader1.Caption = "Custom Columns";
            this.qualaLinHeader1.Description = "Maintain Custom Columns.";
            this.qualaLinHeader1.Image = ((System.Drawing.Image)(resources.GetObject("qualaLinHeader1.Image")));
            this.qualaLinHeader1.Location = new System.Drawing.Point(0, 0);
            this.qualaLinHeader1.Name = "qualaLinHeader1";
            this.qualaLinHeader1.Size = new System.Drawing.Size(686, 42);
            // 
            // FrmCustomFields
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(686, 377);
            this.Controls.Add(this.userControlCustomFields);
            this.Controls.Add(this.qualaLinHeader1);
            this.Controls.Add(this.qualaLinFooter1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmCustomFields";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Deal Insight";
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter1)).EndInit();
            this.qualaLinFooter1.ResumeLayout(false);
            this.qualaLinFooter1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// aCustomColumns is passed by ref so the edited table can be handed back. The return value
        /// tells the caller whether that happened.
        /// </summary>
        public static DialogResult ShowForm(Control aOwnerControl, ref DataTable aCustomColumns, NameValueCollection aAvailableColumns, bool aIsShowVisibleFieldsOnly) {
            using (FrmCustomFields frmCustomFields = new FrmCustomFields()) {
                frmCustomFields.userControlCustomFields.Initialize(aCustomColumns, aAvailableColumns, aIsShowVisibleFieldsOnly, string.Empty);
                DialogResult result = frmCustomFields.ShowDialog(aOwnerControl);
                // On Cancel, or when the window is closed, the caller's variable keeps the
                // reference it passed in. Columns is read before the using block disposes the
                // form.
                if (result == DialogResult.OK) aCustomColumns = frmCustomFields.userControlCustomFields.Columns;
                return result;
            }
        }

        private void btnOk_Click(object sender, EventArgs e) {
            // Setting DialogResult ends ShowDialog, and OK becomes the value ShowForm returns and
            // checks.
            DialogResult = DialogResult.OK;
        }
	}
}
