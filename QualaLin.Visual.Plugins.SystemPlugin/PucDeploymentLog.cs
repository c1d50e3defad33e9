/*
 * Presents deployment log records in a grid that fills the control. The grid is initialised with
 * the host and database session when the control raises Showing. After that, whenever the grid
 * asks for rows, its GetData handler supplies them from a deployment log manager.
 */
using System.ComponentModel;
using System.Windows.Forms;
using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using QualaLin.Visual.Core;
using DevExpress.Data;
using DevExpress.XtraEditors;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
  public partial class PucDeploymentLog : PluggableUserControlBase
  {
    #region Designer Code

    private IContainer components = null;
    private LayoutQueryParameter layoutQueryParameter1;
    private LayoutQueryParameter layoutQueryParameter2;
    private LayoutQueryParameter layoutQueryParameterApplicationName;
    private QualaLinGrid qualaLinGrid;

    public PucDeploymentLog()
    {
      // Sets up the grid and wires the Showing and GetData handlers; no data is read during
      // construction.
      InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      // Owned components are released only when disposing is true, not on the finalizer path.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.layoutQueryParameter1 = new QualaLin.Visual.Controls.LayoutQueryParameter();
      this.layoutQueryParameter2 = new QualaLin.Visual.Controls.LayoutQueryParameter();
      this.layoutQueryParameterApplicationName = new QualaLin.Visual.Controls.LayoutQueryParameter();
      this.qualaLinGrid = new QualaLinGrid();
      ((ISupportInitialize)(this.qualaLinGrid)).BeginInit();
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
      // layoutQueryParameterApplicationName
      // 
      this.layoutQueryParameterApplicationName.ParameterName = "@ApplicationName";
      this.layoutQueryParameterApplicationName.ParameterValue = "<None>";
      // 
      // qualaLinGrid
      // 
      this.qualaLinGrid.Dock = DockStyle.Fill;
      this.qualaLinGrid.GridActions.Add.Enabled = true;
      this.qualaLinGrid.GridActions.Add.IsButtonVisible = true;
      this.qualaLinGrid.GridActions.Add.RequiredSecurityAttribute = SecurityAttributeEnum.AllowSupportRole;
      this.qualaLinGrid.GridActions.Copy.Enabled = true;
      this.qualaLinGrid.GridActions.Copy.IsButtonVisible = true;
      this.qualaLinGrid.GridActions.Copy.RequiredSecurityAttribute = SecurityAttributeEnum.AllowSupportRole;
      this.qualaLinGrid.GridActions.Edit.Enabled = true;
      this.qualaLinGrid.GridActions.Edit.IsButtonVisible = true;
      this.qualaLinGrid.GridActions.Edit.RequiredSecurityAttribute = SecurityAttributeEnum.AllowSupportRole;
      this.qualaLinGrid.GridActions.Refresh.Enabled = true;
      this.qualaLinGrid.GridActions.Refresh.IsButtonVisible = true;
      this.qualaLinGrid.GridActions.Refresh.RequiredSecurityAttribute = SecurityAttributeEnum.AllowSupportRole;
      this.qualaLinGrid.GridActions.Remove.Enabled = true;
      this.qualaLinGrid.GridActions.Remove.IsButtonVisible = true;
      this.qualaLinGrid.GridActions.Remove.RequiredSecurityAttribute = SecurityAttributeEnum.AllowSupportRole;
      this.qualaLinGrid.GridActions.Save.RequiredSecurityAttribute = SecurityAttributeEnum.AllowSupportRole;
      this.qualaLinGrid.GridEntityEditSupport.EditEntityPluginGuid = "137c85ff-9625-455e-bbdb-8fafdc458d4b";
      this.qualaLinGrid.GridEntityEditSupport.Enabled = true;
      this.qualaLinGrid.GridEntityEditSupport.RemoveMultipleEntityMessage = "Remove selected Deployment Records?";
      this.qualaLinGrid.GridEntityEditSupport.RemoveSingleEntityMessage = "Remove this Deployment Record?";
      this.qualaLinGrid.GridLayout.BindingName = "System.Deployment.Log";
      this.qualaLinGrid.IsAutoExpandAllGroups = true;
      this.qualaLinGrid.Location = new System.Drawing.Point(0, 0);
      this.qualaLinGrid.Name = "qualaLinGrid";
      this.qualaLinGrid.Size = new System.Drawing.Size(544, 378);
      this.qualaLinGrid.TabIndex = 64;
      this.qualaLinGrid.GetData += new GetDataEventHandler(this.qualaLinGrid_GetData);
      // 
      // PucDeploymentLog
      // 
      this.Controls.Add(this.qualaLinGrid);
      this.Name = "PucDeploymentLog";
      this.Size = new System.Drawing.Size(544, 378);
      this.Showing += new NoEventArgsEventHandler(this.PucAppSettings_Showing);
      ((ISupportInitialize)(this.qualaLinGrid)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    /// <summary>
    /// The grid is initialised on Showing, before the control is displayed. Every grid action
    /// requires AllowSupportRole, and editing goes through the plugin named in
    /// EditEntityPluginGuid.
    /// </summary>
    private void PucAppSettings_Showing(object aSender)
    {
      qualaLinGrid.Initialize(AppHost, PluginHost.DatabaseSession);
    }

    /// <summary>
    /// The deployment records are framework data and are read through the app support session.
    /// </summary>
    private void qualaLinGrid_GetData(object aSender, GetDataEventHandlerArgs aEventArgs)
    {
      // A new manager is created and GetAll is called on every data request, including refreshes.
      aEventArgs.EntitySet = new DeploymentLogManager(PluginHost.AppSupportSession).GetAll();
    }

  }
}
