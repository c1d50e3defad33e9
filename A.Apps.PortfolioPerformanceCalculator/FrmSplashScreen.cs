using System.Drawing;
using System.Windows.Forms;
using QualaLin.NonVisual.Support;

namespace A.Apps.PortfolioPerformanceCalculator
{
	/// <summary>
	/// Splash form shown while FrmMain is created and loads the plugins: the application's splash
	/// image with a status line naming the plugin file being loaded.
	/// </summary>
	public class FrmSplashScreen : Form
	{
		#region Data Members

		private Label lblStatus;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates the splash form sized to the image. Without an image (no SplashScreenImage
		/// setting) the form shows the application's description and version instead.
		/// </summary>
		/// <param name="aSplashScreenImage">Splash image, or null.</param>
		public FrmSplashScreen(Image aSplashScreenImage)
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			BackColor = Color.White;

			lblStatus = new Label();
			lblStatus.Dock = DockStyle.Bottom;
			lblStatus.Height = 20;
			lblStatus.BackColor = Color.Transparent;
			lblStatus.TextAlign = ContentAlignment.MiddleLeft;
			Controls.Add(lblStatus);

			if (aSplashScreenImage != null)
			{
				BackgroundImage = aSplashScreenImage;
				ClientSize = aSplashScreenImage.Size;
			}
			else
			{
				ClientSize = new Size(400, 200);
				Label lblTitle = new Label();
				lblTitle.Dock = DockStyle.Fill;
				lblTitle.TextAlign = ContentAlignment.MiddleCenter;
				lblTitle.Font = new Font(Font.FontFamily, 14F, FontStyle.Bold);
				lblTitle.Text = AppController.ActiveApplication.ToString();
				Controls.Add(lblTitle);
				lblTitle.BringToFront();
			}
			Text = AppController.ActiveApplication.Description;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Shows the plugin file being loaded. The UI thread is busy loading plugins meanwhile, so
		/// the label is repainted at once.
		/// </summary>
		/// <param name="aPluginFileName">File name of the plugin assembly.</param>
		public void UpdateStatus(string aPluginFileName)
		{
			lblStatus.Text = string.Format("Loading {0}...", aPluginFileName);
			lblStatus.Refresh();
		}

		#endregion
	}
}
