/*
 * Defines a DevExpress calculator editor and its repository item, and registers the pair in the
 * DevExpress editor registry under the name "QualaLinCalcEdit", which both classes also return
 * from EditorTypeName. Each class's static constructor calls RegisterEdit, so the registration
 * happens whichever type is touched first. Both constructors apply the shared appearance settings.
 * The repository item also reapplies the read-only appearance adjustment every time its properties
 * change.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Drawing;

namespace QualaLin.Visual.Controls
{
    [ToolboxItem(true)]
    [Designer(typeof(QualaLinCalcEditControlDesigner))]
    public class QualaLinCalcEdit : CalcEdit
    {
        /// <summary>
        /// Registration runs before any instance exists, so the "QualaLinCalcEdit" type name
        /// resolves to these classes.
        /// </summary>
        static QualaLinCalcEdit()
        {
            RepositoryItemQualaLinCalcEdit.RegisterEdit();
        }

        public QualaLinCalcEdit()
        {
            QualaLinSupport.ApplyAppearanceSettings(this);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemQualaLinCalcEdit Properties
        {
            // The cast holds because the registration pairs this editor with
            // RepositoryItemQualaLinCalcEdit.
            get { return ((RepositoryItemQualaLinCalcEdit)(base.Properties)); }
        }

        /// <summary>
        /// This must equal the name passed to EditorClassInfo in RegisterEdit, because the editor
        /// is matched to its registration entry by this string.
        /// </summary>
        public override string EditorTypeName
        {
            get { return "QualaLinCalcEdit"; }
        }
    }

    /// <summary>
    /// Adds nothing to CalcEditViewInfo; every behaviour comes from the base class.
    /// </summary>
    public class QualaLinCalcEditViewInfo : CalcEditViewInfo
    {
        public QualaLinCalcEditViewInfo(RepositoryItem item)
            : base(item)
        {
            
        }
    }
    [UserRepositoryItem("RegisterEdit")]
    [Designer(typeof(RepositoryItemQualaLinDesigner))]
    public class RepositoryItemQualaLinCalcEdit : RepositoryItemCalcEdit
    {
        public RepositoryItemQualaLinCalcEdit()
        {
            // Styling is applied here as well as in the editor constructor, so an item created on
            // its own, without a QualaLinCalcEdit, gets the same settings.
            QualaLinSupport.ApplyAppearanceSettings(this);
        }

        static RepositoryItemQualaLinCalcEdit()
        {
            RegisterEdit();
        }

        public static void RegisterEdit()
        {
            // Registers the stock CalcEditViewInfo and ButtonEditPainter, so
            // QualaLinCalcEditViewInfo is not the view info used at run time.
            EditorRegistrationInfo.Default.Editors.Add(
                new EditorClassInfo("QualaLinCalcEdit",
                typeof (QualaLinCalcEdit),
                typeof (RepositoryItemQualaLinCalcEdit), 
                typeof(CalcEditViewInfo), 
                new ButtonEditPainter(), true));
        }

        public override string EditorTypeName
        {
            get { return "QualaLinCalcEdit"; }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            // This runs after the base handling, so the adjustment is applied to the properties as
            // they stand after each change.
            QualaLinSupport.ApplyAppearanceSettingsForReadOnlyHack(this);
        }
    }
}
