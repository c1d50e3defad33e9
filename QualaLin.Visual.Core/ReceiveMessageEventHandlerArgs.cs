using System;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data for a message sent by another plugin item.
	/// </summary>
	public class ReceiveMessageEventHandlerArgs : EventArgs
	{
		#region Private fields

		private PluginItem _sourcePluginItem;
		private object _message;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aSourcePluginItem">Plugin item that sent the message, or null.</param>
		/// <param name="aMessage">The message.</param>
		public ReceiveMessageEventHandlerArgs(PluginItem aSourcePluginItem, object aMessage)
		{
			_sourcePluginItem = aSourcePluginItem;
			_message = aMessage;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Plugin item that sent the message, or null.
		/// </summary>
		public PluginItem SourcePluginItem
		{
			get { return _sourcePluginItem; }
		}

		/// <summary>
		/// The message.
		/// </summary>
		public object Message
		{
			get { return _message; }
		}

		#endregion
	}
}
