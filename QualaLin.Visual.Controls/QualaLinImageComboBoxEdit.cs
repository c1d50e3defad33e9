using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;


using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.Data;


namespace QualaLin.Visual.Controls
{
	/// <summary>
	/// Themed image combo box. The static constructor registers it under
	/// "QualaLinImageComboBoxEdit" before first use.
	/// </summary>
	[ToolboxItem(true), Designer(typeof(QualaLinImageComboBoxEditControlDesigner))]
	public class QualaLinImageComboBoxEdit : ImageComboBoxEdit
	{
		//---------------------------------------------------------------------

		/// <summary>
		/// Initializes the <see cref="QualaLinImageComboBoxEdit"/> class.
		/// </summary>
		static QualaLinImageComboBoxEdit()
		{
			// Registration is also triggered from the repository item, so it may run twice.
			RepositoryItemQualaLinImageComboBoxEdit.RegisterEdit();
		}
		//---------------------------------------------------------------------

		#region Constructors

		//---------------------------------------------------------------------
		/// <summary>
		/// Initializes a new instance of the <see cref="QualaLinImageComboBoxEdit"/> class.
		/// </summary>
		public QualaLinImageComboBoxEdit() 
		{
			// Appearance is set per instance after base construction.
			QualaLinSupport.ApplyAppearanceSettings(this);
		}
		//---------------------------------------------------------------------

		#endregion Constructors

		//---------------------------------------------------------------------
		/// <summary>
		/// Gets the properties.
		/// </summary>
		/// <value>The properties.</value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemQualaLinImageComboBoxEdit Properties 
		{
			// The cast relies on the editor being registered with
			// RepositoryItemQualaLinImageComboBoxEdit; any other item type throws.
			get { return (RepositoryItemQualaLinImageComboBoxEdit)base.Properties; }
		}
		//---------------------------------------------------------------------

		/// <summary>
		/// Gets the name of the editor type.
		/// </summary>
		/// <value>The name of the editor type.</value>
		//---------------------------------------------------------------------
		public override string EditorTypeName 
		{
			// Must equal the string in RegisterEdit and in the repository item's EditorTypeName.
			get { return "QualaLinImageComboBoxEdit"; }
		}
		//---------------------------------------------------------------------
	}


	/// <summary>
	/// Gives the registration a view-info type of its own and adds no behaviour.
	/// </summary>
	public class QualaLinImageComboBoxEditViewInfo : ImageComboBoxEditViewInfo
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="QualaLinImageComboBoxEditViewInfo"/> class.
		/// </summary>
		/// <param name="item">The item.</param>
		public QualaLinImageComboBoxEditViewInfo(RepositoryItem item) : base(item) { }
	}


	/// <summary>
	/// "RegisterEdit" in the attribute is looked up by name, so it must stay in step with the
	/// method below.
	/// </summary>
	[Designer(typeof(RepositoryItemQualaLinDesigner)), UserRepositoryItem("RegisterEdit")]
	public class RepositoryItemQualaLinImageComboBoxEdit : RepositoryItemImageComboBox
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RepositoryItemQualaLinImageComboBoxEdit"/> class.
		/// </summary>
        public RepositoryItemQualaLinImageComboBoxEdit()
        {
			// Theme applied when the item is created, including items made by designers and grids.
			QualaLinSupport.ApplyAppearanceSettings(this); 
		}

		/// <summary>
		/// Registering here too means the item works even if the editor class was never touched.
		/// </summary>
		static RepositoryItemQualaLinImageComboBoxEdit() { RegisterEdit(); }
		
		/// <summary>
		/// Registers the edit.
		/// </summary>
		//---------------------------------------------------------------------
		public static void RegisterEdit()
		{
			// All three type arguments and the name must agree with EditorTypeName. The stock
			// image combo painter is reused.
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
				"QualaLinImageComboBoxEdit", typeof(QualaLinImageComboBoxEdit), typeof(RepositoryItemQualaLinImageComboBoxEdit),
				typeof(QualaLinImageComboBoxEditViewInfo),
				new ImageComboBoxEditPainter(), true));
		}
		//---------------------------------------------------------------------
		
		/// <summary>
		/// Gets the name of the editor type.
		/// </summary>
		/// <value>The name of the editor type.</value>
		//---------------------------------------------------------------------
		public override string EditorTypeName { get { return "QualaLinImageComboBoxEdit"; } }
		//---------------------------------------------------------------------

		/// <summary>
		/// Called when [properties changed].
		/// </summary>
		//---------------------------------------------------------------------
		protected override void OnPropertiesChanged()
		{
			base.OnPropertiesChanged();
			// Reapplies the theme after each property change so read-only state keeps the house
			// look. The base update runs first so it is not overwritten.
			QualaLinSupport.ApplyAppearanceSettingsForReadOnlyHack(this);
		}
		//---------------------------------------------------------------------

	}
}
