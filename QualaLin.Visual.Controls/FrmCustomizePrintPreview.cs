using System;
using System.Drawing;
using System.Windows.Forms;

namespace QualaLin.Visual.Controls {
	/// <summary>
	/// Dialog that hosts the print settings editor of a printable component above an OK/Cancel
	/// footer.
	/// </summary>
	public class FrmCustomizePrintPreview : QualaLinForm {

		#region Construction

		private FrmCustomizePrintPreview(Control aPropertyEditorControl) {
			QualaLinFooter footer = new QualaLinFooter();
			footer.IsInfoButtonVisible = false;
			QualaLinButton btnOk = new QualaLinButton();
			btnOk.Kind = QualaLinButtonStyle.Ok;
			btnOk.DialogResult = DialogResult.OK;
			QualaLinButton btnCancel = new QualaLinButton();
			btnCancel.Kind = QualaLinButtonStyle.Cancel;
			btnCancel.DialogResult = DialogResult.Cancel;

			aPropertyEditorControl.Dock = DockStyle.Fill;
			ClientSize = new Size(Math.Max(aPropertyEditorControl.Width, 300), aPropertyEditorControl.Height + QualaLinFooter.FOOTER_PANEL_HEIGHT_PIXELS);
			// The buttons sit at the footer's right edge, Cancel outermost, and keep their place
			// when the form is resized.
			btnCancel.Location = new Point(ClientSize.Width - btnCancel.Width - 12, 7);
			btnOk.Location = new Point(btnCancel.Left - btnOk.Width - 6, 7);
			footer.Controls.Add(btnOk);
			footer.Controls.Add(btnCancel);
			Controls.Add(aPropertyEditorControl);
			Controls.Add(footer);

			AcceptButton = btnOk;
			CancelButton = btnCancel;
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Customize";
		}

		#endregion

		#region Public Members

		/// <summary>
		/// Shows the editor modally over the owner; true when the user confirmed with OK, so the
		/// caller can apply the edited settings. The editor is disposed with the dialog.
		/// </summary>
		public static bool ShowDialog(Form aOwnerForm, Control aPropertyEditorControl) {
			using (FrmCustomizePrintPreview form = new FrmCustomizePrintPreview(aPropertyEditorControl))
				return form.ShowDialog(aOwnerForm) == DialogResult.OK;
		}

		#endregion
	}
}
