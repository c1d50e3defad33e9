using QualaLin.NonVisual.Support;
using System.ComponentModel;
using QualaLin.Visual.Controls.Properties;
using QualaLin.Visual.Core;
using DevExpress.XtraEditors;

namespace QualaLin.Visual.Controls {
	/// <summary>
	/// Implementation of the messagebox using the devexpress skin engine.
	/// </summary>
	public class DevExpressMessageBoxThreadSafe : MessageBoxBase {

		#region Member Definitions

		/// <summary>
		/// Optional; when null, Show always runs on the calling thread with no marshalling.
		/// </summary>
		private ISynchronizeInvoke _synchronizationControl;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aSynchronizationControl">ISynchronizeInvoke that can be used for thread synchronization</param>
		public DevExpressMessageBoxThreadSafe(ISynchronizeInvoke aSynchronizationControl) {
			_synchronizationControl = aSynchronizationControl;
		}

		#endregion

		#region NonVisual.Support.MessageBoxBase Members

		/// <summary>
		/// Shows a message in a devexpress xtramessagebox
		/// </summary>
		/// <param name="aMessageText">text of the message to show</param>
		/// <param name="aMessageCaption">message caption</param>
		/// <param name="aMessageBoxButtons">MessageBoxButtons enum</param>
		/// <param name="aMessageBoxIcon">MessageBoxIcon enum</param>
		/// <param name="aMessageBoxDefaultButton">MessageBoxDefaultButton enum</param>
		public override QualaLinDialogResult Show(string aMessageText, string aMessageCaption, QualaLinMessageBoxButtons aMessageBoxButtons, QualaLinMessageBoxIcon aMessageBoxIcon, QualaLinMessageBoxDefaultButton aMessageBoxDefaultButton) {
			QualaLinDialogResult messageBoxResult;
			// If the synchronization control is set and required a thread
			// synchronysation must be initiated
			if (_synchronizationControl != null && _synchronizationControl.InvokeRequired) {
				// Re-enters Show on the thread owning the synchronization control, which then
				// takes the else branch; the caller blocks until the box is closed and receives
				// its result.
				messageBoxResult = (QualaLinDialogResult)_synchronizationControl.Invoke(new MessageBoxShowDelegate(Show), new object[] { aMessageText, aMessageCaption, aMessageBoxButtons, aMessageBoxIcon, aMessageBoxDefaultButton });
			} else {
				// The main form is activated first so the message box gets a proper owner in the
				// foreground rather than appearing behind other windows.
				QualaLin.Visual.Core.Support.ActivateMainForm();
				messageBoxResult = (QualaLinDialogResult)XtraMessageBox.Show(QualaLinSupport.LookAndFeelSkinned, null, aMessageText, aMessageCaption, (System.Windows.Forms.MessageBoxButtons)aMessageBoxButtons, (System.Windows.Forms.MessageBoxIcon)aMessageBoxIcon, (System.Windows.Forms.MessageBoxDefaultButton)aMessageBoxDefaultButton);
			}
			return messageBoxResult;
		}

		#endregion

		#region Delegates

		/// <summary>
		/// Signature must match Show exactly, because Invoke passes the argument array
		/// positionally.
		/// </summary>
		private delegate QualaLinDialogResult MessageBoxShowDelegate(string aMessageText, string aMessageCaption, QualaLinMessageBoxButtons aMessageBoxButtons, QualaLinMessageBoxIcon aMessageBoxIcon, QualaLinMessageBoxDefaultButton aMessageBoxDefaultButton);

		#endregion

	}

}
