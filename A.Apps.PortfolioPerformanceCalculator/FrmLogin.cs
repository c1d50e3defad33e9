/*
 * Shows a modal login dialog and hands back the UserInfo it gets. Login builds and shows the form.
 * The OK button stays disabled until the login-name box holds text. Clicking OK looks the user up
 * by the typed name, stores the result in _userInfo and closes with OK. Cancel closes with Cancel,
 * and Login then returns null.
 */
using System;
using System.Windows.Forms;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Controls;

namespace A.Apps.PortfolioPerformanceCalculator
{
	public class FrmLogin : QualaLinForm
	{
		#region Data Members

		internal UserInfo _userInfo;

		#region VisualControls

		internal QualaLinTextEdit txtLoginName;
		internal QualaLinTextEdit txtPassword;
		private QualaLinLabel lblFirstName;
		private QualaLinLabel lblLoginName;
		private QualaLinHeader qualaLinHeader;
		private QualaLinFooter qualaLinFooter;
		private QualaLinButton btnCancel;
		private QualaLinButton btnOk;
		private QualaLinGroupControl qualaLinGroupControl1;
		#endregion

        private System.ComponentModel.IContainer components = null;

		#endregion

		#region Constructors

		public FrmLogin()
		{
			InitializeComponent();
		}
		#endregion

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLogin));
			this.qualaLinHeader = new QualaLinHeader();
			this.txtLoginName = new QualaLinTextEdit();
			this.txtPassword = new QualaLinTextEdit();
			this.lblFirstName = new QualaLinLabel();
			this.lblLoginName = new QualaLinLabel();
			this.qualaLinFooter = new QualaLinFooter();
			this.btnCancel = new QualaLinButton();
			this.btnOk = new QualaLinButton();
			this.qualaLinGroupControl1 = new QualaLinGroupControl();
			((System.ComponentModel.ISupportInitialize)(this.txtLoginName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).BeginInit();
			this.qualaLinFooter.SuspendLayout();
			this.qualaLinGroupControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// qualaLinHeader
			// 
			this.qualaLinHeader.Description = "Enter Windows login name and password.";
			this.qualaLinHeader.Caption = "User Login";
			this.qualaLinHeader.Image = ((System.Drawing.Image)(resources.GetObject("qualaLinHeader.Image")));
			this.qualaLinHeader.ImageOffset = new System.Drawing.Point(-1, 0);
			this.qualaLinHeader.Location = new System.Drawing.Point(0, 0);
			this.qualaLinHeader.Name = "qualaLinHeader";
			this.qualaLinHeader.Size = new System.Drawing.Size(295, 42);
			// 
			// txtLoginName
			// 
			this.txtLoginName.Location = new System.Drawing.Point(113, 12);
			this.txtLoginName.Name = "txtLoginName";
			this.txtLoginName.Size = new System.Drawing.Size(170, 20);
			this.txtLoginName.TabIndex = 23;
			this.txtLoginName.EditValueChanged += new System.EventHandler(this.txtLoginName_EditValueChanged);
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(113, 38);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Properties.PasswordChar = '•';
			this.txtPassword.Size = new System.Drawing.Size(170, 20);
			this.txtPassword.TabIndex = 25;
			// 
			// lblFirstName
			// 
			this.lblFirstName.Location = new System.Drawing.Point(10, 38);
			this.lblFirstName.Name = "lblFirstName";
			this.lblFirstName.Size = new System.Drawing.Size(100, 20);
			this.lblFirstName.TabIndex = 24;
			this.lblFirstName.Text = "Windows Password";
			// 
			// lblLoginName
			// 
			this.lblLoginName.Location = new System.Drawing.Point(10, 12);
			this.lblLoginName.Name = "lblLoginName";
			this.lblLoginName.Size = new System.Drawing.Size(100, 20);
			this.lblLoginName.TabIndex = 21;
			this.lblLoginName.Text = "Windows Login";
			// 
			// qualaLinFooter
			// 
			this.qualaLinFooter.Controls.Add(this.btnCancel);
			this.qualaLinFooter.Controls.Add(this.btnOk);
			this.qualaLinFooter.IsInfoButtonVisible = false;
			this.qualaLinFooter.Location = new System.Drawing.Point(0, 112);
			this.qualaLinFooter.Name = "qualaLinFooter";
			this.qualaLinFooter.Size = new System.Drawing.Size(295, 37);
			this.qualaLinFooter.TabIndex = 28;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(203, 7);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 3;
			// 
			// btnOk
			// 
			this.btnOk.Enabled = false;
			this.btnOk.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Ok;
			this.btnOk.Location = new System.Drawing.Point(117, 7);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 24);
			this.btnOk.TabIndex = 2;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// qualaLinGroupControl1
			// 
			this.qualaLinGroupControl1.CaptionType = QualaLin.Visual.Controls.QualaLinGroupControlCaptionType.None;
			this.qualaLinGroupControl1.Controls.Add(this.lblFirstName);
			this.qualaLinGroupControl1.Controls.Add(this.lblLoginName);
			this.qualaLinGroupControl1.Controls.Add(this.txtPassword);
			this.qualaLinGroupControl1.Controls.Add(this.txtLoginName);
			this.qualaLinGroupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.qualaLinGroupControl1.GroupControlType = QualaLin.Visual.Controls.QualaLinGroupControlType.Default;
			this.qualaLinGroupControl1.Location = new System.Drawing.Point(0, 42);
			this.qualaLinGroupControl1.Name = "qualaLinGroupControl1";
			this.qualaLinGroupControl1.Size = new System.Drawing.Size(295, 70);
			this.qualaLinGroupControl1.TabIndex = 30;
			// 
			// FrmLogin
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(295, 149);
			this.ControlBox = false;
			this.Controls.Add(this.qualaLinGroupControl1);
			this.Controls.Add(this.qualaLinFooter);
			this.Controls.Add(this.qualaLinHeader);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmLogin";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "User Login";
			this.Load += new System.EventHandler(this.FrmLogin_Load);
			((System.ComponentModel.ISupportInitialize)(this.txtLoginName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).EndInit();
			this.qualaLinFooter.ResumeLayout(false);
			this.qualaLinGroupControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region Methods
		public static UserInfo Login(Form aParentForm)
		{
		    using(FrmLogin lFrmLogin = new FrmLogin())
			{
				// With no owner there is no parent to centre on, so the dialog centres on the
				// screen.
				lFrmLogin.StartPosition = aParentForm == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
				return lFrmLogin.ShowDialog(aParentForm) == DialogResult.OK ? lFrmLogin._userInfo : null;
			}
		}

		#region EventCallbacks

		private void FrmLogin_Load(object sender, EventArgs e)
		{
			txtLoginName.Select();
			Text = AppController.ActiveApplication.Description;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			_userInfo = UserInfo.AuthenticateUserByName(txtLoginName.Text);
			// btnOk has no designer DialogResult, so this assignment is what closes the modal
			// dialog. _userInfo must be set first, because Login reads it once ShowDialog returns.
			DialogResult = DialogResult.OK;
		}

		private void txtLoginName_EditValueChanged(object sender, EventArgs e)
		{
			btnOk.Enabled = txtLoginName.Text != string.Empty;
		}

		#endregion
		#endregion
	}
}
