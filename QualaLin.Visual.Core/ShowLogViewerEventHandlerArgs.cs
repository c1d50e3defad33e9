using System;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data for showing the log viewer.
	/// </summary>
	public class ShowLogViewerEventHandlerArgs : EventArgs
	{
		#region Private fields

		private string _caption;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aCaption">Caption to show, or empty to keep the current one.</param>
		public ShowLogViewerEventHandlerArgs(string aCaption)
		{
			_caption = aCaption;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Caption to show, or empty to keep the current one.
		/// </summary>
		public string Caption
		{
			get { return _caption; }
		}

		#endregion
	}
}
