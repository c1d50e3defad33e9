/*
 * Callback signature that takes no arguments and returns a Windows Forms control.
 */
using System.Windows.Forms;

namespace QualaLin.Visual.Controls
{
    public delegate Control CreateViewerEventHandler();
}
