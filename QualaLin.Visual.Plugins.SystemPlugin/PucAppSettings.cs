/*
 * Shows a docked grid that only system administrators can use to add, copy, remove or save rows,
 * with in-place editing and changes left unsaved until Save. When the control raises Showing, the
 * grid is initialized with the host and its database session. When the grid then asks for data
 * through GetData, the handler answers with the set from a FavoriteManager.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using QualaLin.BusinessObjects;
using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Controls;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
	public class PucAppSettings : PluggableUserControlBase
	{
		#region Members

		private LayoutQueryParameter layoutQueryParameter1;
		private LayoutQueryParameter layoutQueryParameter2;
		private LayoutQueryParameter layoutQueryParameterApplicationName;

		private QualaLinGrid qualaLinGrid;

		/// <summary>
		///		Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		#region Constructors

		public PucAppSettings()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#endregion

		#region Disposal
		/// <summary>
		///		Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.layoutQueryParameter1 = new QualaLin.Visual.Controls.LayoutQueryParameter();
			this.layoutQueryParameter2 = new QualaLin.Visual.Controls.LayoutQueryParameter();
			this.layoutQueryParameterApplicationName = new QualaLin.Visual.Controls.LayoutQueryParameter();
			this.qualaLinGrid = new QualaLin.Visual.Controls.QualaLinGrid();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinGrid)).BeginInit();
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
			this.qualaLinGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.qualaLinGrid.GridActions.Add.Enabled = true;
			this.qualaLinGrid.GridActions.Add.IsButtonVisible = true;
			this.qualaLinGrid.GridActions.Add.RequiredSecurityAttribute = NonVisual.Support.SecurityAttributeEnum.SystemAdministrator;
			this.qualaLinGrid.GridActions.Copy.Enabled = true;
			this.qualaLinGrid.GridActions.Copy.IsButtonVisible = true;
			this.qualaLinGrid.GridActions.Copy.RequiredSecurityAttribute = NonVisual.Support.SecurityAttributeEnum.SystemAdministrator;
			this.qualaLinGrid.GridActions.Refresh.Enabled = true;
			this.qualaLinGrid.GridActions.Refresh.IsButtonVisible = true;
			this.qualaLinGrid.GridActions.Remove.Enabled = true;
			this.qualaLinGrid.GridActions.Remove.IsButtonVisible = true;
			this.qualaLinGrid.GridActions.Remove.RequiredSecurityAttribute = NonVisual.Support.SecurityAttributeEnum.SystemAdministrator;
			this.qualaLinGrid.GridActions.Save.Enabled = true;
			this.qualaLinGrid.GridActions.Save.IsButtonVisible = true;
			this.qualaLinGrid.GridActions.Save.RequiredSecurityAttribute = NonVisual.Support.SecurityAttributeEnum.SystemAdministrator;
			this.qualaLinGrid.GridEntityEditSupport.DataModifySettings.IsPersistAfterModify = false;
			this.qualaLinGrid.GridEntityEditSupport.EditEntityPluginGuid = "";
			this.qualaLinGrid.GridEntityEditSupport.Enabled = true;
			this.qualaLinGrid.GridEntityEditSupport.IsAutoSaveEntityChanges = false;
			this.qualaLinGrid.GridEntityEditSupport.IsAutoValidateEntity = false;
			this.qualaLinGrid.GridEntityEditSupport.IsUseEditEntityPlugin = false;
			this.qualaLinGrid.GridLayout.BindingName = "System.AppSettings";
			this.qualaLinGrid.IsAllowInPlaceEditing = true;
			this.qualaLinGrid.IsAutoExpandAllGroups = true;
			this.qualaLinGrid.Location = new System.Drawing.Point(0, 0);
			this.qualaLinGrid.Name = "qualaLinGrid";
			this.qualaLinGrid.Size = new System.Drawing.Size(544, 378);
			this.qualaLinGrid.TabIndex = 64;
			this.qualaLinGrid.GetData += new QualaLin.Visual.Controls.GetDataEventHandler(this.qualaLinGrid_GetData);
			// 
			// PucAppSettings
			// 
			this.Controls.Add(this.qualaLinGrid);
			this.Name = "PucAppSettings";
			this.Size = new System.Drawing.Size(544, 378);
			this.Showing += new NonVisual.Support.NoEventArgsEventHandler(this.PucAppSettings_Showing);
			((System.ComponentModel.ISupportInitialize)(this.qualaLinGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		private void PucAppSettings_Showing(object aSender)
		{
			// Runs on every Showing event, binding the grid to the application host and the plugin
			// host's database session.
			qualaLinGrid.Initialize(AppHost, PluginHost.DatabaseSession);
		}

		private void qualaLinGrid_GetData(object aSender, GetDataEventHandlerArgs aEventArgs)
		{
			// The manager is built on the plugin host's application support session, not on the
			// database session handed to the grid.
			FavoriteManager favoriteManager = new FavoriteManager(PluginHost.AppSupportSession);

			// The grid takes its rows from the entity set placed on the event args.
			aEventArgs.EntitySet = favoriteManager.GetAllForAllUsers();
		}

		#endregion
	}
}
