/*
 * DevExpress list box given the shared QualaLinSupport appearance in its constructor, offered in
 * the toolbox with its own designer.
 */
using DevExpress.XtraEditors;
using System.ComponentModel;

namespace QualaLin.Visual.Controls {
    [
    ToolboxItem(true),
    Designer(typeof(QualaLinListBoxControlDesigner))
    ]
	public class QualaLinListBoxControl: ListBoxControl 	{
		static QualaLinListBoxControl() {
		}
		public QualaLinListBoxControl() {
			QualaLinSupport.ApplyAppearanceSettings(this);
		}
	}
}
