using System;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data for showing a progress bar.
	/// </summary>
	public class ShowProgressBarEventHandlerArgs : EventArgs
	{
		#region Private fields

		private bool _isDisableAppHost;
		private string _caption;
		private ShowProgressBarEnum _showProgressBar;
		private bool _canCancel;
		private ParameterlessEventHandler _cancelCallBack;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aIsDisableAppHost">True when the host is disabled while the bar shows.</param>
		/// <param name="aCaption">Caption of the bar.</param>
		/// <param name="aShowProgressBar">How the bar is shown.</param>
		/// <param name="aCanCancel">True when the user may cancel.</param>
		/// <param name="aCancelCallBack">Called when the user cancels.</param>
		public ShowProgressBarEventHandlerArgs(bool aIsDisableAppHost, string aCaption, ShowProgressBarEnum aShowProgressBar, bool aCanCancel, ParameterlessEventHandler aCancelCallBack)
		{
			_isDisableAppHost = aIsDisableAppHost;
			_caption = aCaption;
			_showProgressBar = aShowProgressBar;
			_canCancel = aCanCancel;
			_cancelCallBack = aCancelCallBack;
		}

		#endregion

		#region Properties

		/// <summary>
		/// True when the host is disabled while the bar shows.
		/// </summary>
		public bool IsDisableAppHost
		{
			get { return _isDisableAppHost; }
		}

		/// <summary>
		/// Caption of the bar.
		/// </summary>
		public string Caption
		{
			get { return _caption; }
		}

		/// <summary>
		/// How the bar is shown.
		/// </summary>
		public ShowProgressBarEnum ShowProgressBar
		{
			get { return _showProgressBar; }
		}

		/// <summary>
		/// True when the user may cancel.
		/// </summary>
		public bool CanCancel
		{
			get { return _canCancel; }
		}

		/// <summary>
		/// Called when the user cancels.
		/// </summary>
		public ParameterlessEventHandler CancelCallBack
		{
			get { return _cancelCallBack; }
		}

		#endregion
	}
}
