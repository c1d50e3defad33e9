/*
 * Defines a ButtonEdit variant and its repository item, registered under "QualaLinButtonEdit" in
 * the editor registry so the toolkit can create the pair by that name. Both static constructors
 * call RegisterEdit. Both the control and the repository item apply the shared appearance settings
 * and the UltraFlat look, and the repository item reapplies the read-only appearance after every
 * properties change.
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
    [ToolboxItem(true)]
    [Designer(typeof(QualaLinButtonEditControlDesigner))]
    public class QualaLinButtonEdit : ButtonEdit
    {
        /// <summary>
        /// Registers "QualaLinButtonEdit" with the toolkit before the first instance is created.
        /// </summary>
        static QualaLinButtonEdit()
        {
            RepositoryItemQualaLinButtonEdit.RegisterEdit();
        }

        public QualaLinButtonEdit()
        {
            QualaLinSupport.ApplyAppearanceSettings(this);
            LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
        }

        /// <summary>
        /// The cast relies on the registry pairing this editor name with
        /// RepositoryItemQualaLinButtonEdit; any other pairing would make it throw
        /// InvalidCastException.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemQualaLinButtonEdit Properties
        {
            get { return (RepositoryItemQualaLinButtonEdit)base.Properties; }
        }

        /// <summary>
        /// This must equal the registered name and the repository item's EditorTypeName, since that
        /// string is what matches the editor to its entry.
        /// </summary>
        public override string EditorTypeName
        {
            get { return "QualaLinButtonEdit"; }
        }
    }

    /// <summary>
    /// Passes the repository item to the base view info and adds nothing of its own.
    /// </summary>
    public class QualaLinButtonEditViewInfo : ButtonEditViewInfo
    {
        public QualaLinButtonEditViewInfo(RepositoryItem item)
            : base(item)
        {
        }
    }

    [Designer(typeof(RepositoryItemQualaLinDesigner))]
    [UserRepositoryItem("RegisterEdit")]
    public class RepositoryItemQualaLinButtonEdit : RepositoryItemButtonEdit
    {
        static RepositoryItemQualaLinButtonEdit()
        {
            RegisterEdit();
        }

        public RepositoryItemQualaLinButtonEdit()
        {
            QualaLinSupport.ApplyAppearanceSettings(this);
            LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat; 
        }

        /// <summary>
        /// Adds a registry entry that ties the name to this control, this repository item, the
        /// stock ButtonEditViewInfo and a new ButtonEditPainter.
        /// </summary>
        public static void RegisterEdit()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("QualaLinButtonEdit", typeof(QualaLinButtonEdit),
                                                                           typeof(RepositoryItemQualaLinButtonEdit), typeof(ButtonEditViewInfo),
                                                                           new ButtonEditPainter(), true));
        }

        public override string EditorTypeName
        {
            get { return "QualaLinButtonEdit"; }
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
