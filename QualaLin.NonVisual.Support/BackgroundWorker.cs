/*
 * Exposes the base worker's delegate fields as designer events and its worker type as a property,
 * so a form can wire handlers at design time. The base class copies these delegates into a newly
 * built internal worker each time a run starts, so handlers added during a run reach only later
 * runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// BackgroundWorker component.
	/// </summary>
	[ToolboxBitmap(typeof(BackgroundWorker), "AsyncWorker.BackgroundWorker.bmp")]
	public class BackgroundWorker : BackgroundWorkerBase
	{
		public BackgroundWorker(System.ComponentModel.IContainer container) : base(container)
		{
		}

		public BackgroundWorker()
		{
		}

		#region AppSync Events

		[Description("Fired when the worker State has changed.")]
		[Category("QualaLin")]
		public event AsyncWorkerStateChangedDelegate StateChanged
		{
			add { _stateChanged += value; }
			remove { _stateChanged -= value; }
		}

		[Description("Fired when the worker progress has changed.")]
		[Category("QualaLin")]
		public event AsyncWorkerProgressChangedDelegate ProgressChanged
		{
			add { _progressChanged += value; }
			remove { _progressChanged -= value; }
		}

		[Description("Workerk main processing routine.")]
		[Category("QualaLin")]
		public event AsyncWorkerPerformWorkDelegate PerformWork
		{
			// add/remove perform work delegate
			add { _performWork += value; }
			remove { _performWork -= value; }
		}
		#endregion


		#region AppSync Properties

		[Category("QualaLin"), Description("Controls how the worker will be run. Thread is the only type which permits termination."), DefaultValue(AsyncWorkerTypeEnum.Delegate)]
		public AsyncWorkerTypeEnum AsyncType
		{
			get { return _asyncWorkerType; }
			set
			{
				// Throws ApplicationException while the current internal worker is alive; the type
				// is only read when a run starts.
				this.EnsureTaskNotAlive();
				_asyncWorkerType = value;
			}
		}
		#endregion
	}
}
