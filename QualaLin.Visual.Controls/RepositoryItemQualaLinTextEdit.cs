/*
 * Repository item for QualaLinTextEdit. Its static constructor adds a registry entry that ties the
 * name QualaLinTextEdit to the editor, this item, QualaLinTextEditViewInfo and a TextEditPainter.
 * Instances start with the shared QualaLin appearance, and the read-only appearance is reapplied
 * after every property change.
 */
using DevExpress.XtraEditors;
using System.ComponentModel;
using DevExpress.XtraEditors.Registrator;
using System.Drawing.Design;

namespace QualaLin.Visual.Controls {
    [
    Designer(typeof(RepositoryItemQualaLinDesigner)),
    UserRepositoryItem("RegisterEdit")
    ]
    public class RepositoryItemQualaLinTextEdit : DevExpress.XtraEditors.Repository.RepositoryItemTextEdit {
        public RepositoryItemQualaLinTextEdit() {
            QualaLinSupport.ApplyAppearanceSettings(this);
        }
        static RepositoryItemQualaLinTextEdit() {
            RegisterEdit();
        }
        public static void RegisterEdit() {
            // The name here and the value EditorTypeName returns must stay identical for the item
            // to find its registration.
            DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("QualaLinTextEdit", typeof(QualaLinTextEdit), typeof(RepositoryItemQualaLinTextEdit), typeof(QualaLinTextEditViewInfo), new DevExpress.XtraEditors.Drawing.TextEditPainter(), true));
        }
        public override string EditorTypeName { get { return "QualaLinTextEdit"; } }
        /// <summary>
        /// The read-only appearance is applied after the base handling, so the base step cannot
        /// overwrite it.
        /// </summary>
        protected override void OnPropertiesChanged() {
			base.OnPropertiesChanged();
			QualaLinSupport.ApplyAppearanceSettingsForReadOnlyHack(this);
		}
    }
}
