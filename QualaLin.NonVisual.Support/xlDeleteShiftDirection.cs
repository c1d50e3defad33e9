namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Direction Excel shifts cells in when a range is deleted (Excel's own constants).
	/// </summary>
	public enum xlDeleteShiftDirection
	{
		/// <summary>Shift cells to the left.</summary>
		xlShiftToLeft = -4159,
		/// <summary>Shift cells up.</summary>
		xlShiftUp = -4162
	}
}
