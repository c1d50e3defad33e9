namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Work routine of an async worker; runs on the worker's thread.
	/// </summary>
	/// <param name="aAsyncWorker">The worker running the routine; its InputParameters hold the run's arguments.</param>
	public delegate void AsyncWorkerPerformWorkDelegate(AsyncWorkerBase aAsyncWorker);
}
