namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Buttons a message box shows. The values match System.Windows.Forms.MessageBoxButtons.
	/// </summary>
	public enum QualaLinMessageBoxButtons
	{
		/// <summary>OK.</summary>
		OK = 0,
		/// <summary>Yes, No and Cancel.</summary>
		YesNoCancel = 3,
		/// <summary>Yes and No.</summary>
		YesNo = 4
	}
}
