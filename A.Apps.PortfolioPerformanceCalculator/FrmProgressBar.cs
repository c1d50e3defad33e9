/*
 * Drives a borderless progress window shared through the static Instance. A caller first calls
 * Show, which stores the cancel callback, resets the bar, starts the stopwatch and centres the
 * window over the parent. AutoUpdateStatus then starts a timer; because the timer synchronizes on
 * the form, its ticks run on the form's thread. Each tick refreshes the elapsed-time label and
 * steps the bar toward a target percent. UpdateStatus either sets an exact percent, which stops
 * that timer, or changes the status text. Showing or hiding the window stops the timer, and Cancel
 * stops it, runs the callback and hides the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Core;
using QualaLin.Visual.Controls;

namespace A.Apps.PortfolioPerformanceCalculator
{
	public class FrmProgressBar : QualaLinForm
	{
		#region DataMembers

		public static readonly FrmProgressBar Instance = new FrmProgressBar();
		private System.Timers.Timer timerProgress;
		private DevExpress.XtraEditors.ProgressBarControl progressBar;
		private QualaLinGroupControl qualaLinGroupControl;
		private QualaLinHeader qualaLinHeader;
		private QualaLinFooter qualaLinFooter;
		private QualaLinButton btnCancel;
		protected QualaLinLabel lblTimeElapsed;

		private delegate void UpdateStatusDelegate(UpdateProgressBarEventHandlerArgs aEventArgs);
		private double _delta;
		private double _progressValue;
		/// <summary>
		/// Set by Show and called directly by btnCancel_Click, so Show must run before Cancel can
		/// be clicked.
		/// </summary>
		private ParameterlessEventHandler _cancelCallBack;
		private int _progressBarFinishPercent;
		private readonly StopWatch _stopWatch = new StopWatch();

        private IContainer components = null;
		#endregion

		public FrmProgressBar()
		{
			InitializeComponent();

            VisibleChanged += FrmProgressBar_VisibleChanged;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				VisibleChanged -= FrmProgressBar_VisibleChanged;
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProgressBar));
			this.timerProgress = new System.Timers.Timer();
			this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
			this.qualaLinGroupControl = new QualaLinGroupControl();
			this.qualaLinHeader = new QualaLinHeader();
			this.qualaLinFooter = new QualaLinFooter();
			this.btnCancel = new QualaLinButton();
			this.lblTimeElapsed = new QualaLinLabel();
			((System.ComponentModel.ISupportInitialize)(this.timerProgress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
			this.qualaLinGroupControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).BeginInit();
			this.qualaLinFooter.SuspendLayout();
			this.SuspendLayout();
			// 
			// timerProgress
			// 
			this.timerProgress.SynchronizingObject = this;
			this.timerProgress.Elapsed += new System.Timers.ElapsedEventHandler(this.Timer_Elapsed);
			// 
			// progressBar
			// 
			this.progressBar.EditValue = 50;
			this.progressBar.Location = new System.Drawing.Point(10, 59);
			this.progressBar.Name = "progressBar";
			this.progressBar.Properties.LookAndFeel.SkinName = "QualaLinGeneral";
			this.progressBar.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.progressBar.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
			this.progressBar.Size = new System.Drawing.Size(383, 18);
			this.progressBar.TabIndex = 53;
			// 
			// qualaLinGroupControl
			// 
			this.qualaLinGroupControl.CaptionType = QualaLin.Visual.Controls.QualaLinGroupControlCaptionType.None;
			this.qualaLinGroupControl.Controls.Add(this.qualaLinHeader);
			this.qualaLinGroupControl.Controls.Add(this.qualaLinFooter);
			this.qualaLinGroupControl.Controls.Add(this.progressBar);
			this.qualaLinGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.qualaLinGroupControl.DockAndCaptionPadding.Bottom = 0;
			this.qualaLinGroupControl.DockAndCaptionPadding.CaptionSpacing = 0;
			this.qualaLinGroupControl.DockAndCaptionPadding.Left = 0;
			this.qualaLinGroupControl.DockAndCaptionPadding.Right = 0;
			this.qualaLinGroupControl.DockAndCaptionPadding.Top = 0;
			this.qualaLinGroupControl.GroupControlType = QualaLin.Visual.Controls.QualaLinGroupControlType.Custom;
			this.qualaLinGroupControl.Location = new System.Drawing.Point(1, 1);
			this.qualaLinGroupControl.Name = "qualaLinGroupControl";
			this.qualaLinGroupControl.Size = new System.Drawing.Size(405, 130);
			this.qualaLinGroupControl.TabIndex = 55;
			// 
			// qualaLinHeader
			// 
			this.qualaLinHeader.Caption = "Progress Caption";
			this.qualaLinHeader.Description = "Progress status";
			this.qualaLinHeader.Image = ((System.Drawing.Image)(resources.GetObject("qualaLinHeader.Image")));
			this.qualaLinHeader.ImageOffset = new System.Drawing.Point(-1, 0);
			this.qualaLinHeader.Location = new System.Drawing.Point(0, 0);
			this.qualaLinHeader.Name = "qualaLinHeader";
			this.qualaLinHeader.Size = new System.Drawing.Size(405, 42);
			// 
			// qualaLinFooter
			// 
			this.qualaLinFooter.Controls.Add(this.btnCancel);
			this.qualaLinFooter.Controls.Add(this.lblTimeElapsed);
			this.qualaLinFooter.IsInfoButtonVisible = false;
			this.qualaLinFooter.Location = new System.Drawing.Point(0, 93);
			this.qualaLinFooter.Name = "qualaLinFooter";
			this.qualaLinFooter.Size = new System.Drawing.Size(405, 37);
			this.qualaLinFooter.TabIndex = 52;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(314, 7);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblTimeElapsed
			// 
			this.lblTimeElapsed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTimeElapsed.IsTransparentBackColor = true;
			this.lblTimeElapsed.Location = new System.Drawing.Point(10, 9);
			this.lblTimeElapsed.Name = "lblTimeElapsed";
			this.lblTimeElapsed.Size = new System.Drawing.Size(300, 20);
			this.lblTimeElapsed.TabIndex = 48;
			this.lblTimeElapsed.Text = "Time Elapsed: ";
			this.lblTimeElapsed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FrmProgressBar
			// 
			this.ClientSize = new System.Drawing.Size(407, 132);
			this.Controls.Add(this.qualaLinGroupControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FrmProgressBar";
			this.Padding = new System.Windows.Forms.Padding(1);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "FrmProgressBar";
			((System.ComponentModel.ISupportInitialize)(this.timerProgress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
			this.qualaLinGroupControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).EndInit();
			this.qualaLinFooter.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region Methods

		#region Public methods

		public void Show(object aParentForm, ShowProgressBarEventHandlerArgs aEventArgs)
		{
			this.BackColor = AppController.Appearance.Colors.Divider;
            qualaLinGroupControl.BackColor = AppController.Appearance.Colors.ApplicationBackGround;

            _cancelCallBack = aEventArgs.CancelCallBack;
			_stopWatch.Start();
			progressBar.Position = 0;
			progressBar.Visible = true;
			btnCancel.Enabled = aEventArgs.CanCancel;

			qualaLinHeader.Caption = aEventArgs.Caption;
			lblTimeElapsed.Text = "";

            Form parent = (Form)aParentForm;

            // Centres on the parent using the size of the shared Instance. For example, a parent
            // at X 100 with width 800 and a 407-wide window gives x = 100 + 400 - 203 = 297.
            int x = parent.Location.X + parent.Width / 2 - Instance.Width / 2;
            int y = parent.Location.Y + parent.Height / 2 - Instance.Height / 2;

            this.Location = new Point(x, y);

            Show();
			// Lets queued window messages run so the window paints before the caller continues its
			// work on this thread.
			Application.DoEvents();
			this.Update();
			this.Activate();
		}

		private void Timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			lblTimeElapsed.Text = string.Format("Time Elapsed: {0:0.0} sec", _stopWatch.SecondsSplit);
			lblTimeElapsed.Update();

			// Once past the finish percent the bar stops moving, but the label above still updates
			// on every tick.
			if (! Visible || (int)_progressValue > _progressBarFinishPercent)
				return;

			progressBar.Position = (int)_progressValue;
			progressBar.Update();
			_progressValue += _delta;
		}

		public void UpdateStatus(UpdateProgressBarEventHandlerArgs aEventArgs)
		{
			if (aEventArgs.IsNumericProgress)
			{
				// An exact percent overrides the timed animation, so the timer is stopped before
				// the bar is set.
				timerProgress.Stop();

				progressBar.Position = Convert.ToInt32(aEventArgs.PercentComplete);
				progressBar.Update();
			}
			else
			{
				qualaLinHeader.Description = aEventArgs.ProgressStatus;
			}
		}

		public void AutoUpdateStatus(AutoUpdateProgressBarEventHandlerArgs aEventArgs)
		{
			// Rejects a non-positive time, a start outside 0 to below 100, a finish outside above
			// 0 to 100, and a start above the finish. An equal start and finish pass and give a
			// zero step.
			bool lIsValidArgs = aEventArgs.ExpectedTimeToCompleteSeconds > 0 &&
									! (aEventArgs.ProgressBarStartPercent < 0) &&
									! (aEventArgs.ProgressBarStartPercent >= 100) &&
									! (aEventArgs.ProgressBarFinishPercent <= 0) &&
									! (aEventArgs.ProgressBarFinishPercent > 100) &&
									! (aEventArgs.ProgressBarStartPercent > aEventArgs.ProgressBarFinishPercent);

			if (! lIsValidArgs)
				throw (new ApplicationException("Invalid arguments to AutoUpdateStatus function."));

			if (aEventArgs.ProgressStatus != null && aEventArgs.ProgressStatus != string.Empty)
			{
				qualaLinHeader.Description = aEventArgs.ProgressStatus;
			}

			_progressBarFinishPercent = (int)aEventArgs.ProgressBarFinishPercent;
			_progressValue = aEventArgs.ProgressBarStartPercent;
			// Spreads the span over the expected time in timer-interval steps. For example, 10 to
			// 90 percent over 8 seconds with the default 100 ms interval gives (90 - 10) * 100 /
			// 8000 = 1 percent per tick.
			_delta = (aEventArgs.ProgressBarFinishPercent - aEventArgs.ProgressBarStartPercent) * timerProgress.Interval / (aEventArgs.ExpectedTimeToCompleteSeconds * 1000);
			timerProgress.Start();
		}

		#endregion Public methods

		#region Private Methods

		private void btnCancel_Click(object sender, EventArgs e)
		{
			timerProgress.Stop();
			qualaLinHeader.Description = "Cancelling...";

			btnCancel.Enabled = false;
			btnCancel.Update();

		    _cancelCallBack.Invoke();

		    //Did not use syncronized calling. Called very fast to complete cancellation of process and set form to hidden state.
            Hide();
		}

        private void InvokeCancelCallBackWithThreadSwitching()
		{
			// If the callback's target must be invoked from another thread, the callback runs
			// synchronously on that target's thread; otherwise it is called directly.
			ISynchronizeInvoke invoke = _cancelCallBack.Target as ISynchronizeInvoke;

			if (invoke != null && invoke.InvokeRequired)
				invoke.Invoke(_cancelCallBack, null);
			else
				_cancelCallBack();
		}

		private void FrmProgressBar_VisibleChanged(object sender, EventArgs e)
		{
			timerProgress.Stop();
		}

		#endregion

		#endregion
	}
}
