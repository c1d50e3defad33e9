namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Button of a message box that has the focus first. Button1 matches
	/// System.Windows.Forms.MessageBoxDefaultButton.Button1; None asks for no particular default
	/// button.
	/// </summary>
	public enum QualaLinMessageBoxDefaultButton
	{
		/// <summary>The first button.</summary>
		Button1 = 0,
		/// <summary>No particular default button.</summary>
		None = -1
	}
}
