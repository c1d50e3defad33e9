/*
 * Abstract base declaring one OnIdle method that every subclass must implement.
 */
namespace QualaLin.NonVisual.Support
{
	public abstract class IdleProcessorBase
	{
		public abstract void OnIdle();
	}
}
