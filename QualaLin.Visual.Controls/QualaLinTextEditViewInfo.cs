/*
 * View-info class named in the QualaLin text editor registration; it only forwards its repository
 * item.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;

namespace QualaLin.Visual.Controls {
    public class QualaLinTextEditViewInfo : TextEditViewInfo {
        public QualaLinTextEditViewInfo(RepositoryItem item) : base(item) { }
    }
}
