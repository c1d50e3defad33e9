using System;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data for a progress bar update: either a percentage or a status text.
	/// </summary>
	public class UpdateProgressBarEventHandlerArgs : EventArgs
	{
		#region Private fields

		private bool _isNumericProgress;
		private double _percentComplete;
		private string _progressStatus;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor for a percentage update.
		/// </summary>
		/// <param name="aPercentComplete">Percent complete.</param>
		public UpdateProgressBarEventHandlerArgs(double aPercentComplete)
		{
			_isNumericProgress = true;
			_percentComplete = aPercentComplete;
		}

		/// <summary>
		/// Constructor for a status text update.
		/// </summary>
		/// <param name="aProgressStatus">Status text.</param>
		public UpdateProgressBarEventHandlerArgs(string aProgressStatus)
		{
			_progressStatus = aProgressStatus;
		}

		#endregion

		#region Properties

		/// <summary>
		/// True for a percentage update, false for a status text update.
		/// </summary>
		public bool IsNumericProgress
		{
			get { return _isNumericProgress; }
		}

		/// <summary>
		/// Percent complete.
		/// </summary>
		public double PercentComplete
		{
			get { return _percentComplete; }
		}

		/// <summary>
		/// Status text.
		/// </summary>
		public string ProgressStatus
		{
			get { return _progressStatus; }
		}

		#endregion
	}
}
