/*
 * Text editor whose static constructor registers the QualaLin text repository item before any
 * instance exists. Each instance gets the shared appearance, and EditorTypeName links it to that
 * registration.
 */
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Windows.Forms;

namespace QualaLin.Visual.Controls {
    [
    ToolboxItem(true),
    Designer(typeof(QualaLinTextEditControlDesigner))
    ]
    public class QualaLinTextEdit : TextEdit {
        static QualaLinTextEdit() {
            RepositoryItemQualaLinTextEdit.RegisterEdit();
        }
        public QualaLinTextEdit() {
            QualaLinSupport.ApplyAppearanceSettings(this);
            // Set after ApplyAppearanceSettings, so this margin wins over any margin applied
            // there, leaving zero space on the right.
            Margin = new Padding(3, 3, 0, 3);
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemQualaLinTextEdit Properties { get { return base.Properties as RepositoryItemQualaLinTextEdit; } }
        public override string EditorTypeName { get { return "QualaLinTextEdit"; } }
    }
}
