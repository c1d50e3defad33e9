namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Asks the host list control to move to a row.
	/// </summary>
	public delegate void SetCurrentDataRowEventHandler(object aSender, SetCurrentDataRowEventHandlerArgs aEventArgs);
}
