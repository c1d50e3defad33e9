namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Remote service of a RemoteMachineConnection.
	/// </summary>
	public enum ConnectionServiceType
	{
		/// <summary>The task manager.</summary>
		TaskManager,
		/// <summary>The task scheduler.</summary>
		TaskScheduler
	}
}
