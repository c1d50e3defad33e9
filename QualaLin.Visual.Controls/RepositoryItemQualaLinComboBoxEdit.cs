/*
 * Repository item behind QualaLinComboBoxEdit. Its static constructor adds an entry to
 * DevExpress's editor registry that pairs the name QualaLinComboBoxEdit with the editor, this
 * item, the view-info and a ButtonEditPainter. EditorTypeName returns that same name, so the item
 * resolves to this entry. New instances get the shared appearance and a hidden text box.
 */
using DevExpress.XtraEditors;
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using System.Drawing.Design;
using DevExpress.XtraPivotGrid;

namespace QualaLin.Visual.Controls {
	[
	Designer(typeof(RepositoryItemQualaLinDesigner)),
    UserRepositoryItem("RegisterEdit")
	]
	public class RepositoryItemQualaLinComboBoxEdit: DevExpress.XtraEditors.Repository.RepositoryItemComboBox {
        public RepositoryItemQualaLinComboBoxEdit()
        {
            QualaLinSupport.ApplyAppearanceSettings(this);
            // Hiding the text editor means values are picked from the item list rather than typed.
            this.TextEditStyle = TextEditStyles.HideTextEditor;
            this.ImmediatePopup = true;
        }
        static RepositoryItemQualaLinComboBoxEdit()
        {
            RegisterEdit();
        }		

		public static void RegisterEdit() {
			DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("QualaLinComboBoxEdit", typeof(QualaLinComboBoxEdit), typeof(RepositoryItemQualaLinComboBoxEdit), typeof(QualaLinComboBoxEditViewInfo), new DevExpress.XtraEditors.Drawing.ButtonEditPainter(), true));
		}
		public override string EditorTypeName { get { return "QualaLinComboBoxEdit"; } } 
		/// <summary>
		/// The base handling runs first, and then QualaLinSupport reapplies its read-only
		/// appearance, so every property change ends with the QualaLin settings in place.
		/// </summary>
		protected override void OnPropertiesChanged() {
			base.OnPropertiesChanged();
			QualaLinSupport.ApplyAppearanceSettingsForReadOnlyHack(this);
		}
	}
}
