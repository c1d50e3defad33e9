using System;

using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;

using QualaLin.Visual.Core;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Plugins.PrintPreview.DeveloperExpress
{
    /// <summary>
    /// Contains utility methods for working with a DelevoperExpress XtraReport.
    /// </summary>
    public static class XtraReportSupport
    {
        #region PrintPreview

        /// <summary>
        /// Opens an Xtra Report in print preview.
        /// </summary>
        /// <param name="aPluggableObject">The pluggable object from which the method is called. This could be another pluggable or 
        /// a MainTitledWindow. This information is used to access the AppHost object.</param>
        /// <param name="aXtraReport">The Xtra Report to be shown in print preview.</param>
        public static void PrintPreview(IPluggable aPluggableObject, Object aXtraReport)
        {
            PrintPreview(aPluggableObject.AppHost, aXtraReport);
        }

        /// <summary>
        /// Opens an Xtra Report in print preview.
        /// </summary>
        /// <param name="aAppHost">The AppHost object from which the method is called. This could be another pluggable or
        /// a MainTitledWindow. This information is used to access the AppHost object.</param>
        /// <param name="aXtraReport">The Xtra Report to be shown in print preview.</param>
        public static void PrintPreview(IAppHost aAppHost, Object aXtraReport)
        {
            // A null report opens nothing and gives no message.
            if (aXtraReport == null)
                return;

            try
            {
                // This Guid equals the Id of piReportPrintPreviewFullScreen in PluginHost (Guid
                // parsing ignores case), so reports open in the full-screen report preview.
                // Changing either value breaks this call.
                aAppHost.OpenPluginItem(new Guid("{11c41a34-fe2a-4072-b3ef-12fec00260e0}"), aXtraReport); 
            }
            catch (Exception e)
            {
                // Failures are logged and not rethrown, so the caller cannot tell whether the
                // preview opened.
                AppController.Log.WriteException(e);
            }
        }
        #endregion
    }
}
