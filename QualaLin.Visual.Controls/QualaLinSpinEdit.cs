/*
 * Defines a SpinEdit variant and its repository item, paired in the editor registry under
 * "QualaLinSpinEdit" with BaseSpinEditViewInfo and a ButtonEditPainter. Both apply the shared
 * appearance settings; only the control also sets the UltraFlat style. The repository item
 * reapplies the read-only appearance after each properties change.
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
    [Designer(typeof(QualaLinSpinEditControlDesigner))]
    public class QualaLinSpinEdit : SpinEdit
    {
        /// <summary>
        /// Registers "QualaLinSpinEdit" with the toolkit before the first instance is created.
        /// </summary>
        static QualaLinSpinEdit()
        {
            RepositoryItemQualaLinSpinEdit.RegisterEdit();
        }

        public QualaLinSpinEdit()
        {
            QualaLinSupport.ApplyAppearanceSettings(this);
            LookAndFeel.Style =  DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
        }

        /// <summary>
        /// The cast holds only while the registry maps "QualaLinSpinEdit" to
        /// RepositoryItemQualaLinSpinEdit; otherwise it throws InvalidCastException.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemQualaLinSpinEdit Properties
        {
            get { return (RepositoryItemQualaLinSpinEdit)base.Properties; }
        }

        /// <summary>
        /// This must equal the registered name and the repository item's EditorTypeName for the
        /// pair to be matched.
        /// </summary>
        public override string EditorTypeName
        {
            get { return "QualaLinSpinEdit"; }
        }
    }

    /// <summary>
    /// Passes the repository item to the base view info and adds nothing of its own.
    /// </summary>
    public class QualaLinSpinEditViewInfo : BaseSpinEditViewInfo
    {
        public QualaLinSpinEditViewInfo(RepositoryItem item)
            : base(item)
        {
        }
    }

    [Designer(typeof(RepositoryItemQualaLinDesigner))]
    [UserRepositoryItem("RegisterEdit")]
    public class RepositoryItemQualaLinSpinEdit : RepositoryItemSpinEdit
    {
        public RepositoryItemQualaLinSpinEdit()
        {
            QualaLinSupport.ApplyAppearanceSettings(this);
        }

        static RepositoryItemQualaLinSpinEdit()
        {
            RegisterEdit();
        }

        /// <summary>
        /// The entry pairs BaseSpinEditViewInfo with a ButtonEditPainter rather than a
        /// spin-specific painter.
        /// </summary>
        public static void RegisterEdit()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("QualaLinSpinEdit", typeof(QualaLinSpinEdit),
                                                                           typeof(RepositoryItemQualaLinSpinEdit), typeof(BaseSpinEditViewInfo),
                                                                           new ButtonEditPainter(), true));
        }

        public override string EditorTypeName
        {
            get { return "QualaLinSpinEdit"; }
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
