using System;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data carrying the bookmark of a host list control.
	/// </summary>
	public class HostControlBookMarkEventHandlerArgs : EventArgs
	{
		#region Private fields

		private object _bookMark;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public HostControlBookMarkEventHandlerArgs()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// The bookmark.
		/// </summary>
		public object BookMark
		{
			get { return _bookMark; }
			set { _bookMark = value; }
		}

		#endregion
	}
}
