using System;
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace QualaLin.Visual.Controls
{
    /// <summary>
    ///  My Own Version of the DevExprees Pop up control, Just to keep a availability of my control sets
    /// </summary>
    [Designer(typeof(RepositoryItemQualaLinDesigner)), DevExpress.XtraEditors.Registrator.UserRepositoryItem("RegisterEdit")]
    public class RepositoryItemQualaLinPopupContainerEdit : DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public RepositoryItemQualaLinPopupContainerEdit()
        {
            // Gives popup editors created from this item the same appearance as the other QualaLin
            // editors.
            QualaLinSupport.ApplyAppearanceSettings(this);
        }
        /// <summary>
        /// static constructor
        /// </summary>
        static RepositoryItemQualaLinPopupContainerEdit()
        {
            // Registers the editor before the first repository item is used, so designers and
            // grids can create it by name.
            RegisterEdit();
        }
        /// <summary>
        /// registers this edit as a new control to DevExpress course of action
        /// </summary>
        public static void RegisterEdit()
        {
            // Register this edit QualaLinPopUpContaineruserControl to its available list of edit. Using the ButtonEdit Painter
            DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors.Add
            (new DevExpress.XtraEditors.Registrator.EditorClassInfo("QualaLinPopUpContainerEdit",
            typeof(QualaLinPopupContainerEdit), typeof(RepositoryItemQualaLinPopupContainerEdit),
            typeof(QualaLinPopupContainerEditViewInfo),
            new DevExpress.XtraEditors.Drawing.ButtonEditPainter(), true));
        }
        /// <summary>
        /// gets edit type name
        /// </summary>
        public override string EditorTypeName { get { return "QualaLinPopUpContainerEdit"; } }
        /// <summary>
        /// Reapplies the shared appearance on each property change, so toggling ReadOnly does not
        /// leave the default look.
        /// </summary>
        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            QualaLinSupport.ApplyAppearanceSettingsForReadOnlyHack(this);
        }
    }
    /// <summary>
    /// Referenced by the registration above; it must remain a PopupContainerEditViewInfo so the
    /// ButtonEditPainter can draw it.
    /// </summary>
    public class QualaLinPopupContainerEditViewInfo : DevExpress.XtraEditors.ViewInfo.PopupContainerEditViewInfo
    {
        public QualaLinPopupContainerEditViewInfo(RepositoryItem item)
            : base(item)
        {

        }
    }
}
