using DevExpress.XtraEditors;
using System.ComponentModel;

namespace QualaLin.Visual.Controls {
	[
	Designer(typeof(QualaLinComboBoxEditControlDesigner)),
	ToolboxItem(true)
	]
	public class QualaLinComboBoxEdit: ComboBoxEdit	   {
		/// <summary>
		/// Registering in the static constructor puts the editor in the DevExpress registry before
		/// any instance or repository item is created.
		/// </summary>
		static QualaLinComboBoxEdit() {
			RepositoryItemQualaLinComboBoxEdit.RegisterEdit();
		}
		public QualaLinComboBoxEdit() {
			// Applies the shared look to the control itself; the repository item applies it
			// separately to its own settings.
			QualaLinSupport.ApplyAppearanceSettings(this);			
		}
		/// <summary>
		/// Hides the base Properties with the derived repository type, so the designer serializes
		/// QualaLin settings and callers reach them without a cast.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemQualaLinComboBoxEdit Properties { get { return base.Properties as RepositoryItemQualaLinComboBoxEdit; } }
/// <summary>
/// gets edit type name
/// </summary>
		public override string EditorTypeName { get { return "QualaLinComboBoxEdit"; } }
	}
}
