using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QualaLin.Visual.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
	public class PucTaskControlPanelShowConnections : PluggableUserControlBase
	{
		ucActiveConnections _ucActiveConnections;
		QualaLinHeader qualaLinHeader;
		QualaLinFooter qualaLinFooter1;
		QualaLinButton btnOk;
		QualaLinButton btnCancel;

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

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.qualaLinFooter1 = new QualaLin.Visual.Controls.QualaLinFooter();
			this.btnCancel = new QualaLin.Visual.Controls.QualaLinButton();
			this.btnOk = new QualaLin.Visual.Controls.QualaLinButton();
            this.qualaLinHeader = new QualaLin.Visual.Controls.QualaLinHeader();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter1)).BeginInit();
			this.qualaLinFooter1.SuspendLayout();
			this.SuspendLayout();
			// 
			// qualaLinFooter1
			// 
			this.qualaLinFooter1.ComponentHost = this;
			this.qualaLinFooter1.Controls.Add(this.btnCancel);
			this.qualaLinFooter1.Controls.Add(this.btnOk);
			this.qualaLinFooter1.IsInfoButtonVisible = false;
			this.qualaLinFooter1.Location = new System.Drawing.Point(0, 351);
			this.qualaLinFooter1.Name = "qualaLinFooter1";
			this.qualaLinFooter1.Size = new System.Drawing.Size(617, 37);
			this.qualaLinFooter1.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(525, 7);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Ok;
			this.btnOk.Location = new System.Drawing.Point(439, 7);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 24);
			this.btnOk.TabIndex = 1;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // qualaLinHeader
            // 
            this.qualaLinHeader.ComponentHost = this;
            this.qualaLinHeader.Image = null;
            this.qualaLinHeader.Location = new System.Drawing.Point(0, 0);
            this.qualaLinHeader.Name = "qualaLinHeader";
            this.qualaLinHeader.Size = new System.Drawing.Size(617, 42);
			// 
			// PucTaskControlPanelShowConnections
			// 
			this.AcceptButton = this.btnOk; 
			this.CancelButton = this.btnCancel;
            this.Controls.Add(this.qualaLinHeader);
			this.Controls.Add(this.qualaLinFooter1);
			this.Name = "PucTaskControlPanelShowConnections";
			this.Size = new System.Drawing.Size(617, 388);
			this.Shown += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucTaskControlPanelShowConnections_Shown);
			((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter1)).EndInit();
			this.qualaLinFooter1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        private System.ComponentModel.IContainer components = null;
		public PucTaskControlPanelShowConnections()
		{
			InitializeComponent();

			this.Controls.Add(_ucActiveConnections = new ucActiveConnections());

			_ucActiveConnections.Visible = false;
			_ucActiveConnections.Location = new Point(0, 0);
			_ucActiveConnections.Dock = DockStyle.Fill;
			_ucActiveConnections.Size = this.ClientSize;
			_ucActiveConnections.Visible = true;
			_ucActiveConnections.BringToFront();
			this.StartFocusControl = _ucActiveConnections;
		}

		private void PucTaskControlPanelShowConnections_Shown(object aSender)
		{
            ((IQualaLinUserControl)_ucActiveConnections).Initialize(this.AppHost, null, null, null, (object[])this.Parameters);
		}

        private void btnOk_Click(object sender, EventArgs e)
        {
            ActiveConnectionsOptions lActiveConnectionsOptions = new ActiveConnectionsOptions();
            
            object[] lParameters = (object[]) this.Parameters;
            if (lParameters != null)
            {
                lParameters[0] = lActiveConnectionsOptions;
                if (_ucActiveConnections.FocusedConnectionRemotingRegistrationInfo.Length > 0)
                    lActiveConnectionsOptions.SelectedMachines = _ucActiveConnections.FocusedConnectionRemotingRegistrationInfo;
            }
        }
	}
}
