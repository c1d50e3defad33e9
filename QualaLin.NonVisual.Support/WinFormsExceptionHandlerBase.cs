using System.Threading;
using System.Windows.Forms;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Exception handler for Windows Forms applications: besides the app-domain wide unhandled
	/// exceptions it also handles the exceptions thrown on the UI thread, and logs each one.
	/// </summary>
	public abstract class WinFormsExceptionHandlerBase : ExceptionHandlerLogException
	{
		/// <summary>
		/// Attaches to the app domain's and the UI thread's unhandled exception events, once per
		/// instance.
		/// </summary>
		public override void SetupExceptionHandlers()
		{
			base.SetupExceptionHandlers();
			Application.ThreadException -= new ThreadExceptionEventHandler(this.OnThreadException);
			Application.ThreadException += new ThreadExceptionEventHandler(this.OnThreadException);
		}

		private void OnThreadException(object aSender, ThreadExceptionEventArgs aArguments)
		{
			this.HandleException(aArguments.Exception, false);
		}
	}
}
