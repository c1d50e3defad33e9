/*
 * A user control that, as it loads, reads every plugin registered with the host application and
 * copies each one's id, name, description, help path, provider type and connection string into an
 * immutable PluginInfo record, gathered in a list local to the loading handler. Layout and the
 * handler wiring come from InitializeComponent, which the constructor runs.
 */
namespace QualaLin.Visual.Plugins.SystemPlugin
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Collections;
	using System.Windows.Forms;

	using QualaLin.Visual.Core;
	using QualaLin.Visual.Controls;
	using QualaLin.NonVisual.Support;

	public class PluginViewerNonModal : QualaLin.Visual.Controls.PluggableUserControlBase
	{
		private System.ComponentModel.Container components = null;

		public PluginViewerNonModal()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose call, not on the
			// finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PluginViewerNonModal
			// 
			this.Name = "PluginViewerNonModal";
			this.Size = new System.Drawing.Size(672, 508);
			this.Loading += new System.ComponentModel.CancelEventHandler(this.PluginViewerNonModal_Loading);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Runs on the Loading event; the cancel argument is never set, so loading always goes on.
		/// </summary>
		private void PluginViewerNonModal_Loading(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ArrayList plugins = new ArrayList();
			foreach(IPlugin plugin in base.AppHost.Plugins)
			{
				plugins.Add(new PluginInfo(plugin.Id, plugin.PluginName, plugin.Description, plugin.HelpRelativeUri, plugin.ProviderType, plugin.ConnectionString));
			}

		}

		/// <summary>
		/// Values are fixed at construction, and each property just returns its stored field.
		/// </summary>
		public class PluginInfo
		{
			Guid _pluginId;
			string _pluginName;
			string _pluginDescription;
			string _helpUri;
			ProviderType _providerType;
			string _connectionString;

			public PluginInfo(Guid aPluginId, string aPluginName, string aPluginDescription, string aHelpUri, ProviderType aProviderType, string aConnectionString)
			{
				_pluginId = aPluginId;
				_pluginName = aPluginName;
				_pluginDescription = aPluginDescription;
				_helpUri = aHelpUri;
				_providerType = aProviderType;
				_connectionString = aConnectionString;
			}

			public Guid PluginId
			{
				get { return _pluginId; }
			}

			public string PluginName
			{
				get { return _pluginName; }
			}

			public string HelpUri
			{
				get { return _helpUri; }
			}

			public ProviderType ProviderType
			{
				get { return _providerType; }
			}

			public string ConnectionString
			{
				get { return _connectionString; }
			}

			public string PluginDescription
			{
				get { return _pluginDescription; }
			}
		}
	}
}
