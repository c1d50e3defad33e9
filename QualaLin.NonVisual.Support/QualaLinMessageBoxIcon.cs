namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Icon a message box shows. The values match System.Windows.Forms.MessageBoxIcon.
	/// </summary>
	public enum QualaLinMessageBoxIcon
	{
		/// <summary>Error (stop sign).</summary>
		Error = 16,
		/// <summary>Question mark.</summary>
		Question = 32,
		/// <summary>Exclamation mark (warning).</summary>
		Exclamation = 48,
		/// <summary>Information.</summary>
		Information = 64
	}
}
