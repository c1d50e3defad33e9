namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Handles progress reported by an async worker.
	/// </summary>
	public delegate void AsyncWorkerProgressChangedDelegate(AsyncWorkerBase aAsyncWorker, AsyncWorkerProgressChangedEventHandlerArgs aEventArgs);
}
