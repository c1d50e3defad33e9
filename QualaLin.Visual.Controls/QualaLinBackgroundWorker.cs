/*
 * A designer-configurable background task component that stores its settings in fields inherited
 * from its base class and raises a PerformWork event that the base class runs. The AsyncType
 * setter refuses changes while a task is alive. The timing and progress text setters go through
 * CheckIfPropertyCanBeChanged first. When cancellation is requested, Cancelling picks between
 * asking the worker to stop cooperatively and terminating it, based on the progress bar update
 * source and what the worker reports it can do.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Controls
{
    [ToolboxBitmap(typeof (QualaLinBackgroundWorker), "QualaLinBackgroundWorker.QualaLinBackgroundWorker.bmp")]
    public class QualaLinBackgroundWorker : QualaLinBackgroundWorkerBase
    {
        public QualaLinBackgroundWorker()
        {
        }

        public QualaLinBackgroundWorker(IContainer container)
            : base(container)
        {
        }

        [Description("Controls how the task will be run. Thread is the only type which permits termination.")]
        [DefaultValue(AsyncWorkerTypeEnum.Thread)]
        [Category("QualaLin")]
        public AsyncWorkerTypeEnum AsyncType
        {
            get { return _asyncWorkerType; }
            set
            {
                // The check runs before the assignment, so the field changes only after
                // EnsureTaskNotAlive returns normally.
                EnsureTaskNotAlive();
                _asyncWorkerType = value;
            }
        }

        [Description("Use this property when the task itself does not report progress. Can only be used when the update source has been configured to use an expected completion time.")]
        [DefaultValue(60)]
        [Category("QualaLin")]
        public int ExpectedCompletionTimeSeconds
        {
            get { return _expectedCompletionTimeSeconds; }
            set
            {
                // The value takes effect only on the auto-update progress path described above,
                // with an expected completion time of 60 seconds by default.
                CheckIfPropertyCanBeChanged();
                _expectedCompletionTimeSeconds = value;
            }
        }

        [Description("Appears as the title caption for the Progress Bar.")]
        [DefaultValue(null)]
        [Category("QualaLin")]
        public string ProgressCaption
        {
            get { return _progressCaption; }
            set
            {
                CheckIfPropertyCanBeChanged();
                _progressCaption = value;
            }
        }

        [Description("Only used when the progress bar has been configured to use an expected completion time. Set this property to show a progress status during AutoUpdate operations.")]
        [DefaultValue(null)]
        [Category("QualaLin")]
        public string ProgressStatusForAutoUpdate
        {
            get { return _progressStatusForAutoUpdate; }
            set
            {
                CheckIfPropertyCanBeChanged();
                _progressStatusForAutoUpdate = value;
            }
        }

        [Description("Task main processing routine.")]
        [Category("QualaLin")]
        public event AsyncWorkerPerformWorkDelegate PerformWork
        {
            // Handlers are combined into the base class's _performWork delegate, which the base
            // class invokes to run the task; this event has no storage of its own.
            add {_performWork += value;}
            remove { _performWork -= value;}
        }

        protected override void Cancelling()
        {
            // With no progress bar update source, only a cooperative Cancel is requested.
            // Otherwise Terminate is used when the worker reports CanTerminate, and the code falls
            // back to Cancel when it does not.
            if (ProgressBarUpdateSource == ProgressBarUpdateSourceEnum.None)
                _asyncWorker.Cancel();
            else
            {
                if (_asyncWorker.CanTerminate)
                    _asyncWorker.Terminate();
                else
                    _asyncWorker.Cancel();
            }
        }
    }
}
