namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Asks the host list control for its current row.
	/// </summary>
	public delegate void GetCurrentDataRowEventHandler(object aSender, GetCurrentDataRowEventHandlerArgs aEventArgs);
}
