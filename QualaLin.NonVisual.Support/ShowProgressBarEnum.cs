namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// How a progress bar is shown.
	/// </summary>
	public enum ShowProgressBarEnum
	{
		/// <summary>A running bar, until percentages arrive.</summary>
		MarqueeAnimation
	}
}
