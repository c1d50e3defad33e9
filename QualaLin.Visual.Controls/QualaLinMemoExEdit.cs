/*
 * MemoExEdit whose static constructor calls RepositoryItemQualaLinMemoExEdit.RegisterEdit before
 * the first instance is built. Each instance then gets the shared QualaLin appearance.
 * EditorTypeName returns the registered name, so the control resolves to the QualaLin memo
 * repository item.
 */
using DevExpress.XtraEditors;
using System.ComponentModel;

namespace QualaLin.Visual.Controls {
	[
	Designer(typeof(QualaLinMemoExEditControlDesigner)),
	ToolboxItem(true)
	]
	public class QualaLinMemoExEdit: MemoExEdit 	{
		static QualaLinMemoExEdit() {
			RepositoryItemQualaLinMemoExEdit.RegisterEdit();
		}
		public QualaLinMemoExEdit() {
			QualaLinSupport.ApplyAppearanceSettings(this);			
		}
		/// <summary>
		/// Lets the designer serialize the QualaLin memo settings as content.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemQualaLinMemoExEdit Properties { get { return base.Properties as RepositoryItemQualaLinMemoExEdit; } }
		public override string EditorTypeName { get { return "QualaLinMemoExEdit"; } }
	}
}
