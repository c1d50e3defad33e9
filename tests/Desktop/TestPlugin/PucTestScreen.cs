using System.Windows.Forms;
using QualaLin.Visual.Core;

namespace QualaLin.Tests.Desktop.TestPlugin
{
	/// <summary>
	/// The screen of the test plugin: a user control that keeps what the host hands it.
	/// </summary>
	public class PucTestScreen : UserControl, IPluggable
	{
		private IAppHost _appHost;
		private PluginItem _pluginItem;
		private object _parameters;

		public IAppHost AppHost { get { return _appHost; } }
		public PluginItem PluginItem { get { return _pluginItem; } }
		public object Parameters { get { return _parameters; } }
		public IButtonControl AcceptButton { get { return null; } }
		public IButtonControl CancelButton { get { return null; } }

		public void Register(IAppHost aAppHost, PluginItem aPluginItem, object aParameters)
		{
			_appHost = aAppHost;
			_pluginItem = aPluginItem;
			_parameters = aParameters;
		}

		public void Refresh(object aParameters)
		{
			_parameters = aParameters;
		}

		public void OnLoad(ref bool aIsLoadCancelled) { }
		public void OnRefreshHostControl() { }
		public void OnSelectPluginItem(bool aIsSelected) { }
		public object OnReceiveMessage(PluginItem aSourcePluginItem, object aMessage) { return null; }
		public bool CanUnload() { return true; }
		public void OnUnload() { }

		public void Invoke()
		{
			Visible = true;
		}
	}
}
