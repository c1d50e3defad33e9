/*
 * Shows a skinned DevExpress message box in place of the base message box, owned by whichever form
 * is active after ActivateMainForm runs, and casts the QualaLin button, icon, default-button and
 * result enums directly to and from their WinForms counterparts.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Core;

namespace QualaLin.Visual.Controls
{
    public class DevExpressMessageBox : MessageBoxBase
    {
        public override QualaLinDialogResult Show(string aMessageText, string aMessageCaption, QualaLinMessageBoxButtons aMessageBoxButtons, QualaLinMessageBoxIcon aMessageBoxIcon, QualaLinMessageBoxDefaultButton aMessageBoxDefaultButton)
        {
            QualaLin.Visual.Core.Support.ActivateMainForm();
            // These are plain numeric casts, so each QualaLin enum member must carry the same
            // underlying value as the matching WinForms member; otherwise the wrong button or
            // result comes through.
            return (QualaLinDialogResult)XtraMessageBox.Show(QualaLinSupport.LookAndFeelSkinned, Form.ActiveForm, aMessageText, aMessageCaption, (MessageBoxButtons)aMessageBoxButtons, (MessageBoxIcon)aMessageBoxIcon, (MessageBoxDefaultButton)aMessageBoxDefaultButton);
        }
    }
}
