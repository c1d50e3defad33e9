namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Asks the host list control for its selected rows.
	/// </summary>
	public delegate void GetSelectedDataRowsEventHandler(object aSender, GetSelectedDataRowsEventHandlerArgs aEventArgs);
}
