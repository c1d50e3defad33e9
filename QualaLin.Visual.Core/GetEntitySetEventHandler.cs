namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Asks for the entity set to work on.
	/// </summary>
	public delegate void GetEntitySetEventHandler(object aSender, GetEntitySetEventHandlerArgs aEventArgs);
}
