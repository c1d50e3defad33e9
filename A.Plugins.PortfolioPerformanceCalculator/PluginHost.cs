/*
 * Registers the core plugin with its host. InitializeComponent builds a plugin adapter holding one
 * group and seven items, each naming the assembly and class to load for it, and wires the
 * adapter's Registering and Unloading events. Registering opens a static database session from the
 * adapter's provider type and connection string, and Unloading disposes it. Other code reads that
 * session through the static DatabaseSession property.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using QualaLin.NonVisual.Support;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.Visual.Core;


namespace A.Plugins.PortfolioPerformanceCalculator
{
    public class PluginHost : Component, IPluginInfo
    {

        #region Private Members

        private PluginAdapter
            pluginAdapter;

        private PluginGroup
            pgMain;

        /// <summary>
        /// The four items with Visible = false all use a modal-form category; only Accounts,
        /// Performance Matrix and Help have icons. Help loads its class from a different assembly.
        /// </summary>
        private PluginItem
            piAccounts,
            piAccountEdit,
            piAccountDataEdit,
            piAccountPerformanceMatrix,
            piAccountPerformance,
            piAccountSetupWizard,
            piHelpViewer;

        private System.ComponentModel.IContainer
            components;

        #endregion


        #region Construction

        /// <summary>
        /// Adding itself to the container means the container's disposal also disposes this
        /// component.
        /// </summary>
        public PluginHost(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }

        public PluginHost()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PluginHost));
            this.pluginAdapter = new QualaLin.Visual.Core.PluginAdapter(this.components);
            this.pgMain = new QualaLin.Visual.Core.PluginGroup();
            this.piAccounts = new QualaLin.Visual.Core.PluginItem();
            this.piAccountPerformanceMatrix = new QualaLin.Visual.Core.PluginItem();
            this.piAccountEdit = new QualaLin.Visual.Core.PluginItem();
            this.piAccountSetupWizard = new QualaLin.Visual.Core.PluginItem();
            this.piAccountDataEdit = new QualaLin.Visual.Core.PluginItem();
            this.piAccountPerformance = new QualaLin.Visual.Core.PluginItem();
            this.piHelpViewer = new QualaLin.Visual.Core.PluginItem();
            // 
            // pluginAdapter
            // 
            this.pluginAdapter.Description = "Portfolio Performance Calculator Core Functionality.";
            this.pluginAdapter.Id = new System.Guid("c157558d-42d8-4208-9d0a-71773a1891a7");
            this.pluginAdapter.PluginGroups.AddRange(new QualaLin.Visual.Core.PluginGroup[] {
            this.pgMain});
            this.pluginAdapter.PluginItems.AddRange(new QualaLin.Visual.Core.PluginItem[] {
            this.piAccounts,
            this.piAccountPerformanceMatrix,
            this.piAccountEdit,
            this.piAccountSetupWizard,
            this.piAccountDataEdit,
            this.piAccountPerformance,
            this.piHelpViewer});
            this.pluginAdapter.PluginName = "System Plugin";
            this.pluginAdapter.Unloading += new System.EventHandler(this.pluginAdapter_Unloading);
            this.pluginAdapter.Registering += new System.EventHandler(this.pluginAdapter_Registering);
            // 
            // pgMain
            // 
            this.pgMain.Caption = "Main";
            this.pgMain.Description = "Portfolio Performance Calculator Core Functionality";
            this.pgMain.Id = new System.Guid("8700c8e1-bbaa-4429-8625-ea7c080ad234");
            // 
            // piAccounts
            // 
            this.piAccounts.Caption = "Accounts";
            this.piAccounts.Description = "Accounts are used for asset aggregation and performance calculation. They can repr" +
                "esent a real brokerage account or a virtual one.";
            this.piAccounts.Group = this.pgMain;
            this.piAccounts.Icon32x32 = ((System.Drawing.Icon)(resources.GetObject("piAccounts.Icon32x32")));
            this.piAccounts.Id = new System.Guid("0e112eea-394d-4cff-88c5-c871fe766377");
            this.piAccounts.PluggableClassAssembly = "A.Plugins.PortfolioPerformanceCalculator.dll";
            this.piAccounts.PluggableClassType = "A.Plugins.PortfolioPerformanceCalculator.PucAccounts";
            // 
            // piAccountPerformanceMatrix
            // 
            this.piAccountPerformanceMatrix.Caption = "Performance Matrix";
            this.piAccountPerformanceMatrix.Description = "Account Performance Matrix.";
            this.piAccountPerformanceMatrix.Group = this.pgMain;
            this.piAccountPerformanceMatrix.Icon32x32 = ((System.Drawing.Icon)(resources.GetObject("piAccountPerformanceMatrix.Icon32x32")));
            this.piAccountPerformanceMatrix.Id = new System.Guid("df6722de-7161-4860-bd13-bb262d999f5e");
            this.piAccountPerformanceMatrix.PluggableClassAssembly = "A.Plugins.PortfolioPerformanceCalculator.dll";
            this.piAccountPerformanceMatrix.PluggableClassType = "A.Plugins.PortfolioPerformanceCalculator.PucAccountPerformanceMatrix";
            // 
            // piAccountEdit
            // 
            this.piAccountEdit.Caption = "Account Settings";
            this.piAccountEdit.Category = QualaLin.Visual.Core.PluginItemCategory.ModalForm;
            this.piAccountEdit.Description = "Account is used for asset aggregation and performance calculation. It can represe" +
                "nt a real brokerage account or a virtual one.";
            this.piAccountEdit.Group = this.pgMain;
            this.piAccountEdit.Id = new System.Guid("2f8896ad-ed7b-4aca-89e9-dc4f46da5d13");
            this.piAccountEdit.PluggableClassAssembly = "A.Plugins.PortfolioPerformanceCalculator.dll";
            this.piAccountEdit.PluggableClassType = "A.Plugins.PortfolioPerformanceCalculator.PucAccountEdit";
            this.piAccountEdit.Visible = false;
            // 
            // piAccountSetupWizard
            // 
            this.piAccountSetupWizard.Caption = "Setup New Account";
            this.piAccountSetupWizard.Category = QualaLin.Visual.Core.PluginItemCategory.ModalForm;
            this.piAccountSetupWizard.Description = "Account is used for asset aggregation and performance calculation. It can represe" +
                "nt a real brokerage account or a virtual one.";
            this.piAccountSetupWizard.Id = new System.Guid("1bac43a6-5f80-4d18-aeb5-ea002ec2b51e");
            this.piAccountSetupWizard.PluggableClassAssembly = "A.Plugins.PortfolioPerformanceCalculator.dll";
            this.piAccountSetupWizard.PluggableClassType = "A.Plugins.PortfolioPerformanceCalculator.PucAccountSetupWizard";
            this.piAccountSetupWizard.Visible = false;
            // 
            // piAccountDataEdit
            // 
            this.piAccountDataEdit.Caption = "Account Data Entry";
            this.piAccountDataEdit.Category = QualaLin.Visual.Core.PluginItemCategory.ModalFormResizable;
            this.piAccountDataEdit.Description = "Specify account market values and transactions.";
            this.piAccountDataEdit.Id = new System.Guid("69180d46-4983-4777-a3fb-7647b02c890f");
            this.piAccountDataEdit.PluggableClassAssembly = "A.Plugins.PortfolioPerformanceCalculator.dll";
            this.piAccountDataEdit.PluggableClassType = "A.Plugins.PortfolioPerformanceCalculator.PucAccountDataEdit";
            this.piAccountDataEdit.Visible = false;
            // 
            // piAccountPerformance
            // 
            this.piAccountPerformance.Caption = "Account Performance";
            this.piAccountPerformance.Category = QualaLin.Visual.Core.PluginItemCategory.ModalFormResizable;
            this.piAccountPerformance.Description = "Analyze performance metrics of an account or multiple accounts.";
            this.piAccountPerformance.Id = new System.Guid("f6e8ecd2-2942-44fc-b309-953a357c062a");
            this.piAccountPerformance.PluggableClassAssembly = "A.Plugins.PortfolioPerformanceCalculator.dll";
            this.piAccountPerformance.PluggableClassType = "A.Plugins.PortfolioPerformanceCalculator.PucAccountPerformance";
            this.piAccountPerformance.Visible = false;
            // 
            // piHelpViewer
            // 
            this.piHelpViewer.Caption = "Help";
            this.piHelpViewer.Description = "Introduction to Portfolio Performance Calculator.";
            this.piHelpViewer.Group = this.pgMain;
            this.piHelpViewer.Icon32x32 = ((System.Drawing.Icon)(resources.GetObject("piHelpViewer.Icon32x32")));
            this.piHelpViewer.Id = new System.Guid("7c767503-058d-4099-b1a4-e689afab5ea3");
            this.piHelpViewer.PluggableClassAssembly = "QualaLin.Visual.Plugins.SystemPlugin.dll";
            this.piHelpViewer.PluggableClassType = "QualaLin.Visual.Plugins.SystemPlugin.PucWebBrowser";
            this.piHelpViewer.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.None;
            this.piHelpViewer.Tag = "true";

        }

        #endregion


        #region Properties

        /// <summary>
        /// Null before registration and after unloading.
        /// </summary>
        public static DatabaseSession DatabaseSession
        {
            get {return _databaseSession;}
        }

        #endregion


        #region Event Handling

        /// <summary>
        /// Runs when the host registers the plugin; the session is built from the adapter's
        /// provider type and connection string, so those must already be set by then. Registering
        /// again replaces the session without disposing the earlier one.
        /// </summary>
        private void pluginAdapter_Registering(object sender, System.EventArgs e)
        {
            _databaseSession = new DatabaseSession(Plugin.ProviderType, Plugin.ConnectionString);
        }

        private void pluginAdapter_Unloading(object sender, System.EventArgs e)
        {
            // Guarded so an unload without a prior registration, or a second unload, does nothing;
            // nulling the field makes later DatabaseSession reads return null.
            if (_databaseSession != null) {
                _databaseSession.Dispose();
                _databaseSession = null;
            }
        }

        #endregion


        #region IPluginInfo Implementation
        
        /// <summary>
        /// Returns the adapter, so the Registering handler's Plugin.ProviderType and
        /// Plugin.ConnectionString read the adapter's own settings.
        /// </summary>
        public IPlugin Plugin
        {
            get
            {
                return pluginAdapter;
            }
        }		

        #endregion


        #region Member Attributes
        
        /// <summary>
        /// Static, so every PluginHost instance shares one session; the last registration wins.
        /// </summary>
        private static DatabaseSession
            _databaseSession;


        #endregion

    }
}
