/*
 * Defines a ColorEdit variant and its repository item, paired in the editor registry under
 * "QualaLinColorEdit" with the stock ColorEditViewInfo and a ColorEditPainter. Both the control
 * and the repository item apply the shared appearance settings without changing the look-and-feel
 * style, and the repository item reapplies the read-only appearance after each properties change.
 */
using DevExpress.XtraEditors;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.ComponentModel;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;

namespace QualaLin.Visual.Controls
{
    /// <summary>
    /// Registers the editor with the toolkit the first time the type is used, so the name
    /// "QualaLinColorEdit" resolves to this editor before any instance is created.
    /// </summary>
    [Designer(typeof(QualaLinButtonEditControlDesigner))]
    [ToolboxItem(true)]
    public class QualaLinColorEdit : ColorEdit
    {
        static QualaLinColorEdit()
        {
            RepositoryItemQualaLinColorEdit.RegisterEdit();
        }

        public QualaLinColorEdit()
        {
            QualaLinSupport.ApplyAppearanceSettings(this);
        }

        /// <summary>
        /// The cast holds only while the registry maps "QualaLinColorEdit" to
        /// RepositoryItemQualaLinColorEdit; otherwise it throws InvalidCastException.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemQualaLinColorEdit Properties
        {
            get { return (RepositoryItemQualaLinColorEdit)base.Properties; }
        }

        /// <summary>
        /// The name must match the string passed to RegisterEdit and returned by the repository
        /// item.
        /// </summary>
        public override string EditorTypeName
        {
            get { return "QualaLinColorEdit"; }
        }
    }

    /// <summary>
    /// Passes the repository item to the base view info and adds nothing of its own.
    /// </summary>
    public class QualaLinColorEditViewInfo : ColorEditViewInfo
    {
        public QualaLinColorEditViewInfo(RepositoryItem item)
            : base(item)
        {
        }
    }

    [Designer(typeof(RepositoryItemQualaLinDesigner))]
    [UserRepositoryItem("RegisterEdit")]
    public class RepositoryItemQualaLinColorEdit : RepositoryItemColorEdit
    {
        public RepositoryItemQualaLinColorEdit()
        {
            QualaLinSupport.ApplyAppearanceSettings(this);
        }

        static RepositoryItemQualaLinColorEdit()
        {
            RegisterEdit();
        }

        /// <summary>
        /// The entry uses the stock ColorEditViewInfo and a new ColorEditPainter, so drawing stays
        /// the toolkit's own.
        /// </summary>
        public static void RegisterEdit()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("QualaLinColorEdit", typeof(QualaLinColorEdit),
                                                                           typeof(RepositoryItemQualaLinColorEdit), typeof(ColorEditViewInfo),
                                                                           new ColorEditPainter(), true));
        }

        public override string EditorTypeName
        {
            get { return "QualaLinColorEdit"; }
        }

        /// <summary>
        /// Base handling runs first, so the read-only appearance is applied on top of the updated
        /// properties.
        /// </summary>
        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            QualaLinSupport.ApplyAppearanceSettingsForReadOnlyHack(this);
        }
    }
}
