/*
 * View-info class named in the QualaLin memo editor registration; it only forwards its item.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace QualaLin.Visual.Controls {
	public class QualaLinMemoExEditViewInfo : MemoExEditViewInfo	{
		public QualaLinMemoExEditViewInfo(RepositoryItem item):base(item) { }
	}
}
