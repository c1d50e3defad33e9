/*
 * Holds page settings (orientation, title, subtitle, margins) and the component to print, and
 * turns them into a DevExpress document. Print creates a PrintingSystem and a
 * PrintableComponentLink, hands the link the component, and calls CreatePrintableDocumenet to
 * apply header, footer, orientation and margins before printing. Both objects are disposed once
 * printing returns, so set the settings before calling Print.
 */
namespace QualaLin.Visual.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Printing;

    using DevExpress.XtraPrinting;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid;


    public sealed class PrintInfo
    {
        private bool _isLandscape = true;
        private string _reportTitle = string.Empty;
        private string _reportSubTitle = string.Empty;
        /// <summary>
        /// Margins are in hundredths of an inch, so the default is half an inch on every side.
        /// </summary>
        private Margins _margins = new Margins(50, 50, 50, 50);



        private IPrintable _printableComponent;

        public PrintInfo()
        {
        }

        [DefaultValue(true)]
        public bool IsLandscape
        {
            get { return _isLandscape; }
            set { _isLandscape = value; }
        }
        [DefaultValue("")]
        public string ReportTitle
        {
            get { return _reportTitle; }
            set { _reportTitle = value; }
        }
        [DefaultValue("")]
        public string ReportSubTitle
        {
            get { return _reportSubTitle; }
            set { _reportSubTitle = value; }
        }

        /// <summary>
        /// Returning false keeps the designer from writing Margins into generated code, so a form
        /// always starts from the default margins unless code sets them.
        /// </summary>
        private bool ShouldSerializeMargins()
        {
            return false;
        }

        [Browsable(false)]
        public Margins Margins
        {
            get { return _margins; }
            set { _margins = value; }
        }

        [Browsable(false), DefaultValue(null)]
        public IPrintable PrintableComponent
        {
            get { return _printableComponent; }
            set { _printableComponent = value; }
        }

        public void CreatePrintableDocumenet(PrintableComponentLink aPrintableComponentLink)
        {
            // The three strings fill the left, centre and right slots. The null leaves the centre
            // empty, which puts the title on the left and the subtitle on the right.
            PageHeaderArea header = new PageHeaderArea(
                new string[] {this.ReportTitle, null, this.ReportSubTitle}, 
                new System.Drawing.Font("Tahoma", 6.75f), BrickAlignment.Near);

            // The leading line break pushes each footer entry down one line. The bracketed tokens
            // are filled in by the printing system when pages are built.
            PageFooterArea footer = new PageFooterArea(
                new string[] {" \r\nPrinted On: [Date Printed][Time Printed]",
                    " \r\n ",
                    " \r\nPage [Page # of Pages #]"},
                new System.Drawing.Font("Tahoma", 6.75f), BrickAlignment.Near);

            aPrintableComponentLink.PageHeaderFooter = new PageHeaderFooter(header, footer);
            aPrintableComponentLink.Landscape = this.IsLandscape;
            aPrintableComponentLink.Margins = _margins;

            // Only a GridControl whose default view is an AdvBandedGridView is changed. Band
            // headers print only when they are shown on screen.
            if (aPrintableComponentLink.Component is GridControl)
            {
                AdvBandedGridView view = ((GridControl)aPrintableComponentLink.Component).DefaultView as AdvBandedGridView;
                if (view != null)
                {
                    view.OptionsPrint.PrintBandHeader = view.OptionsView.ShowBands;
                }
            }
            // This must come last, because the pages are built from the header, footer,
            // orientation and margins set above.
            aPrintableComponentLink.CreateDocument();
        }

        public void Print(bool aShowPrintDialog)
        {
            // Without a component there is nothing to attach to the link, so the call fails early.
            if (this.PrintableComponent == null)
                throw new ApplicationException("In order to print the PrintableComponent property must be assigned.");

            using (PrintingSystem ps = new PrintingSystem())
            {
                using (PrintableComponentLink link = new PrintableComponentLink(ps))
                {
                    link.Component = this.PrintableComponent;
                    this.CreatePrintableDocumenet(link);
                    if (aShowPrintDialog)
                    {
                        // This shows the print dialog first. The other branch prints straight to
                        // the default printer.
                        ps.PrintDlg();
                    }
                    else
                    {
                        ps.Print();
                    }
                }
            }
        }
    }
}
