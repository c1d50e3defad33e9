namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// An error prone calss that should be used in non-visual code, because the 
	/// internal message box implementation expects a user
	/// to respond on the message box. This class provides a default implementation
	/// of the MessageBoxBase class that would throw an exception when called
	/// </summary>
	public class MessageBoxThrowExceptionOnShow : MessageBoxBase
	{
		/// <summary>
		/// Displays a message box with specified text, caption, buttons, icon, and default button.
		/// </summary>
		/// <param name="aMessaegText">The text to display in the message box.</param>
		/// <param name="aMessageCaption">The text to display in the title bar of the form.</param>
		/// <param name="aMessageBoxButtons">The QualaLinMessageBoxButtons value that specifies which buttons to display in the message box.</param>
		/// <param name="aMessageBoxIcon">The QualaLinMessageBoxIcon value that specifies which icon to display in the message box.</param>
		/// <param name="aMessageBoxDefaultButton">The QualaLinMessageBoxDefaultButton value that specifies the default button for the message box.</param>
		/// <returns></returns>
		public override QualaLinDialogResult Show(string aMessaegText, string aMessageCaption, QualaLinMessageBoxButtons aMessageBoxButtons, QualaLinMessageBoxIcon aMessageBoxIcon, QualaLinMessageBoxDefaultButton aMessageBoxDefaultButton)
		{
			// This always throws, whatever the arguments. Any non-visual code path that reaches a
			// message box fails at once instead of waiting for a user who is not there.
			throw new System.ApplicationException("Calling AppController.MessageBox.Show() from a non-visual component.");
		}
	}
}
