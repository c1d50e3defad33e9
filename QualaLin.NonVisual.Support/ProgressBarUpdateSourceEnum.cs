namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Where a progress bar gets its progress from.
	/// </summary>
	public enum ProgressBarUpdateSourceEnum
	{
		/// <summary>The progress bar is not updated.</summary>
		None,
		/// <summary>The task reports its own progress.</summary>
		SuppliedByTask,
		/// <summary>The bar advances on its own over the expected completion time.</summary>
		SuppliedByExpectedCompletionTime
	}
}
