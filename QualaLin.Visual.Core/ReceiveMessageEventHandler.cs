namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Handles a message sent by another plugin item; returns the reply.
	/// </summary>
	public delegate object ReceiveMessageEventHandler(object aSender, ReceiveMessageEventHandlerArgs aEventArgs);
}
