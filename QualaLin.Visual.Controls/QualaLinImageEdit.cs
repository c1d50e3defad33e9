using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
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
	/// Themed image editor. The static constructor registers the editor type before any instance is
	/// built, so designers and repositories can find it by "QualaLinImageEdit".
	/// </summary>
	[ToolboxItem(true), Designer(typeof(QualaLinImageEditControlDesigner))]
	public class QualaLinImageEdit : ImageEdit
	{
		//---------------------------------------------------------------------

		/// <summary>
		/// Initializes the <see cref="QualaLinImageEdit"/> class.
		/// </summary>
		static QualaLinImageEdit()
		{
			// Both this type and the repository item call RegisterEdit from their static
			// constructors, so the same registration can be added twice.
			RepositoryItemQualaLinImageEdit.RegisterEdit();
		}
		//---------------------------------------------------------------------

		#region Constructors

		//---------------------------------------------------------------------
		/// <summary>
		/// Initializes a new instance of the <see cref="QualaLinImageEdit"/> class.
		/// </summary>
		public QualaLinImageEdit() 
		{
			// Theme settings are applied on each new instance, after the base constructor has run.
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
		public new RepositoryItemQualaLinImageEdit Properties 
		{
			// The cast holds only while the registration pairs this editor with
			// RepositoryItemQualaLinImageEdit; another item type here throws InvalidCastException.
			get { return (RepositoryItemQualaLinImageEdit)base.Properties; }
		}
		//---------------------------------------------------------------------

		/// <summary>
		/// Gets the name of the editor type.
		/// </summary>
		/// <value>The name of the editor type.</value>
		//---------------------------------------------------------------------
		public override string EditorTypeName 
		{
			// Must match the name given in RegisterEdit, or the repository cannot be paired with
			// this editor.
			get { return "QualaLinImageEdit"; }
		}
		//---------------------------------------------------------------------
	}


	/// <summary>
	/// Adds nothing to its base; it exists so the registration can name a view-info type of its
	/// own.
	/// </summary>
	public class QualaLinImageEditViewInfo : ImageEditViewInfo
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="QualaLinImageEditViewInfo"/> class.
		/// </summary>
		/// <param name="item">The item.</param>
		public QualaLinImageEditViewInfo(RepositoryItem item) : base(item) { }
	}


	/// <summary>
	/// The UserRepositoryItem attribute names the static method that registers this item; renaming
	/// RegisterEdit needs the same change here.
	/// </summary>
	[UserRepositoryItem("RegisterEdit"), Designer(typeof(RepositoryItemQualaLinDesigner))]
	public class RepositoryItemQualaLinImageEdit : RepositoryItemImageEdit
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RepositoryItemQualaLinImageEdit"/> class.
		/// </summary>
        public RepositoryItemQualaLinImageEdit()
        {
            QualaLinSupport.ApplyAppearanceSettings(this);
        }

		/// <summary>
		/// Registering from here too covers code that touches the repository item before the editor
		/// type.
		/// </summary>
		static RepositoryItemQualaLinImageEdit() { RegisterEdit(); }
		
		/// <summary>
		/// Registers the edit.
		/// </summary>
		//---------------------------------------------------------------------
		public static void RegisterEdit()
		{
			// The name, editor, repository item and view-info types must agree with EditorTypeName
			// in both classes. Blob painting is reused from the base editors.
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
				"QualaLinImageEdit", typeof(QualaLinImageEdit), typeof(RepositoryItemQualaLinImageEdit),
				typeof(QualaLinImageEditViewInfo),
				new BlobBaseEditPainter(), true));
		}
		//---------------------------------------------------------------------
		
		/// <summary>
		/// Gets the name of the editor type.
		/// </summary>
		/// <value>The name of the editor type.</value>
		//---------------------------------------------------------------------
		public override string EditorTypeName { get {return "QualaLinImageEdit";} }
		//---------------------------------------------------------------------

		/// <summary>
		/// Called when [properties changed].
		/// </summary>
		//---------------------------------------------------------------------
		protected override void OnPropertiesChanged()
		{
			base.OnPropertiesChanged();
			// Theme settings are reapplied after every property change so that a ReadOnly toggle
			// does not leave stale appearance. The base call runs first so its updates are not
			// overwritten.
			QualaLinSupport.ApplyAppearanceSettingsForReadOnlyHack(this);
		}
		//---------------------------------------------------------------------

	}
}
