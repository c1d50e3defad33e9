/*
 * A DevExpress lookup editor whose settings object is a custom repository item registered under
 * the name "QualaLinLookUpEdit". Registration links the editor class, the repository item, a view
 * info class and a ButtonEditPainter, and both static constructors call RegisterEdit. Both the
 * editor and the repository item report the same EditorTypeName. DevExpress matches that name to
 * the registration entry, which is how Properties ends up as RepositoryItemQualaLinLookUpEdit. The
 * repository item sets defaults for null text, lines, header, footer, search mode and popup. It
 * also reapplies QualaLinSupport appearance settings after every properties change.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.ComponentModel.Design;
using System.Drawing.Design;
using DevExpress.XtraEditors.Design;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Design;
using System.Windows.Forms;
using QualaLin.NonVisual.Support;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Drawing;

namespace QualaLin.Visual.Controls
{
    [ToolboxItem(true)]
    [Designer(typeof(QualaLinLookUpEditControlDesigner))]
    public class QualaLinLookUpEdit : LookUpEdit
    {
        /// <summary>
        /// Registers the editor name with DevExpress before the first instance is built, so that
        /// Properties is created as RepositoryItemQualaLinLookUpEdit.
        /// </summary>
        static QualaLinLookUpEdit ()
        {
            RepositoryItemQualaLinLookUpEdit.RegisterEdit();
        }

        public QualaLinLookUpEdit()
        {
            // Applies shared QualaLinSupport appearance settings to the editor instance. The
            // repository item also applies them to itself in its own constructor.
            QualaLinSupport.ApplyAppearanceSettings(this);


        }


        /// <summary>
        /// Hides the base Properties with a typed cast. Content serialization makes the designer
        /// write the repository item's individual settings rather than a new object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemQualaLinLookUpEdit Properties
        {
            get
            {
                return (RepositoryItemQualaLinLookUpEdit)base.Properties;
            }
        }

        /// <summary>
        /// Must equal the name passed to EditorClassInfo in RegisterEdit. DevExpress looks up the
        /// registration by this string to create the repository item and view info.
        /// </summary>
        public override string EditorTypeName
        {
            get { return "QualaLinLookUpEdit"; }
        }

    }

    /// <summary>
    /// Adds nothing to LookUpEditViewInfo. It exists so RegisterEdit can name a view info type of
    /// its own.
    /// </summary>
    public class QualaLinLookUpEditViewInfo : LookUpEditViewInfo
    {
        public QualaLinLookUpEditViewInfo(DevExpress.XtraEditors.Repository.RepositoryItem item) : base(item)
        {
        }
    }

    /// <summary>
    /// UserRepositoryItem names the static RegisterEdit method that DevExpress calls to register
    /// the editor.
    /// </summary>
    [Designer(typeof(RepositoryItemQualaLinDesigner))]
    [UserRepositoryItem("RegisterEdit")]
    public class RepositoryItemQualaLinLookUpEdit : RepositoryItemLookUpEdit
    {
        const string NULL_TEXT_STRING = "<Not Set>";

        private bool _isShowHeader = false;
        private bool _isShowFooter = false;

        public RepositoryItemQualaLinLookUpEdit()
        {
            QualaLinSupport.ApplyAppearanceSettings(this);

            // The DefaultValue on the NullText override matches this string, so an unchanged "<Not
            // Set>" is not written to designer code.
            NullText = NULL_TEXT_STRING;
            ShowLines = true;
            ShowFooter = false;
            // Both are false here, matching the initial values of _isShowHeader and _isShowFooter.
            ShowHeader = false;
            HeaderClickMode = DevExpress.XtraEditors.Controls.HeaderClickMode.AutoSearch;
            SearchMode = DevExpress.XtraEditors.Controls.SearchMode.OnlyInPopup;
            ImmediatePopup = true;
            PopupFormWidth = 10;
            PopupWidth = 100; 
        }

        /// <summary>
        /// Runs before the first use of the type. It also runs before the editor's static
        /// constructor calls RegisterEdit.
        /// </summary>
        static RepositoryItemQualaLinLookUpEdit()
        {
            RegisterEdit();
        }

        #region Custom Properties

        [Category("QualaLin")]
        [DefaultValue(false)]
        public bool IsShowHeader
        {
            get { return _isShowHeader; }
            set { ShowHeader = _isShowHeader = value; }
        }

        [Category("QualaLin")]
        [DefaultValue(false)]
        public bool IsShowFooter
        {
            get { return _isShowFooter; }
            set { ShowFooter = _isShowFooter = value; }
        }

        /// <summary>
        /// Overridden only to attach DefaultValue(NULL_TEXT_STRING). Reads and writes pass straight
        /// through to the base.
        /// </summary>
        [DefaultValue(NULL_TEXT_STRING)]
        public override string NullText
        {
            get
            {
                return base.NullText;
            }
            set
            {
                base.NullText = value;
            }
        }

        #endregion

        public static void RegisterEdit()
        {
            // Adds an entry linking the name "QualaLinLookUpEdit" to the editor, repository item
            // and view info types, drawn with a ButtonEditPainter.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("QualaLinLookUpEdit", typeof(QualaLinLookUpEdit), typeof(RepositoryItemQualaLinLookUpEdit), typeof(QualaLinLookUpEditViewInfo), new ButtonEditPainter(), true));
        }

        public override string EditorTypeName
        {
            get { return "QualaLinLookUpEdit"; }
        }

        /// <summary>
        /// The base notification runs first. Then
        /// QualaLinSupport.ApplyAppearanceSettingsForReadOnlyHack runs on every properties change,
        /// so its settings follow any property update.
        /// </summary>
        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();

            QualaLinSupport.ApplyAppearanceSettingsForReadOnlyHack(this);
        }
    }
}
