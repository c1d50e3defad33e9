namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// State machine of an AsyncWorkerBase: NotStarted, Running, then one of the final states
	/// Complete, Failed, Cancelled (after Cancelling) or Terminated (after Terminating).
	/// </summary>
	public enum AsyncWorkerStateEnum
	{
		/// <summary>The worker has not run yet.</summary>
		NotStarted = 0,
		/// <summary>The work is running.</summary>
		Running,
		/// <summary>Cancellation was requested; the work has not stopped yet.</summary>
		Cancelling,
		/// <summary>The work stopped after a cancellation request.</summary>
		Cancelled,
		/// <summary>The worker thread is being aborted.</summary>
		Terminating,
		/// <summary>The worker thread was aborted.</summary>
		Terminated,
		/// <summary>The work threw an exception (see AsyncWorkerBase.Exception).</summary>
		Failed,
		/// <summary>The work finished.</summary>
		Complete
	}
}
