/*
 * DevExpress TimeEdit editor with a matching repository item, registered under the name
 * "QualaLinTimeEdit" so grids and the designer can create it by that name. Both static
 * constructors call RegisterEdit, and both instance constructors apply QualaLin appearance
 * settings. The repository item also reapplies a read-only appearance after each property change.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Registrator;
using DevExpress.LookAndFeel;

namespace QualaLin.Visual.Controls
{
	/// <summary>
	/// Summary description for QualaLinTimeEdit.
	/// </summary>
	[System.ComponentModel.ToolboxItem(true), System.ComponentModel.Designer(typeof(QualaLinTimeEditControlDesigner))]
	public class QualaLinTimeEdit : TimeEdit
	{
		/// <summary>
		/// The static constructor registers the editor before any instance exists, so the grid and
		/// designer can resolve the "QualaLinTimeEdit" type name.
		/// </summary>
		static QualaLinTimeEdit()
		{
			RepositoryItemQualaLinTimeEdit.RegisterEdit();
		}

		public QualaLinTimeEdit()
		{
			// The editor starts with default(DateTime), which is DateTime.MinValue, rather than an
			// empty value.
			EditValue = default(DateTime);

			QualaLinSupport.ApplyAppearanceSettings(this);
			LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
		}
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public new RepositoryItemQualaLinTimeEdit Properties
		{
			get
			{
				// The cast works because the base creates its Properties object from the
				// registration that EditorTypeName names, which is RepositoryItemQualaLinTimeEdit.
				return (RepositoryItemQualaLinTimeEdit)base.Properties;
			}
		}
		public override string EditorTypeName
		{
			get
			{
				// Must match the name used in RegisterEdit and in the repository item's
				// EditorTypeName, or the lookup fails.
				return "QualaLinTimeEdit";
			}
		}
	}
	public class QualaLinTimeEditViewInfo: BaseSpinEditViewInfo
	{
		public QualaLinTimeEditViewInfo(RepositoryItem item): base(item)
		{
		}
	}
	/// <summary>
	/// Summary description for RepositoryItemQualaLinTimeEdit.
	/// </summary>
	[UserRepositoryItem("RegisterEdit"), System.ComponentModel.Designer(typeof(RepositoryItemQualaLinDesigner))]
	public class RepositoryItemQualaLinTimeEdit: RepositoryItemTimeEdit
	{
		public RepositoryItemQualaLinTimeEdit()
		{
			QualaLinSupport.ApplyAppearanceSettings(this);
		}

		static RepositoryItemQualaLinTimeEdit()
		{
			RegisterEdit();
		}

		public static void RegisterEdit()
		{
			// Ties the name to the editor class, this repository item, BaseSpinEditViewInfo as the
			// view info and a ButtonEditPainter.
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("QualaLinTimeEdit", typeof(QualaLinTimeEdit), typeof(RepositoryItemQualaLinTimeEdit), typeof(BaseSpinEditViewInfo), new DevExpress.XtraEditors.Drawing.ButtonEditPainter(), true));
		}
		public override string EditorTypeName
		{
			get
			{
				return "QualaLinTimeEdit";
			}
		}

		protected override void OnPropertiesChanged()
		{
			base.OnPropertiesChanged ();
		
			// Runs after the base handling on every property change, so the read-only appearance
			// adjustment is reapplied each time.
			QualaLinSupport.ApplyAppearanceSettingsForReadOnlyHack(this);
		}
	}
}
