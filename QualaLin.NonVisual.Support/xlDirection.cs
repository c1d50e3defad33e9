namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Direction Excel shifts cells in when a range is inserted (Excel's own constants).
	/// </summary>
	public enum xlDirection
	{
		/// <summary>Shift cells down.</summary>
		xlDown = -4121,
		/// <summary>Shift cells to the right.</summary>
		xlToRight = -4161
	}
}
