/*
 * Defines a popup container editor that takes the shared QualaLin fonts and colors, and exposes
 * its repository item through a typed Properties. The static constructor registers the editor
 * before any instance exists.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;

namespace QualaLin.Visual.Controls
{
    [ToolboxItem(true)]
    [Designer(typeof(QualaLinPopupContainerEditControlDesigner))]
    public class QualaLinPopupContainerEdit : PopupContainerEdit
    {
        static QualaLinPopupContainerEdit()
        {
            // Runs once for the type, before the first instance is built.
            RepositoryItemQualaLinPopupContainerEdit.RegisterEdit();
        }

        /// <summary>
        /// The QualaLin PopupContainerEdit constructor that applies the fonts, the colors to be used by the control.
        /// </summary>
        public QualaLinPopupContainerEdit()
        {
            QualaLinSupport.ApplyAppearanceSettings(this);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemQualaLinPopupContainerEdit Properties
        {
            get
            {
                // The cast throws InvalidCastException if base.Properties holds any other
                // repository item type.
                return (RepositoryItemQualaLinPopupContainerEdit)base.Properties;
            }
        }

        #region OverrideMembers

        public override string EditorTypeName
        {
            get
            {
                return "QualaLinPopUpContainerEdit";
            }
        }

        #endregion
    }
}
