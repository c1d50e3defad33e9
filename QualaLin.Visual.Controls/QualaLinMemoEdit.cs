/*
 * Defines a DevExpress memo editor and its repository item, and registers the pair in the editor
 * registry under "QualaLinMemoEdit" with a custom view info type and the stock memo painter. Each
 * class's static constructor calls RegisterEdit, so whichever type is touched first performs the
 * registration. Both constructors apply the shared appearance settings. The repository item also
 * reapplies the read-only appearance adjustment after every properties change.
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
    [Designer(typeof(QualaLinMemoEditControlDesigner))]
    public class QualaLinMemoEdit : MemoEdit
    {
        /// <summary>
        /// Registration runs before any instance exists, so the designer and repository can resolve
        /// the "QualaLinMemoEdit" type name to these classes.
        /// </summary>
        static QualaLinMemoEdit()
        {
            RepositoryItemQualaLinMemoEdit.RegisterEdit();
        }

        public QualaLinMemoEdit()
        {
            QualaLinSupport.ApplyAppearanceSettings(this);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemQualaLinMemoEdit Properties
        {
            // The cast holds because the registration pairs this editor with
            // RepositoryItemQualaLinMemoEdit, so base.Properties is always created as that type.
            get { return ((RepositoryItemQualaLinMemoEdit)(base.Properties)); }
        }

        /// <summary>
        /// This must equal the name registered in RegisterEdit, because that name is how the editor
        /// is matched to its registration entry.
        /// </summary>
        public override string EditorTypeName
        {
            get { return "QualaLinMemoEdit"; }
        }
    }

    /// <summary>
    /// Adds no behaviour to MemoEditViewInfo; it exists as the view info type named in
    /// RegisterEdit.
    /// </summary>
    public class QualaLinMemoEditViewInfo : MemoEditViewInfo
    {
        public QualaLinMemoEditViewInfo(RepositoryItem item)
            : base(item)
        {
            
        }
    }
    [UserRepositoryItem("RegisterEdit")]
    [Designer(typeof(RepositoryItemQualaLinDesigner))]
    public class RepositoryItemQualaLinMemoEdit : RepositoryItemMemoEdit
    {
        public RepositoryItemQualaLinMemoEdit()
        {
            // Styling is applied here as well as in the editor constructor, so an item created
            // without a QualaLinMemoEdit gets the same settings.
            QualaLinSupport.ApplyAppearanceSettings(this);
        }

        static RepositoryItemQualaLinMemoEdit()
        {
            RegisterEdit();
        }

        public static void RegisterEdit()
        {
            // Here the custom QualaLinMemoEditViewInfo is registered, paired with the stock
            // MemoEditPainter for drawing.
            EditorRegistrationInfo.Default.Editors.Add(
                new EditorClassInfo("QualaLinMemoEdit",
                typeof (QualaLinMemoEdit),
                typeof (RepositoryItemQualaLinMemoEdit), 
                typeof(QualaLinMemoEditViewInfo), 
                new MemoEditPainter(), true));
        }

        public override string EditorTypeName
        {
            get { return "QualaLinMemoEdit"; }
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
