/*
 * Describes four print previews for the host: a generic and a report preview, each as a
 * full-screen non-modal form and as a modal form, all requiring SecuredAll. The host reaches them
 * through the adapter that Plugin returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using QualaLin.Visual.Core;

namespace QualaLin.Visual.Plugins.PrintPreview.DeveloperExpress
{
	[ToolboxItem(false)]
	public class PluginHost : System.ComponentModel.Component, IPluginInfo
	{
        private PluginAdapter pluginAdapter;
		private PluginItem piGenericPrintPreviewFullScreen;
        private PluginItem piGenericPrintPreviewModal;
        private PluginItem piReportPrintPreviewFullScreen;
		private PluginItem piReportPrintPreviewModal;
		private IContainer components;

		public PluginHost(IContainer container)
		{
			// Adding to the container lets the container dispose this component along with its
			// other members.
			container.Add(this);
			InitializeComponent();
		}

		public PluginHost() 
		{
			InitializeComponent();
		}

        public IPlugin Plugin
        {
			get
			{ 
				return pluginAdapter; 
			}
		}

		/// <summary>
		/// Registers a generic and a report preview, each in full-screen and modal form. The report
		/// full-screen Id must match the Guid used by XtraReportSupport.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PluginHost));
			this.pluginAdapter = new QualaLin.Visual.Core.PluginAdapter(components);
			this.piGenericPrintPreviewFullScreen = new QualaLin.Visual.Core.PluginItem();
			this.piGenericPrintPreviewModal = new QualaLin.Visual.Core.PluginItem();
			this.piReportPrintPreviewFullScreen = new QualaLin.Visual.Core.PluginItem();
			this.piReportPrintPreviewModal = new QualaLin.Visual.Core.PluginItem();
			// 
			// pluginAdapter
			// 
			this.pluginAdapter.Description = "DevExpress Print Preveiw plugin.";
            this.pluginAdapter.Id = new System.Guid("e5317dfa-6bbb-449d-a9f8-067679419565");
			this.pluginAdapter.PluginItems.AddRange(new QualaLin.Visual.Core.PluginItem[] {
																						   this.piGenericPrintPreviewFullScreen,
                                                                                           this.piGenericPrintPreviewModal,
																						   this.piReportPrintPreviewFullScreen,
																						   this.piReportPrintPreviewModal});
            this.pluginAdapter.PluginName = "DevExpress Print Preveiw";

            // 
            // piGenericPrintPreviewFullScreen
            // 
            this.piGenericPrintPreviewFullScreen.Caption = "Print Preview";
            this.piGenericPrintPreviewFullScreen.Category = PluginItemCategory.NonModalFormFullScreen;
            this.piGenericPrintPreviewFullScreen.Description = "DevExpress Components Print Preview.";		
            this.piGenericPrintPreviewFullScreen.Icon16x16 = ((System.Drawing.Icon)(resources.GetObject("piPrintPreviewFullScreen.Icon16x16")));
            this.piGenericPrintPreviewFullScreen.Id = new System.Guid("a30050b6-176b-4e65-9d91-511570f104f3");
			this.piGenericPrintPreviewFullScreen.PluggableClassAssembly = "QualaLin.Visual.Plugins.PrintPreview.DeveloperExpress.dll";
            this.piGenericPrintPreviewFullScreen.PluggableClassType = "QualaLin.Visual.Plugins.PrintPreview.DeveloperExpress.PucGenericPrintPreview";
            this.piGenericPrintPreviewFullScreen.RequiredSecurityAttribute = NonVisual.Support.SecurityAttributeEnum.SecuredAll;
            // 
            // piGenericPrintPreviewModal
            // 
            this.piGenericPrintPreviewModal.Caption = "Print Preview";
            this.piGenericPrintPreviewModal.Category = QualaLin.Visual.Core.PluginItemCategory.ModalForm;
            this.piGenericPrintPreviewModal.Description = "DevExpress Components Print Preview.";
            this.piGenericPrintPreviewModal.Icon16x16 = ((System.Drawing.Icon)(resources.GetObject("piPrintPreviewModal.Icon16x16")));
            this.piGenericPrintPreviewModal.Id = new System.Guid("a3810c45-01d6-4dfe-be5a-1a76fa472cf2");
            this.piGenericPrintPreviewModal.PluggableClassAssembly = "QualaLin.Visual.Plugins.PrintPreview.DeveloperExpress.dll";
            this.piGenericPrintPreviewModal.PluggableClassType = "QualaLin.Visual.Plugins.PrintPreview.DeveloperExpress.PucGenericPrintPreview";
            this.piGenericPrintPreviewModal.RequiredSecurityAttribute = NonVisual.Support.SecurityAttributeEnum.SecuredAll;
			// 
			// piReportPrintPreviewFullScreen
			// 
			this.piReportPrintPreviewFullScreen.Caption = "Print Preview";
			this.piReportPrintPreviewFullScreen.Category = QualaLin.Visual.Core.PluginItemCategory.NonModalFormFullScreen;
            this.piReportPrintPreviewFullScreen.Description = "DevExpress Report Print Preview.";
			this.piReportPrintPreviewFullScreen.Id = new System.Guid("11C41A34-FE2A-4072-B3EF-12FEC00260E0");
            this.piReportPrintPreviewFullScreen.PluggableClassAssembly = "QualaLin.Visual.Plugins.PrintPreview.DeveloperExpress.dll";
            this.piReportPrintPreviewFullScreen.PluggableClassType = "QualaLin.Visual.Plugins.PrintPreview.DeveloperExpress.PucReportPrintPreview";
			this.piReportPrintPreviewFullScreen.RequiredSecurityAttribute = NonVisual.Support.SecurityAttributeEnum.SecuredAll;
			// 
			// piReportPrintPreviewModal
			// 
			this.piReportPrintPreviewModal.Caption = "Print Preview";
			this.piReportPrintPreviewModal.Category = QualaLin.Visual.Core.PluginItemCategory.ModalForm;
            this.piReportPrintPreviewModal.Description = "DevExpress Report Print Preview.";
			this.piReportPrintPreviewModal.Id = new System.Guid("0DDFB4FA-410E-4f36-93C6-F09E25261059");
            this.piReportPrintPreviewModal.PluggableClassAssembly = "QualaLin.Visual.Plugins.PrintPreview.DeveloperExpress.dll";
            this.piReportPrintPreviewModal.PluggableClassType = "QualaLin.Visual.Plugins.PrintPreview.DeveloperExpress.PucReportPrintPreview";
            this.piReportPrintPreviewModal.RequiredSecurityAttribute = NonVisual.Support.SecurityAttributeEnum.SecuredAll;
        }
    }
}
