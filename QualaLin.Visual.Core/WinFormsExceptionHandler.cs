/*
 * Reports unhandled exceptions to the user and lets them end the process with exit code -1. After
 * the base handling, thread aborts on the app-domain path are ignored, matching SQL errors exit at
 * once, and any failure while reporting forces an exit.
 */
using System;
using System.Data.SqlClient;
using System.Threading;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Core
{
    public class WinFormsExceptionHandler : WinFormsExceptionHandlerBase
    {
        private const int EXIT_CODE_ERROR = -1;

        protected override void HandleException(Exception aException, bool aIsAppDomainException)
        {
            base.HandleException(aException, aIsAppDomainException);

            try {

                // Aborts arriving through the other path still reach the dialog.
                if (aIsAppDomainException && aException is ThreadAbortException) return;

                // A matching SqlException never returns here because the check exits; other SQL
                // errors fall through to the generic dialog.
                if (aException is SqlException)
                    CheckSpecialCaseSqlException((SqlException)aException);

                string message = String.Format("An error occurred. Please contact the administrator with the following information:{0}{0}Error Message: {1}{0}Local Time: {2:s}{0}{0}Would you like to close the application?", Environment.NewLine, Utils.GetFullExceptionMessage(aException), DateTime.Now);

                if (AppController.MessageBox.Show(message, "Error", QualaLinMessageBoxButtons.YesNo, QualaLinMessageBoxIcon.Error, QualaLinMessageBoxDefaultButton.None) == QualaLinDialogResult.Yes)
                    Environment.Exit(EXIT_CODE_ERROR);
            }
            catch {
                try  {
                    AppController.MessageBox.ShowError("An error occured but we are unable to show the message.");
                }
                finally  {
                    // Sits in finally, so the process exits even if the fallback message box
                    // throws.
                    Environment.Exit(EXIT_CODE_ERROR);
                }
            }
        }

        private void CheckSpecialCaseSqlException(SqlException aSqlException)
        {
            // Only severity-20 errors numbered 11 or 17 count; null is ignored.
            if (aSqlException != null && aSqlException.Class == 20 && (aSqlException.Number == 11 || aSqlException.Number == 17))  {
                AppController.MessageBox.ShowError("Cannot connect to the database server. Please report this error to MIS.");
                Environment.Exit(EXIT_CODE_ERROR);
            }
        }
    }
}
