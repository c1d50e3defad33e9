/*
 * Edits one layout presentation that belongs to a layout definition. When the panel is shown, it
 * takes the entity and tag from the base class, sets the header caption, prepares a new record and
 * binds the editors to the entity data table. A toolbar button previews the typed XML on the grid,
 * and the chosen category turns that grid on or off.
 */
using System;
using System.Data;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.Visual.Controls;
using QualaLin.NonVisual.Support;


namespace QualaLin.Visual.Plugins.SystemPlugin
{
    public partial class PucLayoutPresentationEdit : PucBaseEntityEdit
    {
        #region Fields
        private LayoutPresentation _layoutPresentation;
        private LayoutDefinition _layoutDefinition;
        #endregion

        #region Constructors & Desstructor
        public PucLayoutPresentationEdit()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties
        #endregion

        #region Methods
        protected override void Initialize()
        {
            base.Initialize();

            // _entity and _objectTag come from the base class, and these casts throw if they hold
            // other types.
            _layoutPresentation = (LayoutPresentation)_entity;
            _layoutDefinition = (LayoutDefinition)_objectTag;
        }

        private void BindControls()
        {
            txtName.DataBindings.Add("EditValue", _entityDataTable, "Name");
            txtDescription.DataBindings.Add("EditValue", _entityDataTable, "Description");

            DataTable dtLayoutCategory = LayoutCategory.DataTable;
            lkpLayoutCategory.Properties.DataSource = dtLayoutCategory;
            // Limits the dropdown height to the number of categories; for example, 3 categories
            // and a DropDownRows of 7 give 3 rows.
            lkpLayoutCategory.Properties.DropDownRows = Math.Min(dtLayoutCategory.Rows.Count, lkpLayoutCategory.Properties.DropDownRows);

            // The lookup's DataSource is set above, so the bound LayoutCategoryId can match its Id
            // column and show the Name.
            lkpLayoutCategory.DataBindings.Add("EditValue", _entityDataTable, "LayoutCategoryId");
            memoPresentationXml.DataBindings.Add("EditValue", _entityDataTable, "PresentationXml");
            memoTag.DataBindings.Add("EditValue", _entityDataTable, "Tag");
        }

        private void PucLayoutPresentationEdit_Showing(object aSender)
        {
            // Runs on Showing, so both fields are set before the header and the bindings use them.
            Initialize();

            qualaLinHeader.Caption = _layoutDefinition.Name;

            if (_editMode == EditMode.AddNew)
            {
                _layoutPresentation.LayoutDefinitionId = _layoutDefinition.Id;

                // A new record is named "<Default>" only when the definition has no presentation
                // of that name for its category.
                if (_layoutDefinition.Presentations["<Default>", _layoutPresentation.LayoutCategory] == null)
                {
                    _layoutPresentation.Name = "<Default>";
                }
            }

            BindControls();
        }

        private void barButtonTestPresentation_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Applies the memo text as it stands, so the XML can be previewed without being saved.
            gridPresentation.GridLayoutXml = memoPresentationXml.Text;
        }

        private void lkpLayoutCategory_EditValueChanged(object sender, EventArgs e)
        {
            // Enables the preview grid only for the Grid category; any other category
            // disables it. The cast assumes EditValue holds a LayoutCategoryEnum value, so a null
            // value throws here.
            gridPresentation.Enabled = ((LayoutCategoryEnum)lkpLayoutCategory.EditValue == LayoutCategoryEnum.Grid);
        }
        #endregion
    }
}
