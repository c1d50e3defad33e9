namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Body format of a MailMessageAdapter message.
	/// </summary>
	public enum MailFormat
	{
		/// <summary>Plain text.</summary>
		Text,
		/// <summary>HTML.</summary>
		Html
	}
}
