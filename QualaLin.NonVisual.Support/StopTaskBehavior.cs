namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// When a queued-items task stops taking work from its queue.
	/// </summary>
	public enum StopTaskBehavior
	{
		/// <summary>As soon as the queue is empty (a fixed set of requests).</summary>
		StopWhenQueueIsEmpty,
		/// <summary>Only after Stop has been called (requests keep being enqueued).</summary>
		StopWhenStopTaskIsCalled
	}
}
