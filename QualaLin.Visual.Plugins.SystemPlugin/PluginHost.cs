/*
 * Declares the System plug-in's screens for the host and holds the database sessions they read.
 * The constructors build one group and twenty-five items in InitializeComponent and wire three
 * adapter events, and the host reaches all of it through Plugin. Registering opens the main and
 * app-support sessions, MetricTestSession opens its own session on first read, and Unloading
 * disposes all three. DatabaseSession and AppSupportSession therefore return null before
 * Registering and after Unloading.
 */
namespace QualaLin.Visual.Plugins.SystemPlugin
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using DevExpress.XtraGrid;
	using DevExpress.XtraBars;
	using DevExpress.XtraEditors;

	using QualaLin.Visual.Core;
	using QualaLin.NonVisual.Support;
	using QualaLin.Visual.Controls;
	using QualaLin.NonVisual.Data;
	using QualaLin.BusinessObjects.General;
	using QualaLin.NonVisual.Data.BusinessObjects;

	/// <summary>
	/// Registers the System screens with the host through the plug-in adapter and owns the database
	/// sessions those screens share.
	/// </summary>
	public class PluginHost
		: Component, IPluginInfo
	{
		private PluginAdapter pluginAdapter;
		private PluginItem piPluginViewer;
		private PluginItem piHelpAbout;
		private PluginItem piLogViewer;
		private PluginItem piUserStatus;
		/// <summary>
		/// piAppServer, piWebBrowserFixedUrl and piHelpViewer all open PucWebBrowser. They differ
		/// only in caption, description, Id, Tag ("false" here, "true" for the other two) and
		/// required security attribute.
		/// </summary>
		private PluginItem piAppServer;
		private PluginItem piWebBrowserFixedUrl;
		private PluginItem piHelpViewer;
		private PluginItem piStartPage;
		private PluginItem piAppSettings;
		private PluginGroup pgSystemInformation;
		private PluginItem piLayoutManager;
		private PluginItem piLayoutBindingMigration;
		private PluginItem piLayoutDefinitionEdit;
		private PluginItem piLayoutPresentationEdit;
		private PluginItem piLayoutMigration;
		private PluginItem piMetricTestResults;
		private PluginItem piMetricResultAggregationComparisonViewer;
		private PluginItem piSystemIntegrity;
		private PluginItem piDeploymentLog;
		private PluginItem piDeploymentLogEdit;
		private PluginItem piBootsrapperServices;
		private PluginItem piTaskControlPanel;
		private PluginItem piScheduledTaskEdit;
		private PluginItem piTaskControlPanelShowConnections;
		/// <summary>
		/// Opens the same PucTaskControlPanelShowConnections class as
		/// piTaskControlPanelShowConnections, but as a fixed-size modal form with its own Id and
		/// caption.
		/// </summary>
		private PluginItem piTaskControlPanelRunTaskOn;
        private QualaLin.Visual.Core.PluginItem piGlobalLocks;
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// The sessions are static, so every screen of this plug-in in the process shares one
        /// instance of each. They are set in the Registering handler (the metric test session on
        /// first use) and disposed in the Unloading handler.
        /// </summary>
        private static QualaLin.NonVisual.Data.BusinessObjects.DatabaseSession _metricTestSession;
        

        private static QualaLin.NonVisual.Data.BusinessObjects.DatabaseSession _databaseSession;
        
        private static QualaLin.NonVisual.Data.BusinessObjects.DatabaseSession _appSupportSession;

		/// <summary>
		/// Adding to the container lets the container dispose this component along with its other
		/// members.
		/// </summary>
		public PluginHost(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public PluginHost()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			InitializeComponent();
		}

		/// <summary>
		/// Only piHelpAbout, piLogViewer and piLayoutManager keep the default Visible value, and
		/// every other item sets Visible to false. piScheduledTaskEdit is the one item given no
		/// Group.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			pluginAdapter = new QualaLin.Visual.Core.PluginAdapter(components);
			pgSystemInformation = new QualaLin.Visual.Core.PluginGroup();
			piHelpAbout = new QualaLin.Visual.Core.PluginItem();
			piLogViewer = new QualaLin.Visual.Core.PluginItem();
			piLayoutDefinitionEdit = new QualaLin.Visual.Core.PluginItem();
			piLayoutManager = new QualaLin.Visual.Core.PluginItem();
			piLayoutPresentationEdit = new QualaLin.Visual.Core.PluginItem();
			piLayoutMigration = new QualaLin.Visual.Core.PluginItem();
			piLayoutBindingMigration = new QualaLin.Visual.Core.PluginItem();
			piUserStatus = new QualaLin.Visual.Core.PluginItem();
			piPluginViewer = new QualaLin.Visual.Core.PluginItem();
			piAppServer = new QualaLin.Visual.Core.PluginItem();
			piWebBrowserFixedUrl = new QualaLin.Visual.Core.PluginItem();
			piHelpViewer = new QualaLin.Visual.Core.PluginItem();
			piStartPage = new QualaLin.Visual.Core.PluginItem();
			piAppSettings = new QualaLin.Visual.Core.PluginItem();
			piSystemIntegrity = new QualaLin.Visual.Core.PluginItem();
			piMetricTestResults = new QualaLin.Visual.Core.PluginItem();
			piMetricResultAggregationComparisonViewer = new QualaLin.Visual.Core.PluginItem();
			piDeploymentLog = new QualaLin.Visual.Core.PluginItem();
			piDeploymentLogEdit = new QualaLin.Visual.Core.PluginItem();
			piBootsrapperServices = new QualaLin.Visual.Core.PluginItem();
			piTaskControlPanel = new QualaLin.Visual.Core.PluginItem();
			piTaskControlPanelShowConnections = new QualaLin.Visual.Core.PluginItem();
			piScheduledTaskEdit = new QualaLin.Visual.Core.PluginItem();
			piTaskControlPanelRunTaskOn = new QualaLin.Visual.Core.PluginItem();
			piGlobalLocks = new QualaLin.Visual.Core.PluginItem();
			// 
			// pluginAdapter
			// 
			this.pluginAdapter.Description = "Provides system services to the framework.";
			this.pluginAdapter.Id = new System.Guid("d2f49599-8c9a-4aa5-b18e-0f3cdffd55b2");
			this.pluginAdapter.PluginGroups.AddRange(new QualaLin.Visual.Core.PluginGroup[] {
																							 this.pgSystemInformation});
			this.pluginAdapter.PluginItems.AddRange(new QualaLin.Visual.Core.PluginItem[] {
																						   this.piHelpAbout,
																						   this.piLogViewer,
																						   this.piLayoutDefinitionEdit,
																						   this.piLayoutManager,
																						   this.piLayoutPresentationEdit,
																						   this.piLayoutMigration,
																						   this.piLayoutBindingMigration,
																						   this.piUserStatus,
																						   this.piPluginViewer,
																						   this.piAppServer,
																						   this.piWebBrowserFixedUrl,
																						   this.piHelpViewer,
																						   this.piStartPage,
																						   this.piAppSettings,
																						   this.piSystemIntegrity,
																						   this.piMetricTestResults,
																						   this.piMetricResultAggregationComparisonViewer,
																						   this.piDeploymentLog,
																						   this.piDeploymentLogEdit,
																						   this.piBootsrapperServices,
																						   this.piTaskControlPanel,
																						   this.piTaskControlPanelShowConnections,
																						   this.piScheduledTaskEdit,
																						   this.piTaskControlPanelRunTaskOn,
                                                                                           this.piGlobalLocks});
			this.pluginAdapter.PluginName = "System Plugin";
			this.pluginAdapter.Unloading += new System.EventHandler(this.pluginAdapter_Unloading);
			this.pluginAdapter.CanUnloadQuery += new System.ComponentModel.CancelEventHandler(this.pluginAdapter_CanUnloadQuery);
			this.pluginAdapter.Registering += new System.EventHandler(this.pluginAdapter_Registering);
			// 
			// pgSystemInformation
			// 
			this.pgSystemInformation.Caption = "System";
			this.pgSystemInformation.Description = "System Information";
			this.pgSystemInformation.Id = new System.Guid("98c9d5f1-23d5-496c-9f99-34af00e7b9a6");
			// 
			// piHelpAbout
			// 
			this.piHelpAbout.Caption = "System Information";
			this.piHelpAbout.Description = "Various information about current application, loaded assemblies and system info" +
				"rmation.";
			this.piHelpAbout.Group = this.pgSystemInformation;
			this.piHelpAbout.Id = new System.Guid("2fd16057-cf5d-4554-aa33-4aafb2b81c9f");
			this.piHelpAbout.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piHelpAbout.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucHelpAbout";
			this.piHelpAbout.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.Visualizer;
			// 
			// piLogViewer
			// 
			this.piLogViewer.Caption = "Log Viewer";
			this.piLogViewer.Description = "View system message log";
			this.piLogViewer.Group = this.pgSystemInformation;
			this.piLogViewer.Id = new System.Guid("8e7d0717-de83-403c-8d06-57ec9e63677c");
			this.piLogViewer.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piLogViewer.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucLogViewer";
			this.piLogViewer.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.Visualizer;
			// 
			// piLayoutDefinitionEdit
			// 
			this.piLayoutDefinitionEdit.Caption = "Layout Definition Editor";
			this.piLayoutDefinitionEdit.Category = QualaLin.Visual.Core.PluginItemCategory.ModalForm;
			this.piLayoutDefinitionEdit.Description = "Edit Layout Definition";
			this.piLayoutDefinitionEdit.Group = this.pgSystemInformation;
			this.piLayoutDefinitionEdit.Id = new System.Guid("e93beef8-bed8-46c0-928a-b6ff1db0bb44");
			this.piLayoutDefinitionEdit.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piLayoutDefinitionEdit.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucLayoutDefinitionEdit";
			this.piLayoutDefinitionEdit.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.Visualizer;
			this.piLayoutDefinitionEdit.Visible = false;
			// 
			// piLayoutManager
			// 
			this.piLayoutManager.Caption = "Layout Manager";
			this.piLayoutManager.Description = "Manage layouts";
			this.piLayoutManager.Group = this.pgSystemInformation;
			this.piLayoutManager.Id = new System.Guid("1eed8b03-0603-4e98-975e-b016aea2dd35");
			this.piLayoutManager.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piLayoutManager.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucLayoutManager";
			this.piLayoutManager.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.Visualizer;
			// 
			// piLayoutPresentationEdit
			// 
			this.piLayoutPresentationEdit.Caption = "Layout Presentation Editor";
			this.piLayoutPresentationEdit.Category = QualaLin.Visual.Core.PluginItemCategory.ModalFormResizable;
			this.piLayoutPresentationEdit.Description = "Edit Layout Presentation";
			this.piLayoutPresentationEdit.Group = this.pgSystemInformation;
			this.piLayoutPresentationEdit.Id = new System.Guid("c5c7ac02-1811-459c-8750-15ea1fe0922c");
			this.piLayoutPresentationEdit.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piLayoutPresentationEdit.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucLayoutPresentationEdit";
			this.piLayoutPresentationEdit.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.Visualizer;
			this.piLayoutPresentationEdit.Visible = false;
			// 
			// piLayoutMigration
			// 
			this.piLayoutMigration.Caption = "Layout Migration";
			this.piLayoutMigration.Category = QualaLin.Visual.Core.PluginItemCategory.ModalFormResizable;
			this.piLayoutMigration.Description = "Deploy Layouts to another database.";
			this.piLayoutMigration.Group = this.pgSystemInformation;
			this.piLayoutMigration.Id = new System.Guid("d25dc264-26b1-4e88-b8ce-badfb08e6b2d");
			this.piLayoutMigration.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piLayoutMigration.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucLayoutMigration";
			this.piLayoutMigration.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.Visualizer;
			this.piLayoutMigration.Visible = false;
			// 
			// piLayoutBindingMigration
			// 
			this.piLayoutBindingMigration.Caption = "Migrate Layouts";
			this.piLayoutBindingMigration.Category = QualaLin.Visual.Core.PluginItemCategory.ModalForm;
			this.piLayoutBindingMigration.Description = "Migrate 1.0 layout bindings --> 2.0 (new stylee)";
			this.piLayoutBindingMigration.Group = this.pgSystemInformation;
			this.piLayoutBindingMigration.Id = new System.Guid("dde4b4ed-6c4b-4e29-becd-565dfa4f29e0");
			this.piLayoutBindingMigration.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piLayoutBindingMigration.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucLayoutBindingMigrator";
			this.piLayoutBindingMigration.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.Visualizer;
			this.piLayoutBindingMigration.Visible = false;
			// 
			// piUserStatus
			// 
			this.piUserStatus.Caption = "User Status";
			this.piUserStatus.Description = "View user activity and exceptions";
			this.piUserStatus.Group = this.pgSystemInformation;
			this.piUserStatus.Id = new System.Guid("7b1b6e9d-e5b2-4698-a15c-aa221e550ad4");
			this.piUserStatus.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piUserStatus.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucUserStatus";
			this.piUserStatus.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.Visualizer;
			this.piUserStatus.Visible = false;
			// 
			// piPluginViewer
			// 
			this.piPluginViewer.Caption = "Plugin Viewer";
			this.piPluginViewer.Description = "Show all currently loaded plugins.";
			this.piPluginViewer.Group = this.pgSystemInformation;
			this.piPluginViewer.Id = new System.Guid("67049cbc-ddfa-4daa-a9ff-1202d4cca61d");
			this.piPluginViewer.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piPluginViewer.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PluginViewerNonModal";
			this.piPluginViewer.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.Visualizer;
			this.piPluginViewer.Visible = false;
			// 
			// piAppServer
			// 
			this.piAppServer.Caption = "Application Server";
			this.piAppServer.Description = "Application server WSDL link.";
			this.piAppServer.Group = this.pgSystemInformation;
			this.piAppServer.Id = new System.Guid("912d4915-2753-4a6a-9379-4e715dcf9a80");
			this.piAppServer.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piAppServer.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucWebBrowser";
			this.piAppServer.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.Visualizer;
			this.piAppServer.Tag = "false";
			this.piAppServer.Visible = false;
			// 
			// piWebBrowserFixedUrl
			// 
			this.piWebBrowserFixedUrl.Caption = "Browser";
			this.piWebBrowserFixedUrl.Description = "Web page viewer.";
			this.piWebBrowserFixedUrl.Group = this.pgSystemInformation;
			this.piWebBrowserFixedUrl.Id = new System.Guid("9dbd8bc0-68c8-4e96-a052-e4cf6b629625");
			this.piWebBrowserFixedUrl.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piWebBrowserFixedUrl.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucWebBrowser";
			this.piWebBrowserFixedUrl.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.View;
			this.piWebBrowserFixedUrl.Tag = "true";
			this.piWebBrowserFixedUrl.Visible = false;
			// 
			// piHelpViewer
			// 
			this.piHelpViewer.Caption = "Quick Start";
			this.piHelpViewer.Description = "View application introduction topics.";
			this.piHelpViewer.Group = this.pgSystemInformation;
			this.piHelpViewer.Id = new System.Guid("7c767503-058d-4099-b1a4-e689afab5ea2");
			this.piHelpViewer.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piHelpViewer.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucWebBrowser";
			this.piHelpViewer.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.View;
			this.piHelpViewer.Tag = "true";
			this.piHelpViewer.Visible = false;
			// 
			// piStartPage
			// 
			this.piStartPage.Caption = "Start Page";
			this.piStartPage.Description = "Start Page";
			this.piStartPage.Group = this.pgSystemInformation;
			this.piStartPage.Id = new System.Guid("3cff532b-959d-4e5b-80c9-2da701d4e48f");
			this.piStartPage.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piStartPage.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucStartPage";
			this.piStartPage.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.View;
			this.piStartPage.Visible = false;
			// 
			// piAppSettings
			// 
			this.piAppSettings.Caption = "App Settings";
			this.piAppSettings.Description = "Application Settings & Favorites";
			this.piAppSettings.Group = this.pgSystemInformation;
			this.piAppSettings.Id = new System.Guid("6f740553-02bc-4099-83bd-ab4d331e2452");
			this.piAppSettings.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piAppSettings.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucAppSettings";
			this.piAppSettings.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.Visualizer;
			this.piAppSettings.Visible = false;
			// 
			// piSystemIntegrity
			// 
			this.piSystemIntegrity.Caption = "Execute System Tests";
			this.piSystemIntegrity.Description = "Execute system integrity tests.";
			this.piSystemIntegrity.Group = this.pgSystemInformation;
			this.piSystemIntegrity.Id = new System.Guid("25c71d49-03b2-48f2-876f-039c3c224974");
			this.piSystemIntegrity.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piSystemIntegrity.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucSystemTests";
			this.piSystemIntegrity.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.Visualizer;
			this.piSystemIntegrity.Visible = false;
			// 
			// piMetricTestResults
			// 
			this.piMetricTestResults.Caption = "Test Result Viewer";
			this.piMetricTestResults.Description = "Test Result Viewer";
			this.piMetricTestResults.Group = this.pgSystemInformation;
			this.piMetricTestResults.Id = new System.Guid("7eb6e223-1bb0-458d-b975-bed571190d3c");
			this.piMetricTestResults.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piMetricTestResults.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucTestResults";
			this.piMetricTestResults.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.Visualizer;
			this.piMetricTestResults.Visible = false;
			// 
			// piMetricResultAggregationComparisonViewer
			// 
			this.piMetricResultAggregationComparisonViewer.Caption = "Result Comparison";
			this.piMetricResultAggregationComparisonViewer.Description = "Metric Test Result Comparison Viewer";
			this.piMetricResultAggregationComparisonViewer.Group = this.pgSystemInformation;
			this.piMetricResultAggregationComparisonViewer.Id = new System.Guid("3825352c-d852-4914-b5cb-5421b605809a");
			this.piMetricResultAggregationComparisonViewer.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piMetricResultAggregationComparisonViewer.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucTestResultComparisonViewer";
			this.piMetricResultAggregationComparisonViewer.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.Visualizer;
			this.piMetricResultAggregationComparisonViewer.Visible = false;
			// 
			// piDeploymentLog
			// 
			this.piDeploymentLog.Caption = "Deployment Log";
			this.piDeploymentLog.Description = "Deal Insight Deployment History";
			this.piDeploymentLog.Group = this.pgSystemInformation;
			this.piDeploymentLog.Id = new System.Guid("227c85ff-9625-455e-bbdb-8fafdc458d4b");
			this.piDeploymentLog.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piDeploymentLog.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucDeploymentLog";
			this.piDeploymentLog.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.Visualizer;
			this.piDeploymentLog.Visible = false;
			// 
			// piDeploymentLogEdit
			// 
			this.piDeploymentLogEdit.Caption = "Deployment Record";
			this.piDeploymentLogEdit.Category = QualaLin.Visual.Core.PluginItemCategory.ModalForm;
			this.piDeploymentLogEdit.Description = "Detailed deployment information";
			this.piDeploymentLogEdit.Group = this.pgSystemInformation;
			this.piDeploymentLogEdit.Id = new System.Guid("137c85ff-9625-455e-bbdb-8fafdc458d4b");
			this.piDeploymentLogEdit.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piDeploymentLogEdit.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucDeploymentLogEdit";
			this.piDeploymentLogEdit.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.Visualizer;
			this.piDeploymentLogEdit.Visible = false;
			// 
			// piBootsrapperServices
			// 
			this.piBootsrapperServices.Caption = "Bootstrapper Services";
			this.piBootsrapperServices.Description = "Bootstrapper Services";
			this.piBootsrapperServices.Group = this.pgSystemInformation;
			this.piBootsrapperServices.Id = new System.Guid("d060ec9d-67a4-4325-837e-f4eb336c2e8a");
			this.piBootsrapperServices.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piBootsrapperServices.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucBootstrapperServices";
			this.piBootsrapperServices.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.Visualizer;
			this.piBootsrapperServices.Visible = false;
			// 
			// piTaskControlPanel
			// 
			this.piTaskControlPanel.Caption = "Task Control Panel";
			this.piTaskControlPanel.Description = "Task Control Panel";
			this.piTaskControlPanel.Group = pgSystemInformation;
			this.piTaskControlPanel.Id = new System.Guid("12f8924b-0760-47f8-8de5-f317be338bc8");
			this.piTaskControlPanel.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piTaskControlPanel.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucTaskControlPanel";
			this.piTaskControlPanel.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.Visualizer;
			this.piTaskControlPanel.Visible = false;
			// 
			// piTaskControlPanelShowConnections
			// 
			this.piTaskControlPanelShowConnections.Caption = "Available Connections";
			this.piTaskControlPanelShowConnections.Category = QualaLin.Visual.Core.PluginItemCategory.ModalFormResizable;
			this.piTaskControlPanelShowConnections.Description = "Select an available machine to connect to.";
			this.piTaskControlPanelShowConnections.Group = pgSystemInformation;
			this.piTaskControlPanelShowConnections.Id = new System.Guid("44f8924b-9991-47f8-8de5-f317be338bc8");
			this.piTaskControlPanelShowConnections.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piTaskControlPanelShowConnections.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucTaskControlPanelShowConnections";
			this.piTaskControlPanelShowConnections.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.Visualizer;
			this.piTaskControlPanelShowConnections.Visible = false;
			// 
			// piScheduledTaskEdit
			// 
			this.piScheduledTaskEdit.Caption = "Edit Scheduled Task";
			this.piScheduledTaskEdit.Category = QualaLin.Visual.Core.PluginItemCategory.ModalForm;
			this.piScheduledTaskEdit.Description = "Adjust scheduled task properties.";
			this.piScheduledTaskEdit.Id = new System.Guid("4722f7f9-f87c-4547-a04a-f9fd79340685");
			this.piScheduledTaskEdit.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piScheduledTaskEdit.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucScheduledTaskEdit";
			this.piScheduledTaskEdit.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.Visualizer;
			this.piScheduledTaskEdit.Visible = false;
			// 
			// piTaskControlPanelRunTaskOn
			// 
			this.piTaskControlPanelRunTaskOn.Caption = "Select Active Connection";
			this.piTaskControlPanelRunTaskOn.Category = QualaLin.Visual.Core.PluginItemCategory.ModalForm;
			this.piTaskControlPanelRunTaskOn.Description = "Select active connection to run task on.";
			this.piTaskControlPanelRunTaskOn.Group = this.pgSystemInformation;
			this.piTaskControlPanelRunTaskOn.Id = new System.Guid("d459b982-15e5-4916-a001-d34b93245c5b");
			this.piTaskControlPanelRunTaskOn.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
			this.piTaskControlPanelRunTaskOn.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucTaskControlPanelShowConnections";
			this.piTaskControlPanelRunTaskOn.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.Visualizer;
			this.piTaskControlPanelRunTaskOn.Visible = false;
            // 
            // piGlobalLocks
            // 
            this.piGlobalLocks.Caption = "Global Lock Viewer";
            this.piGlobalLocks.Description = "Displays all global locks";
            this.piGlobalLocks.Group = this.pgSystemInformation;
            this.piGlobalLocks.Id = new System.Guid("e3582d75-c5fd-4aaf-a823-e78ad083d14a");
            this.piGlobalLocks.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
            this.piGlobalLocks.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucGlobalLocks";
            this.piGlobalLocks.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.Visualizer;
            this.piGlobalLocks.Visible = false;
        }

		public static DatabaseSession MetricTestSession
		{
			// The first read calls CreateMetricTestSession and stores the result, and later reads
			// return that instance. After Unloading clears the field, the next read creates a new
			// session.
			get { return _metricTestSession ?? (_metricTestSession = QualaLin.NonVisual.Data.Utils.MetricTestSupport.CreateMetricTestSession()); }
		}

		public static DatabaseSession DatabaseSession
		{
			get { return _databaseSession; }
		}


		public static DatabaseSession AppSupportSession
		{
			get { return _appSupportSession; }
		}

		#region Plugin Events
		private void pluginAdapter_Registering(object sender, System.EventArgs e)
		{
			// The main session uses this plug-in's own provider type and connection string.
			// Screens read it through the static DatabaseSession property, so it has to exist
			// before any screen opens.
			_databaseSession = new DatabaseSession(Plugin.ProviderType, Plugin.ConnectionString);

			// Unlike the main session, this one is built from a connection string alone, read from
			// the AppSupport.SqlServerCe.ConnectionString app setting.
			_appSupportSession = new DatabaseSession(QualaLin.NonVisual.Support.AppController.AppSettings["AppSupport.SqlServerCe.ConnectionString"]);
		}

		/// <summary>
		/// Sets nothing on the event args, so this handler never cancels an unload.
		/// </summary>
		private void pluginAdapter_CanUnloadQuery(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		/// <summary>
		/// Each session is disposed and then set to null, so the static properties return null
		/// after unloading. The null checks keep a session that was never opened from being
		/// disposed.
		/// </summary>
		private void pluginAdapter_Unloading(object sender, System.EventArgs e)
		{
			if (_metricTestSession != null)
			{
				_metricTestSession.Dispose();
				_metricTestSession = null;
			}
			if (_databaseSession != null)
			{
				_databaseSession.Dispose();
				_databaseSession = null;
			}
			if (_appSupportSession != null)
			{
				_appSupportSession.Dispose();
				_appSupportSession = null;
			}
		}
		#endregion

		/// <summary>
		/// The host sees this component through the adapter, which carries the item list, the group
		/// and the event wiring.
		/// </summary>
		public IPlugin Plugin
		{
			get { return pluginAdapter; }
		}
	}
}
