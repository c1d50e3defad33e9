/*
 * Five export formats: Excel, PDF, RTF, plain text and HTML.
 */
namespace QualaLin.Visual.Controls
{
    public enum PrintPreviewExportFileFormat
    {
        Excel,
        Pdf,
        Rtf,
        Text,
        Html
    }
}
