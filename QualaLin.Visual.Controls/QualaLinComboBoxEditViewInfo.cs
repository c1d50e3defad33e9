/*
 * View-info type named in RepositoryItemQualaLinComboBoxEdit's registration; it adds nothing to
 * ComboBoxViewInfo and only forwards its item.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;

namespace QualaLin.Visual.Controls {
	public class QualaLinComboBoxEditViewInfo : ComboBoxViewInfo	{
		public QualaLinComboBoxEditViewInfo(RepositoryItem item):base(item) { }
	}
}
