namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Handles the end of a save.
	/// </summary>
	public delegate void PersistChangesFinishedEventHandler(object aSender, PersistChangesFinishedEventHandlerArgs aEventArgs);
}
