namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// How a BackgroundWorkerBase runs its work.
	/// </summary>
	public enum AsyncWorkerTypeEnum
	{
		/// <summary>Through an asynchronous delegate call (AsyncDelegateGenericWorker).</summary>
		Delegate = 0,
		/// <summary>On a thread of its own (AsyncThreadGenericWorker); the only type that can be terminated.</summary>
		Thread,
		/// <summary>Through the worker passed to InitializeInternalWorker.</summary>
		UserSupplied
	}
}
