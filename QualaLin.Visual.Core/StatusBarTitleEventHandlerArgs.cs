using System;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data for a status bar caption update.
	/// </summary>
	public class StatusBarTitleEventHandlerArgs : EventArgs
	{
		#region Private fields

		private StatusBarTitle _index;
		private string _caption;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aIndex">Caption to update.</param>
		/// <param name="aCaption">New caption text.</param>
		public StatusBarTitleEventHandlerArgs(StatusBarTitle aIndex, string aCaption)
		{
			_index = aIndex;
			_caption = aCaption;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Caption to update.
		/// </summary>
		public StatusBarTitle Index
		{
			get { return _index; }
		}

		/// <summary>
		/// New caption text.
		/// </summary>
		public string Caption
		{
			get { return _caption; }
		}

		#endregion
	}
}
