using System;
using System.ComponentModel;
using QualaLin.Visual.Core;

namespace QualaLin.Tests.Desktop.TestPlugin
{
	/// <summary>
	/// Hands the test plugin to the host, declared as 004's PluginHost declares its plugin: one
	/// group, a screen in it and a hidden modal item, both showing PucTestScreen.
	/// </summary>
	public class PluginHost : Component, IPluginInfo
	{
		#region Private Members

		private PluginAdapter pluginAdapter;
		private PluginGroup pgMain;
		private PluginItem piTestScreen;
		private PluginItem piTestDialog;
		private IContainer components;

		#endregion

		#region Construction

		public PluginHost()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pluginAdapter = new QualaLin.Visual.Core.PluginAdapter(this.components);
			this.pgMain = new QualaLin.Visual.Core.PluginGroup();
			this.piTestScreen = new QualaLin.Visual.Core.PluginItem();
			this.piTestDialog = new QualaLin.Visual.Core.PluginItem();
			// 
			// pluginAdapter
			// 
			this.pluginAdapter.Description = "Plugin the desktop tests load.";
			this.pluginAdapter.Id = new System.Guid("dca602da-f75a-4d9a-85ec-6edb96870021");
			this.pluginAdapter.PluginGroups.AddRange(new QualaLin.Visual.Core.PluginGroup[] {
				this.pgMain});
			this.pluginAdapter.PluginItems.AddRange(new QualaLin.Visual.Core.PluginItem[] {
				this.piTestScreen,
				this.piTestDialog});
			this.pluginAdapter.PluginName = "Test Plugin";
			// 
			// pgMain
			// 
			this.pgMain.Caption = "Main";
			this.pgMain.Id = new System.Guid("0dde80e1-4415-4108-9ce6-926b3cf0e1fe");
			// 
			// piTestScreen
			// 
			this.piTestScreen.Caption = "Test Screen";
			this.piTestScreen.Group = this.pgMain;
			this.piTestScreen.Id = new System.Guid("9e2921cf-b8c3-4afb-bdea-f75f3cc60552");
			this.piTestScreen.PluggableClassAssembly = "QualaLin.Tests.Desktop.TestPlugin.dll";
			this.piTestScreen.PluggableClassType = "QualaLin.Tests.Desktop.TestPlugin.PucTestScreen";
			this.piTestScreen.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.None;
			// 
			// piTestDialog
			// 
			this.piTestDialog.Caption = "Test Dialog";
			this.piTestDialog.Category = QualaLin.Visual.Core.PluginItemCategory.ModalForm;
			this.piTestDialog.Id = new System.Guid("04bc077d-cd8b-4584-af72-f172333c2fa2");
			this.piTestDialog.PluggableClassAssembly = "QualaLin.Tests.Desktop.TestPlugin.dll";
			this.piTestDialog.PluggableClassType = "QualaLin.Tests.Desktop.TestPlugin.PucTestScreen";
			this.piTestDialog.RequiredSecurityAttribute = QualaLin.NonVisual.Support.SecurityAttributeEnum.None;
			this.piTestDialog.Visible = false;
		}

		#endregion

		#region IPluginInfo Implementation

		public IPlugin Plugin
		{
			get { return pluginAdapter; }
		}

		#endregion
	}
}
