namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// When an OperationCompletionNotification writes its notification.
	/// </summary>
	public enum OperationCompletionAction
	{
		/// <summary>Only when the operation took longer than expected.</summary>
		NotifyWhenExpectedCompletionTimeExceeded
	}
}
