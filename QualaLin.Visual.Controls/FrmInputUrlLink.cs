/*
 * Modal dialog that asks for a web address: UrlLink opens it and returns the typed text, or null
 * if it is cancelled. OK stays disabled until the text box holds text. Clicking OK copies the text
 * into _urlLink before the dialog closes with an OK result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Controls {
	/// <summary>
	/// Prompt the User for Web (URL) address input.
	/// </summary>
	
	public class FrmInputUrlLink : QualaLinForm {
		#region Control Declarations
		private QualaLinHeader qualaLinHeader;
		internal QualaLinTextEdit txtUrlLink;
		private QualaLinLabel lblLoginName;
		private QualaLinButton btnCancel;
		private QualaLinButton btnOk;
		private QualaLinFooter qualaLinFooter;
		private QualaLinGroupControl qualaLinGroupControl1;
		#endregion Control Declarations

		#region Constructors
		
		public FrmInputUrlLink() {
			InitializeComponent();
		}
		#endregion Constructors

		#region Internal Controls

		#region InitializeComponent
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInputUrlLink));
			this.qualaLinHeader = new QualaLin.Visual.Controls.QualaLinHeader();
			this.txtUrlLink = new QualaLin.Visual.Controls.QualaLinTextEdit();
			this.lblLoginName = new QualaLin.Visual.Controls.QualaLinLabel();
			this.qualaLinFooter = new QualaLin.Visual.Controls.QualaLinFooter();
			this.btnCancel = new QualaLin.Visual.Controls.QualaLinButton();
			this.btnOk = new QualaLin.Visual.Controls.QualaLinButton();
			this.qualaLinGroupControl1 = new QualaLin.Visual.Controls.QualaLinGroupControl();
			((System.ComponentModel.ISupportInitialize)(this.txtUrlLink.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).BeginInit();
			this.qualaLinFooter.SuspendLayout();
			this.qualaLinGroupControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// qualaLinHeader
			// 
			this.qualaLinHeader.Caption = "Web Address";
			this.qualaLinHeader.Description = "Specify valid web address. The http:// prefix is optional.";
			this.qualaLinHeader.Image = ((System.Drawing.Image)(resources.GetObject("qualaLinHeader.Image")));
			this.qualaLinHeader.ImageOffset = new System.Drawing.Point(-1, 0);
			this.qualaLinHeader.Location = new System.Drawing.Point(0, 0);
			this.qualaLinHeader.Name = "qualaLinHeader";
			this.qualaLinHeader.Size = new System.Drawing.Size(346, 42);
			// 
			// txtUrlLink
			// 
			this.txtUrlLink.Location = new System.Drawing.Point(12, 32);
			this.txtUrlLink.Name = "txtUrlLink";
			this.txtUrlLink.Size = new System.Drawing.Size(322, 20);
			this.txtUrlLink.TabIndex = 1;
			this.txtUrlLink.EditValueChanged += new System.EventHandler(this.txtUrlLink_EditValueChanged);
			// 
			// lblLoginName
			// 
			this.lblLoginName.Location = new System.Drawing.Point(10, 12);
			this.lblLoginName.Name = "lblLoginName";
			this.lblLoginName.Size = new System.Drawing.Size(71, 20);
			this.lblLoginName.TabIndex = 0;
			this.lblLoginName.Text = "Web Address";
			this.lblLoginName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// qualaLinFooter
			// 
			this.qualaLinFooter.Controls.Add(this.btnCancel);
			this.qualaLinFooter.Controls.Add(this.btnOk);
			this.qualaLinFooter.IsInfoButtonVisible = false;
			this.qualaLinFooter.Location = new System.Drawing.Point(0, 106);
			this.qualaLinFooter.Name = "qualaLinFooter";
			this.qualaLinFooter.Size = new System.Drawing.Size(346, 37);
			this.qualaLinFooter.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(254, 7);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 1;
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Enabled = false;
			this.btnOk.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Ok;
			this.btnOk.Location = new System.Drawing.Point(168, 7);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 24);
			this.btnOk.TabIndex = 0;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// qualaLinGroupControl1
			// 
			this.qualaLinGroupControl1.CaptionType = QualaLin.Visual.Controls.QualaLinGroupControlCaptionType.None;
			this.qualaLinGroupControl1.Controls.Add(this.lblLoginName);
			this.qualaLinGroupControl1.Controls.Add(this.txtUrlLink);
			this.qualaLinGroupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.qualaLinGroupControl1.GroupControlType = QualaLin.Visual.Controls.QualaLinGroupControlType.Default;
			this.qualaLinGroupControl1.Location = new System.Drawing.Point(0, 42);
			this.qualaLinGroupControl1.Name = "qualaLinGroupControl1";
			this.qualaLinGroupControl1.Size = new System.Drawing.Size(346, 64);
			this.qualaLinGroupControl1.TabIndex = 0;
			// 
			// FrmInputUrlLink
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(346, 143);
			this.ControlBox = false;
			this.Controls.Add(this.qualaLinGroupControl1);
			this.Controls.Add(this.qualaLinFooter);
			this.Controls.Add(this.qualaLinHeader);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmInputUrlLink";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Deal Insight";
			this.Load += new System.EventHandler(this.FrmInputUrlLink_Load);
			((System.ComponentModel.ISupportInitialize)(this.txtUrlLink.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).EndInit();
			this.qualaLinFooter.ResumeLayout(false);
			this.qualaLinGroupControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion InitializeComponent

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion Dispose
		
		#endregion Internal Controls

		#region Internal Variables
		private System.ComponentModel.IContainer components = null;
		internal string _urlLink;
		#endregion Internal Variables

		#region Internal Methods
		#region UrlLink
		public static string UrlLink(Form aParentForm) {
			using (FrmInputUrlLink frmInputUrlLink = new FrmInputUrlLink()) {
				// Replaces the designer's CenterParent with CenterScreen when no parent is passed,
				// since there is then nothing to center on.
				frmInputUrlLink.StartPosition = aParentForm==null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
				// Cancel, or Escape through the cancel button, gives a non-OK result and so null;
				// _urlLink is read only after OK.
				if (frmInputUrlLink.ShowDialog(aParentForm) != DialogResult.OK) return null;
				return frmInputUrlLink._urlLink;
			}
		}
		#endregion UrlLink
		#endregion Internal Methods

		#region Control Events
		#region Form Events

		#region FrmInputUrlLink_Load
		private void FrmInputUrlLink_Load(object sender, EventArgs e) {
			// Puts focus in the text box so typing can start at once; Enter then presses OK, the
			// accept button, once it is enabled.
			this.txtUrlLink.Select();
		}
		#endregion FrmInputUrlLink_Load

		#endregion Form Events

		#region txtUrlLink_EditValueChanged
		private void txtUrlLink_EditValueChanged(object sender, EventArgs e) {
			// Only an empty box disables OK; the text is neither trimmed nor checked as an
			// address, so spaces alone enable it.
			this.btnOk.Enabled = this.txtUrlLink.Text!=String.Empty;
		}
		#endregion txtUrlLink_EditValueChanged

		#region btnOk_Click
		private void btnOk_Click(object sender, EventArgs e) {
			// ShowDialog returns only after this handler has run, so UrlLink reads the text stored
			// here.
			this._urlLink = this.txtUrlLink.Text;
		}
		#endregion btnOk_Click
		#endregion Control Events
	}
}
