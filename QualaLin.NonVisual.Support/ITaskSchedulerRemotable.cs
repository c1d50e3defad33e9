namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Task scheduler as seen by its clients, locally or through a remoting proxy.
	/// </summary>
	public interface ITaskSchedulerRemotable : IRemoteServiceBase
	{
		/// <summary>Number of jobs the scheduler holds.</summary>
		int ScheduledJobCount { get; }

		/// <summary>Starts the named job now, outside its schedule.</summary>
		void ExecuteJobNow(string aJobName);
	}
}
