namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// A start-up service found by BootstrapService in the application assemblies.
	/// </summary>
	public interface IBootstrapper
	{
		/// <summary>Runs the service.</summary>
		void Execute();

		/// <summary>Name of the service.</summary>
		string Name { get; }

		/// <summary>What the service does.</summary>
		string Description { get; }
	}
}
