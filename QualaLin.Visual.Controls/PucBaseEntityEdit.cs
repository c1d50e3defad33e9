using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DevExpress.XtraEditors.Repository;

using QualaLin.NonVisual.Support;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.Visual.Core;

namespace QualaLin.Visual.Controls
{
	/// <summary>
	/// An empty PUC base class for each PUC that provides Entity functionality for adding
	/// new entities or modifying existing entities.
	/// </summary>
	[ToolboxItem(false)]
	public class PucBaseEntityEdit:PluggableUserControlBase
	{
		/// <summary>
		/// The entity currently in process.
		/// </summary>
		protected Entity _entity;
		/// <summary>
		/// The data table of the entity currently in process.
		/// </summary>
		protected DataTable _entityDataTable;
		/// <summary>
		/// The PUC specific object tag given by the calling PUC (e.g. the BS module).
		/// </summary>
		protected object _objectTag;
		/// <summary>
		/// Shared from the calling parent form.
		/// </summary>
		protected BusinessObjectIntegrator _businessObjectIntegrator;
		/// <summary>
		/// The edit mode for the entity that shall be processed.
		/// </summary>
		protected EditMode _editMode;

		private void InitializeComponent()
		{
			// 
			// PucBaseEntityEdit
			// 
			this.Name = "PucBaseEntityEdit";
			this.CanUnloadQuery += new CancelEventHandler(this.PucBaseEntityEdit_CanUnloadQuery);

		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public PucBaseEntityEdit()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Initializes the PUC before any bindings are added. Bindings are added after this
		/// call in Initialize().
		/// </summary>
		protected virtual void Initialize()
		{
			// Common assignments for each E(xtended) PUC
			EditEntityParameters editParams = (EditEntityParameters)Parameters;
			// The cast assumes Parameters is always an EditEntityParameters; any other parameter
			// type throws InvalidCastException before any field is set.
			_businessObjectIntegrator = editParams.BusinessObjectIntegrator;	// assignment
			_entity = _businessObjectIntegrator.CurrentEntity;	//the entity to edit
			// _entity is dereferenced here without a null check, so the later null test on _entity
			// for the tooltip can never be reached with a null entity.
			_entityDataTable = _entity.EntitySet.DataTable;			// local alias
			_editMode = editParams.EditMode;
			_objectTag = editParams.ObjectTag;					//the PUC specific object tag

			// this is required to bind against the current business object entity (DataMember)!
			this.BindingContext = _businessObjectIntegrator.BindingContext;

			// Ensure no managed documents with source FILE are still cached from previous editing sessions.
			_businessObjectIntegrator.ClearManagedDocumentStorage();

			// Add hint to entity info button
			if (FooterControl != null && FooterControl.InfoButton != null && _entity != null)
				FooterControl.ToolTip.SetToolTip(FooterControl.InfoButton, _entity.SystemInfo);
		}

		/// <summary>
		/// Initializes the IEntityDocumentsViewer.
		/// </summary>
		/// <param name="aDocumentsViewer"></param>
		protected void InitializeDocumentViewer(IEntityDocumentsViewer aDocumentsViewer)
		{
			aDocumentsViewer.Initialize(_businessObjectIntegrator);
		}
		
		/// <summary>
		/// Validates the entity's member data and shows a message box.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PucBaseEntityEdit_CanUnloadQuery(object sender, CancelEventArgs e)
		{
			// Validation and saving run only when the dialog closes with OK; Cancel or any other
			// result unloads without touching the entity.
			if (PluginItem.ModalFormDialogResult == DialogResult.OK)
				e.Cancel = !IsEntitySetValid();
		}

		/// <summary>
		/// Must be overridden for more sophisticated validation. In most cases two steps are needed:
		/// <code>
		/// if (_businessObjectIntegrator.IsAutoSaveEntityChanges) _businessObjectIntegrator.FinishEntityEdit();	//first is edit finished;
		/// if (_businessObjectIntegrator.IsAutoValidateEntity) isValid = _businessObjectIntegrator.IsEntityValid(true);  //then validate
		/// if (isValid && _businessObjectIntegrator.DataModifySettings.IsPersistAfterModify) {
		///		_businessObjectIntegrator.PersistEntityChanges(_editMode);
		///		isValid = !_entity.EntitySet.HasErrors;		//because HasErrors was cleared durinng PersistEntityChages()
		/// }
		/// </code>
		/// </summary>
		/// <returns>True if the entity can be safely closed.</returns>
		protected virtual bool IsEntitySetValid()
		{
			// Do not use "SubEditEntitySynchronizer.IsStopEdit()"
			bool isValid = true;
			// Pending edits are ended first so the validation below sees the values currently
			// typed into the bound controls.
			if (_businessObjectIntegrator.IsAutoSaveEntityChanges) _businessObjectIntegrator.FinishEntityEdit();
			// When auto validation is off, isValid stays true and the entity goes straight on to
			// persisting.
			if (_businessObjectIntegrator.IsAutoValidateEntity) isValid = _businessObjectIntegrator.IsEntityValid(true);
			if (isValid && _businessObjectIntegrator.DataModifySettings.IsPersistAfterModify)
			{	
				// Persisting runs only after a successful validation, so an invalid entity is
				// never written.
				_businessObjectIntegrator.PersistEntityChanges(_editMode);
				// Errors are read again after persisting because persisting clears them; any error
				// it reports keeps the dialog open.
				isValid = !_entity.EntitySet.HasErrors;	//because HasErrors was cleared durinng PersistEntityChages()
			}
			return isValid;
		}
		
		/// <summary>
		/// Adds a simple Binding for e.g a TextBox's Text property without formatting handlers.
		/// </summary>
		/// <param name="aControl">The control to bind.</param>
		/// <param name="aDataMember">The name of the DataColumn.</param>
		/// <returns>The binding for customization</returns>
		protected Binding AddBinding(Control aControl, string aDataMember)
		{
			return AddBinding(aControl, aDataMember, BindingHandler.None);
		}

		/// <summary>
		/// Adds a Binding for e.g a TextBox's Text property.
		/// </summary>
		/// <param name="aControl">The control to bind.</param>
		/// <param name="aDataMember">The name of the DataColumn.</param>
		/// <param name="aBindingHandler">The binding handler type for configuring parsing and formatting behavior.</param>
		/// <returns>The binding for customization</returns>
		protected Binding AddBinding(Control aControl, string aDataMember, BindingHandler aBindingHandler)
		{
			// For value formatting see the Format and Parse event handler for DataBindings
			Binding binding = new Binding("EditValue", _entityDataTable, aDataMember);
			// The column is looked up before the binding is added, so an unknown member name
			// throws here rather than failing later inside data binding.
			DataColumn column = _entityDataTable.Columns[aDataMember];
			Type columnType = (column != null ? column.DataType : null);

			// check column existence
			if (column == null)
				throw new ApplicationException(string.Format("Column '{0}' is not part of the table.", aDataMember));

			// Disable edit control for readonly columns
			if (column.ReadOnly && aControl is DevExpress.XtraEditors.BaseEdit)
				(aControl as DevExpress.XtraEditors.BaseEdit).Properties.ReadOnly = true;
			// Set max length for edit controls
			if (aControl is DevExpress.XtraEditors.TextEdit && column.MaxLength > -1)
				(aControl as DevExpress.XtraEditors.TextEdit).Properties.MaxLength = column.MaxLength;
			// DropDownRows != lookup table count produces more trouble than benefits
			if (aControl is DevExpress.XtraEditors.LookUpEdit)
			{
				DevExpress.XtraEditors.LookUpEdit lookupControl = (DevExpress.XtraEditors.LookUpEdit)aControl;
				if (lookupControl.Properties.DataSource is DataTable)
				{
					DataTable dtLut = (DataTable)lookupControl.Properties.DataSource;
					// The drop-down height is trimmed to the lookup row count; with 3 rows and
					// DropDownRows of 7 it becomes 3. Only DataTable sources are handled, other
					// data sources keep their setting.
					if (lookupControl.Properties.DropDownRows > dtLut.Rows.Count) lookupControl.Properties.DropDownRows = dtLut.Rows.Count;
				}
			}

			// The empty-to-DBNull parser is attached only to nullable columns; on a non-nullable
			// column an empty value is passed on unchanged.
			if (aBindingHandler == BindingHandler.TreatEmptyValueAsDBNull && column.AllowDBNull)
				binding.Parse += new ConvertEventHandler(this.BindingValueParse);

			// The binding targets the EditValue property, so the control must expose EditValue, as
			// DevExpress editors do.
			aControl.DataBindings.Add(binding);
			return binding;
		}

		/// <summary>
		/// Converts an empty value to DBNull.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="aConvertEventArgs"></param>
		private void BindingValueParse(object sender, ConvertEventArgs aConvertEventArgs)
		{
			// A null value and any value whose text is empty both become DBNull.Value.
			if (aConvertEventArgs.Value == null || aConvertEventArgs.Value.ToString() == string.Empty)
				aConvertEventArgs.Value = DBNull.Value;
		}
	}
}
