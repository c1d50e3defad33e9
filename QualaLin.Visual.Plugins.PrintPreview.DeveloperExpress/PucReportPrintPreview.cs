using DevExpress.XtraPrinting;

using QualaLin.Visual.Controls;
using QualaLin.Visual.Core;

namespace QualaLin.Visual.Plugins.PrintPreview.DeveloperExpress
{
    /// <summary>
    /// Print preview of a report, opened by XtraReportSupport.PrintPreview with the report as its
    /// parameter. The report is a printable component, shown, paged, zoomed, printed and exported
    /// as the generic print preview does.
    /// </summary>
    public class PucReportPrintPreview : PucGenericPrintPreview, IPluggable
    {
        #region IPluggable

        /// <summary>
        /// Hands the report on to the generic preview as the printable component of a PrintInfo.
        /// </summary>
        /// <param name="aAppHost">The host.</param>
        /// <param name="aPluginItem">The plugin item that created the preview.</param>
        /// <param name="aParameters">The report; it must implement IPrintable.</param>
        void IPluggable.Register(IAppHost aAppHost, PluginItem aPluginItem, object aParameters)
        {
            PrintInfo printInfo = new PrintInfo();
            printInfo.PrintableComponent = (IPrintable)aParameters;
            Register(aAppHost, aPluginItem, printInfo);
        }

        #endregion
    }
}
