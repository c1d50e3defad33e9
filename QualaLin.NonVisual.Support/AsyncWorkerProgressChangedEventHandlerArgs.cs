using System;

namespace QualaLin.NonVisual.Support
{
	///<summary>Event arguments declaration for the ProgressChanged event for the Async class.</summary>
	public class AsyncWorkerProgressChangedEventHandlerArgs : EventArgs
	{
		/// <summary>
		/// Only one of _percentComplete and _progressStatus is set by a constructor, and
		/// _isNumericProgress records which one. Read IsNumericProgress first; the other value
		/// stays 0 or null.
		/// </summary>
		private double _percentComplete;			// total percent completed
		private string _progressStatus;				// simple status text to be displayed.
		private bool _isNumericProgress;			// flag that determines if percent complete or progress status should be used.
		
		///<summary>Constructor</summary>
		///<param name="aPercentComplete">Percent complete.
		///</param>
		public AsyncWorkerProgressChangedEventHandlerArgs(double aPercentComplete)
		{	
			_percentComplete = aPercentComplete;
			_isNumericProgress = true;
		}
		
		///<summary>Constructor</summary>
		///<param name="aProgressStatus">Textual status.
		///</param>
		public AsyncWorkerProgressChangedEventHandlerArgs(string aProgressStatus)
		{
			_progressStatus = aProgressStatus;
			_isNumericProgress = false;
		}
		
		public bool IsNumericProgress
		{
			get { return _isNumericProgress; }
		}

		public double PercentComplete
		{
			get { return _percentComplete; }
		}

		public string ProgressStatus
		{
			get { return _progressStatus; }
		}
	}
}
