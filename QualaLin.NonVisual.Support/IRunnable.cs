namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Something that runs work in the background.
	/// </summary>
	public interface IRunnable
	{
		/// <summary>True while a run has started and not yet been waited for.</summary>
		bool IsRunning { get; }
	}
}
