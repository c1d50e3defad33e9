/*
 * Runs the message loop either for a ready main form or for a splash screen that is later swapped
 * for the main form. In the splash case a 10 ms timer fires once after the loop starts, builds the
 * main form from its type and closes the splash. OnMainFormClosed then makes the new form MainForm
 * and shows it. Only that form's closing reaches the base handler and ends the loop.
 */
using System;
using System.Windows.Forms;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Controls;

namespace A.Apps.PortfolioPerformanceCalculator
{
    public class QualaLinApplicationContext : ApplicationContext
    {
        #region Data Members

        private Type _mainFormType;
        private Form _mainForm;
        /// <summary>
        /// Stays false in the splash case until the swap, which makes the first close a hand-over
        /// rather than an exit.
        /// </summary>
        private bool _isMainFormRunning;
        private FrmSplashScreen _splashScreenForm;
        private Timer _splashTimer = new Timer();

        #endregion Data Members

        #region Constructor

        public QualaLinApplicationContext(Form aMainForm)
            : base(aMainForm)
        {
            _isMainFormRunning = true;
        }

        public QualaLinApplicationContext(FrmSplashScreen aSplashScreenForm, Type aMainFormType)
            : base(aSplashScreenForm)
        {
            _splashScreenForm = aSplashScreenForm;
            _mainFormType = aMainFormType;
            _splashTimer.Tick += new EventHandler(SplashTimeUp);
            _splashTimer.Interval = 10;
            _splashTimer.Enabled = true;
        }

        #endregion Constructor

        #region Private methods
        private void SplashTimeUp(object sender, EventArgs e)
        {
            _splashTimer.Enabled = false;
            _splashTimer.Dispose();

            // Create application instance
            _mainForm = (Form)Utils.CreateInstance(_mainFormType);

            // Close splash form will terminate the thread and "MainForm" will be launched
            MainForm.Close();

            _splashScreenForm = null;
        }

        protected override void OnMainFormClosed(object sender, EventArgs e)
        {
            if (!_isMainFormRunning)
            {
                _isMainFormRunning = true;
                MainForm = _mainForm;
                MainForm.Show();
            }
            else
                base.OnMainFormClosed(sender, e);
        }

        #endregion

        #region Internal methods
        internal void UpdateStatus(string aPluginFileName)
        {
            // Status text reaches the splash only while it exists, including while the main form
            // is being built in SplashTimeUp. After that it is ignored.
            if (_splashScreenForm != null)
                _splashScreenForm.UpdateStatus(aPluginFileName);
        }
        #endregion
    }
}
