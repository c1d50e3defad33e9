namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Handles a state change of an async worker.
	/// </summary>
	public delegate void AsyncWorkerStateChangedDelegate(AsyncWorkerBase aAsyncWorker, AsyncWorkerStateChangedEventHandlerArgs aEventArgs);
}
