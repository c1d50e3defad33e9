using System.Windows.Forms;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Keeps a Windows Forms UI responsive while its thread waits for background work.
	/// </summary>
	public class WindowsFormsIdleProcessor : IdleProcessorBase
	{
		/// <summary>
		/// Processes the window messages waiting in the queue.
		/// </summary>
		public override void OnIdle()
		{
			Application.DoEvents();
		}
	}
}
