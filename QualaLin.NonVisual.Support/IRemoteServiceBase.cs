namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// A service that can be reached through remoting and started or stopped.
	/// </summary>
	public interface IRemoteServiceBase
	{
		/// <summary>True whenever the service can be reached.</summary>
		bool IsAlive { get; }

		/// <summary>Whether the service is started.</summary>
		bool IsStarted { get; }

		/// <summary>Starts the service.</summary>
		void Start();

		/// <summary>Stops the service.</summary>
		void Stop();
	}
}
