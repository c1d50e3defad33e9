/*
 * A WinForms user control for editing a layout definition's name, application name, query
 * statement and version, using editors bound to the base class's entity data table. The
 * constructor only builds and places the controls. When the control is shown, the Showing handler
 * calls Initialize, which runs the base setup, casts the entity and then adds the bindings. The
 * Edit Query button hands the cast entity by reference to the query editor. OK and Cancel have no
 * click handlers and act through their DialogResult values and the accept and cancel button
 * settings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using QualaLin.BusinessObjects;
using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Controls;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
	/// <summary>
	/// Summary description for PucLayoutDefinitionEdit.
	/// </summary>
	public class PucLayoutDefinitionEdit : QualaLin.Visual.Controls.PucBaseEntityEdit
	{
		#region Member variables

		private QualaLinFooter qualaLinFooter;
		private QualaLinButton btnOk;
		private QualaLinButton btnCancel;
		private QualaLinHeader qualaLinHeader;
		private QualaLinGroupControl qualaLinGroupControl;
		private QualaLinLabel lblName;
		private QualaLinTextEdit txtName;
		private QualaLinLabel lblApplicationName;
		private QualaLinTextEdit txtApplicationName;
		private QualaLinLabel lblQueryStatement;
		private QualaLinMemoEdit memoQueryStatement;
		private QualaLinLabel lblLayoutVersion;
		private QualaLinTextEdit txtLayoutVersion;
		private QualaLinButton btnEditQuery;
		/// <summary>
		/// Cast from the base entity in Initialize; null until the control is first shown.
		/// </summary>
		private LayoutDefinition _layoutDefinition;
		#endregion

		/// <summary>
		/// Declared with new rather than override, so it hides the base member and runs only
		/// through calls made on this type, as in the constructor below.
		/// </summary>
		private new void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PucLayoutDefinitionEdit));
			this.qualaLinFooter = new QualaLin.Visual.Controls.QualaLinFooter();
			this.btnCancel = new QualaLin.Visual.Controls.QualaLinButton();
			this.btnOk = new QualaLin.Visual.Controls.QualaLinButton();
			this.qualaLinHeader = new QualaLin.Visual.Controls.QualaLinHeader();
			this.qualaLinGroupControl = new QualaLin.Visual.Controls.QualaLinGroupControl();
			this.btnEditQuery = new QualaLin.Visual.Controls.QualaLinButton();
			this.lblLayoutVersion = new QualaLin.Visual.Controls.QualaLinLabel();
			this.txtLayoutVersion = new QualaLin.Visual.Controls.QualaLinTextEdit();
			this.lblQueryStatement = new QualaLin.Visual.Controls.QualaLinLabel();
			this.memoQueryStatement = new QualaLin.Visual.Controls.QualaLinMemoEdit();
			this.lblApplicationName = new QualaLin.Visual.Controls.QualaLinLabel();
			this.txtApplicationName = new QualaLin.Visual.Controls.QualaLinTextEdit();
			this.lblName = new QualaLin.Visual.Controls.QualaLinLabel();
			this.txtName = new QualaLin.Visual.Controls.QualaLinTextEdit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).BeginInit();
			this.qualaLinFooter.SuspendLayout();
			this.qualaLinGroupControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtLayoutVersion.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoQueryStatement.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtApplicationName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// qualaLinFooter
			// 
			this.qualaLinFooter.ComponentHost = this;
			this.qualaLinFooter.Controls.Add(this.btnCancel);
			this.qualaLinFooter.Controls.Add(this.btnOk);
			this.qualaLinFooter.Location = new System.Drawing.Point(0, 312);
			this.qualaLinFooter.Name = "qualaLinFooter";
			this.qualaLinFooter.Size = new System.Drawing.Size(373, 37);
			this.qualaLinFooter.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.ButtonSize = QualaLin.Visual.Controls.QualaLinButtonSize.Custom;
			this.btnCancel.CustomImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.CustomImage")));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(276, 7);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(86, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = " Cancel";
			this.btnCancel.ToolTipText = "";
			// 
			// btnOk
			// 
			this.btnOk.ButtonSize = QualaLin.Visual.Controls.QualaLinButtonSize.Custom;
			this.btnOk.CustomImage = ((System.Drawing.Image)(resources.GetObject("btnOk.CustomImage")));
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(184, 7);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(86, 24);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = " OK";
			this.btnOk.ToolTipText = "";
			// 
			// qualaLinHeader
			// 
			this.qualaLinHeader.ComponentHost = this;
			this.qualaLinHeader.Image = ((System.Drawing.Image)(resources.GetObject("qualaLinHeader.Image")));
			this.qualaLinHeader.Location = new System.Drawing.Point(0, 0);
			this.qualaLinHeader.Name = "qualaLinHeader";
			this.qualaLinHeader.Size = new System.Drawing.Size(373, 42);
			// 
			// qualaLinGroupControl
			// 
			this.qualaLinGroupControl.CaptionType = QualaLin.Visual.Controls.QualaLinGroupControlCaptionType.None;
			this.qualaLinGroupControl.Controls.Add(this.btnEditQuery);
			this.qualaLinGroupControl.Controls.Add(this.lblLayoutVersion);
			this.qualaLinGroupControl.Controls.Add(this.txtLayoutVersion);
			this.qualaLinGroupControl.Controls.Add(this.lblQueryStatement);
			this.qualaLinGroupControl.Controls.Add(this.memoQueryStatement);
			this.qualaLinGroupControl.Controls.Add(this.lblApplicationName);
			this.qualaLinGroupControl.Controls.Add(this.txtApplicationName);
			this.qualaLinGroupControl.Controls.Add(this.lblName);
			this.qualaLinGroupControl.Controls.Add(this.txtName);
			this.qualaLinGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.qualaLinGroupControl.GroupControlType = QualaLin.Visual.Controls.QualaLinGroupControlType.Default;
			this.qualaLinGroupControl.Location = new System.Drawing.Point(0, 42);
			this.qualaLinGroupControl.Name = "qualaLinGroupControl";
			this.qualaLinGroupControl.Size = new System.Drawing.Size(373, 270);
			this.qualaLinGroupControl.TabIndex = 0;
			// 
			// btnEditQuery
			// 
			this.btnEditQuery.ButtonSize = QualaLin.Visual.Controls.QualaLinButtonSize.Custom;
			this.btnEditQuery.CustomImage = ((System.Drawing.Image)(resources.GetObject("btnEditQuery.CustomImage")));
			this.btnEditQuery.Location = new System.Drawing.Point(275, 238);
			this.btnEditQuery.Name = "btnEditQuery";
			this.btnEditQuery.Size = new System.Drawing.Size(86, 20);
			this.btnEditQuery.TabIndex = 8;
			this.btnEditQuery.Text = " Edit Query";
			this.btnEditQuery.ToolTipText = "";
			this.btnEditQuery.Click += new System.EventHandler(this.btnEditQuery_Click);
			// 
			// lblLayoutVersion
			// 
			this.lblLayoutVersion.Location = new System.Drawing.Point(11, 238);
			this.lblLayoutVersion.Name = "lblLayoutVersion";
			this.lblLayoutVersion.Size = new System.Drawing.Size(59, 20);
			this.lblLayoutVersion.TabIndex = 6;
			this.lblLayoutVersion.Text = "Version";
			// 
			// txtLayoutVersion
			// 
			this.txtLayoutVersion.Location = new System.Drawing.Point(73, 238);
			this.txtLayoutVersion.Name = "txtLayoutVersion";
			this.txtLayoutVersion.Size = new System.Drawing.Size(48, 20);
			this.txtLayoutVersion.TabIndex = 7;
			// 
			// lblQueryStatement
			// 
			this.lblQueryStatement.Location = new System.Drawing.Point(11, 63);
			this.lblQueryStatement.Name = "lblQueryStatement";
			this.lblQueryStatement.Size = new System.Drawing.Size(59, 20);
			this.lblQueryStatement.TabIndex = 4;
			this.lblQueryStatement.Text = "Query";
			// 
			// memoQueryStatement
			// 
			this.memoQueryStatement.EditValue = "";
			this.memoQueryStatement.Location = new System.Drawing.Point(73, 64);
			this.memoQueryStatement.Name = "memoQueryStatement";
			this.memoQueryStatement.Size = new System.Drawing.Size(288, 168);
			this.memoQueryStatement.TabIndex = 5;
			// 
			// lblApplicationName
			// 
			this.lblApplicationName.Location = new System.Drawing.Point(11, 38);
			this.lblApplicationName.Name = "lblApplicationName";
			this.lblApplicationName.Size = new System.Drawing.Size(59, 20);
			this.lblApplicationName.TabIndex = 2;
			this.lblApplicationName.Text = "Application";
			// 
			// txtApplicationName
			// 
			this.txtApplicationName.Location = new System.Drawing.Point(73, 38);
			this.txtApplicationName.Name = "txtApplicationName";
			this.txtApplicationName.Size = new System.Drawing.Size(288, 20);
			this.txtApplicationName.TabIndex = 3;
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(11, 12);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(59, 20);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Name";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(73, 12);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(288, 20);
			this.txtName.TabIndex = 1;
			// 
			// PucLayoutDefinitionEdit
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.qualaLinGroupControl);
			this.Controls.Add(this.qualaLinHeader);
			this.Controls.Add(this.qualaLinFooter);
			this.Name = "PucLayoutDefinitionEdit";
			this.Size = new System.Drawing.Size(373, 349);
			this.Showing += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucLayoutDefinitionEdit_Showing);
			((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).EndInit();
			this.qualaLinFooter.ResumeLayout(false);
			this.qualaLinFooter.PerformLayout();
			this.qualaLinGroupControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtLayoutVersion.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoQueryStatement.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtApplicationName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#region Destructor
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Constructors
		public PucLayoutDefinitionEdit()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion

		#region Overrides

		protected override void Initialize()
		{
			base.Initialize ();

			// The cast throws if the edited entity is not a LayoutDefinition, so this control only
			// edits layout definitions.
			_layoutDefinition = (LayoutDefinition) _entity;

			// Binding happens after the base initialization, because it needs the entity data
			// table that initialization prepares.
			BindControls();
		}

		#endregion

		#region Methods

		private void BindControls()
		{
			// Each call adds a new binding, so running Initialize twice on one control would add
			// an "EditValue" binding that already exists.
			txtName.DataBindings.Add("EditValue", _entityDataTable, "Name");
			// Column names must match the entity data table exactly, or adding the binding fails.
			txtApplicationName.DataBindings.Add("EditValue", _entityDataTable, "ApplicationName");
			memoQueryStatement.DataBindings.Add("EditValue", _entityDataTable, "QueryStatement");
			txtLayoutVersion.DataBindings.Add("EditValue", _entityDataTable, "LayoutVersion");
		}

		#endregion

		#region Event Handlers

		private void PucLayoutDefinitionEdit_Showing(object aSender)
		{
			// Entity loading and binding run when the control is shown, not when it is
			// constructed.
			Initialize ();
		}

		private void btnEditQuery_Click(object sender, System.EventArgs e)
		{
			// The query editor starts from an empty parameter collection, and any parameters it
			// returns are not kept.
			LayoutQueryParameterCollection qParams = new LayoutQueryParameterCollection();
			
			// Passing by ref lets the editor assign a different object to _layoutDefinition. The
			// bindings stay on _entityDataTable, not on this field.
			FrmQueryEditor.Edit(this, ref _layoutDefinition, ref qParams);
		}
		#endregion

	}
}
