namespace QualaLin.Visual.Plugins.SystemPlugin
{
	partial class ucActiveConnections
	{
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.qualaLinGridActiveConnections = new QualaLin.Visual.Controls.QualaLinGrid();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinGridActiveConnections)).BeginInit();
			this.SuspendLayout();
			// 
			// qualaLinGridActiveConnections
			// 
			this.qualaLinGridActiveConnections.Dock = System.Windows.Forms.DockStyle.Fill;
			this.qualaLinGridActiveConnections.GridActions.Refresh.Enabled = true;
			this.qualaLinGridActiveConnections.GridActions.Refresh.IsButtonVisible = true;
			this.qualaLinGridActiveConnections.GridLayout.BindingName = "System.TaskControlPanel.ActiveConnections";
			this.qualaLinGridActiveConnections.GridTitle = "User Connections";
			this.qualaLinGridActiveConnections.Location = new System.Drawing.Point(0, 0);
			this.qualaLinGridActiveConnections.Name = "qualaLinGridActiveConnections";
			this.qualaLinGridActiveConnections.Size = new System.Drawing.Size(737, 392);
			this.qualaLinGridActiveConnections.TabIndex = 0;
			this.qualaLinGridActiveConnections.GetData += new QualaLin.Visual.Controls.GetDataEventHandler(this.qualaLinGridActiveConnections_GetData);
			// 
			// ucActiveConnections
			// 
			this.Controls.Add(this.qualaLinGridActiveConnections);
			this.Name = "ucActiveConnections";
			this.Size = new System.Drawing.Size(737, 392);
			((System.ComponentModel.ISupportInitialize)(this.qualaLinGridActiveConnections)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private QualaLin.Visual.Controls.QualaLinGrid qualaLinGridActiveConnections;
	}
}
