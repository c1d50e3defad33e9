using System;

namespace QualaLin.NonVisual.Support
{

	/// <summary>
	/// Platform-neutral message box; derived classes render Show, and the helpers fix caption, icon
	/// and buttons.
	/// </summary>
	public abstract class MessageBoxBase
	{
		public abstract QualaLinDialogResult Show(string aMessageText, string aMessageCaption, QualaLinMessageBoxButtons aMessageBoxButtons, QualaLinMessageBoxIcon aMessageBoxIcon, QualaLinMessageBoxDefaultButton aMessageBoxDefaultButton);

		/// <summary>
		/// Helper method to quickly show a message box instance with Information icon and title.
		/// </summary>
		/// <param name="aMessage">Specifies the text to display in the message box.</param>
		public void ShowInformation(string aMessage)
		{
			Show(aMessage, "Information", QualaLinMessageBoxButtons.OK, QualaLinMessageBoxIcon.Information, QualaLinMessageBoxDefaultButton.Button1);
		}
		/// <summary>
		/// Helper method to quickly show a message box instance with Error icon and title.
		/// </summary>
		/// <param name="aMessage">Specifies the text to display in the message box.</param>
		public void ShowError(string aMessage)
		{
			Show(aMessage, "Error", QualaLinMessageBoxButtons.OK, QualaLinMessageBoxIcon.Error, QualaLinMessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// Logs first so the exception is recorded even if showing the box fails. Only the message
		/// is shown, as a warning, not an error.
		/// </summary>
		public void ShowAndLogException(Exception aException)
		{
			AppController.Log.WriteException(aException);
			ShowWarning(aException.Message);
		}
		/// <summary>
		/// Writes Exception, including call stack, then shows the message box with exception message.
		/// </summary>
		public void ShowAndLogExceptionWithCallstack(Exception aException)
		{
			AppController.Log.WriteException(aException);
			// ToString includes the type, message and stack trace, so the box can be long.
			ShowWarning(aException.ToString());
		}
		/// <summary>
		/// Helper method to quickly show a message box instance with Warning icon and title.
		/// </summary>
		/// <param name="aMessage">Specifies the text to display in the message box.</param>
		public void ShowWarning(string aMessage)
		{
			Show(aMessage, "Warning", QualaLinMessageBoxButtons.OK, QualaLinMessageBoxIcon.Exclamation, QualaLinMessageBoxDefaultButton.Button1);
		}
		/// <summary>
		/// Helper method to quickly show a message box instance with Information, Warning or Error icon and Log, Warning or Error title depending on LogEntryType.
		/// </summary>
		/// <param name="aLogEntryType">Log Entry type to display correct Icon and Message title for.</param>
		/// <param name="aMessage">Specifies the text to display in the message box.</param>
		public void Show(LogEntryType aLogEntryType, string aMessage)
		{
			// Only Info, Warning and Error are mapped; any other LogEntryType throws.
			switch (aLogEntryType)
			{
				case LogEntryType.Info:
					ShowInformation(aMessage);
					break;
				case LogEntryType.Warning:
					ShowWarning(aMessage);
					break;
				case LogEntryType.Error:
					ShowError(aMessage);
					break;
				default:
					throw new ApplicationException("Not supported LogEntryType");
			}
		}
		/// <summary>
		/// Shows a standard message box with a question mark.
		/// </summary>
		/// <param name="aMessage">Specifies the text to display in the message box.</param>
		public QualaLinDialogResult ShowQuestion(string aMessage)
		{
			// Button1 is the default, so pressing Enter answers Yes.
			return Show(aMessage, "Confirmation", QualaLinMessageBoxButtons.YesNo, QualaLinMessageBoxIcon.Question, QualaLinMessageBoxDefaultButton.Button1);
		}
		/// <summary>
		/// Shows a standard message box with a question mark and yes, no and cancel buttons.
		/// </summary>
		/// <param name="aMessage">Specifies the text to display in the message box.</param>
		public QualaLinDialogResult ShowQuestionCancellable(string aMessage)
		{
			return Show(aMessage, "Confirmation", QualaLinMessageBoxButtons.YesNoCancel, QualaLinMessageBoxIcon.Question, QualaLinMessageBoxDefaultButton.Button1);
		}
	}

}
