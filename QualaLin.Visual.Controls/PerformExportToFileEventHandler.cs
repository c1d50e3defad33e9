/*
 * Callback signature taking an export file format and a target file name.
 */
using System.Windows.Forms;

namespace QualaLin.Visual.Controls
{
    public delegate void PerformExportToFileEventHandler(PrintPreviewExportFileFormat aExportFileFormat, string aExportFileName);
}
