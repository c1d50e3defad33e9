namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Button the user pressed to close a message box. The values match
	/// System.Windows.Forms.DialogResult.
	/// </summary>
	public enum QualaLinDialogResult
	{
		/// <summary>No button was pressed.</summary>
		None = 0,
		/// <summary>OK.</summary>
		OK = 1,
		/// <summary>Cancel.</summary>
		Cancel = 2,
		/// <summary>Yes.</summary>
		Yes = 6,
		/// <summary>No.</summary>
		No = 7
	}
}
