/*
 * Shows a grid that fills the control and is bound to the "System.GlobalLocks" layout binding,
 * with its refresh button enabled. The grid is set up in InitializeComponent but gets no data
 * until the Loading event runs InitializePlugin, which connects it to the application host and the
 * plugin's database session.
 */
using System.Windows;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Support;
using QualaLin.NonVisual.Data.Utils;
using DevExpress.XtraBars;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.Visual.Controls;
using QualaLin.Visual.Core;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
    /// <summary>
    /// Plugin control listing the global locks.
    /// </summary>
    public class PucGlobalLocks : QualaLin.Visual.Controls.PluggableUserControlBase
    {

        #region Private Data Members

        LayoutQueryParameter layoutQueryParameter1;
        LayoutQueryParameter layoutQueryParameter2;
        QualaLinGrid gridHost;
        private System.ComponentModel.IContainer components = null;

        

        #endregion

        
        #region C'Tor and Dispose

        public PucGlobalLocks()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // A true value means Dispose() was called explicitly, so the designer's component
            // container is released too; from a finalizer, only the base cleanup runs.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutQueryParameter1 = new QualaLin.Visual.Controls.LayoutQueryParameter();
            this.layoutQueryParameter2 = new QualaLin.Visual.Controls.LayoutQueryParameter();
            this.gridHost = new QualaLin.Visual.Controls.QualaLinGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gridHost)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutQueryParameter1
            // 
            this.layoutQueryParameter1.ParameterName = "@UserName";
            this.layoutQueryParameter1.ParameterValue = "<None>";
            // 
            // layoutQueryParameter2
            // 
            this.layoutQueryParameter2.ParameterName = "@ApplicationName";
            this.layoutQueryParameter2.ParameterValue = "<None>";
            // 
            // gridHost
            // 
            this.gridHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridHost.FocusedRowChangedRaiseEventAction = QualaLin.Visual.Controls.FocusedRowChangedRaiseEventAction.RaiseAlways;
            this.gridHost.GridActions.Refresh.Enabled = true;
            this.gridHost.GridActions.Refresh.IsButtonVisible = true;
            this.gridHost.GridEntityEditSupport.EditEntityPluginGuid = "";
            this.gridHost.GridLayout.BindingName = "System.GlobalLocks";
            this.gridHost.GridLayout.DataSupplier = QualaLin.BusinessObjects.General.DataSupplierEnum.Binding;
            this.gridHost.GridPrintInfo.ReportTitle = "Users";
            this.gridHost.Location = new System.Drawing.Point(0, 0);
            this.gridHost.Name = "gridHost";
            this.gridHost.Size = new System.Drawing.Size(638, 434);
            this.gridHost.TabIndex = 0;
            // 
            // PucGlobalLocks
            // 
            this.Controls.Add(this.gridHost);
            this.Name = "PucGlobalLocks";
            this.Size = new System.Drawing.Size(638, 434);
            this.Loading += new System.ComponentModel.CancelEventHandler(this.PucGlobalLocks_Loading);
            ((System.ComponentModel.ISupportInitialize)(this.gridHost)).EndInit();
            this.ResumeLayout(false);

        }



        #endregion

        #region IPluggableUserControl Members

        /// <summary>
        /// The cancel argument is never set, so loading always continues after the grid has been
        /// initialized.
        /// </summary>
        private void PucGlobalLocks_Loading(object sender, System.ComponentModel.CancelEventArgs e)
        {
            InitializePlugin();
        }
        private void InitializePlugin()
        {
            // The session is cast to EntitySession, so a non-null session of another type throws
            // InvalidCastException here and the grid stays unbound.
            gridHost.Initialize(this.AppHost, (EntitySession)PluginHost.DatabaseSession);
        }
        #endregion

    }
}
