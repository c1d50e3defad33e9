using System.Windows.Forms;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Asks the host application for the control that hosts a plugin item; returns that control.
	/// </summary>
	public delegate Control AcquireHostControlEventHandler(object aSender, PluginItemEventHandlerArgs aEventArgs);
}
