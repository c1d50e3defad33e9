namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Asks the host list control to bind to an entity set.
	/// </summary>
	public delegate void BindWithEntitySetEventHandler(object aSender, BindWithEntitySetEventHandlerArgs aEventArgs);
}
