/*
 * Repository item for QualaLinMemoExEdit. Its static constructor registers the name
 * QualaLinMemoExEdit with the editor, this item and QualaLinMemoExEditViewInfo. Each instance gets
 * the shared QualaLin appearance, and after every property change the read-only appearance is
 * applied again.
 */
using DevExpress.XtraEditors;
using System.ComponentModel;
using DevExpress.XtraEditors.Registrator;
using DevExpress.Utils;

namespace QualaLin.Visual.Controls {
	[
	Designer(typeof(RepositoryItemQualaLinDesigner)),
	UserRepositoryItem("RegisterEdit")
	]
	public class RepositoryItemQualaLinMemoExEdit: DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit {
		public RepositoryItemQualaLinMemoExEdit() {
			QualaLinSupport.ApplyAppearanceSettings(this);
		}
		static RepositoryItemQualaLinMemoExEdit() {
			RegisterEdit();
		}		
		public static void RegisterEdit() {
			// BlobBaseEditPainter is the painter passed for this memo entry. EditorTypeName must
			// return the same name string as this entry.
			DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors.Add(new DevExpress.XtraEditors.Registrator.EditorClassInfo("QualaLinMemoExEdit", typeof(QualaLinMemoExEdit), typeof(RepositoryItemQualaLinMemoExEdit), typeof(QualaLinMemoExEditViewInfo), new DevExpress.XtraEditors.Drawing.BlobBaseEditPainter(), true));
		}
		public override string EditorTypeName { get { return "QualaLinMemoExEdit"; } } 
		/// <summary>
		/// The base update runs before QualaLinSupport, so its read-only appearance is applied
		/// last.
		/// </summary>
		protected override void OnPropertiesChanged() {
			base.OnPropertiesChanged();
			QualaLinSupport.ApplyAppearanceSettingsForReadOnlyHack(this);
		}
	}
}
