using System;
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
	/// Themed date editor whose repository item sets a lower date bound of 1 January 1900.
	/// </summary>
	[ToolboxItem(true), Designer(typeof(QualaLinDateEditControlDesigner))]
	public class QualaLinDateEdit : DateEdit
	{
		//---------------------------------------------------------------------

		/// <summary>
		/// Initializes the <see cref="QualaLinDateEdit"/> class.
		/// </summary>
		static QualaLinDateEdit()
		{
			// Registration under "QualaLinDateEdit" must happen before designers or repositories
			// ask for the type.
			RepositoryItemQualaLinDateEdit.RegisterEdit();
		}
		//---------------------------------------------------------------------

		#region Constructors

		//---------------------------------------------------------------------
		/// <summary>
		/// Initializes a new instance of the <see cref="QualaLinDateEdit"/> class.
		/// </summary>
		public QualaLinDateEdit() 
		{
			// Per-instance theme, applied after base construction.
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
		public new RepositoryItemQualaLinDateEdit Properties 
		{
			// Throws if the registered repository item is not RepositoryItemQualaLinDateEdit.
			get { return (RepositoryItemQualaLinDateEdit)base.Properties; }
		}
		//---------------------------------------------------------------------

		/// <summary>
		/// Gets the name of the editor type.
		/// </summary>
		/// <value>The name of the editor type.</value>
		//---------------------------------------------------------------------
		public override string EditorTypeName 
		{
			// Must match the registration string.
			get { return "QualaLinDateEdit"; }
		}
		//---------------------------------------------------------------------
	}


	/// <summary>
	/// Empty subclass so the registration can name its own view-info type.
	/// </summary>
	public class QualaLinDateEditViewInfo : DateEditViewInfo
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="QualaLinDateEditViewInfo"/> class.
		/// </summary>
		/// <param name="item">The item.</param>
		public QualaLinDateEditViewInfo(RepositoryItem item) : base(item) { }
	}


	/// <summary>
	/// The attribute finds RegisterEdit by its name string.
	/// </summary>
	[Designer(typeof(RepositoryItemQualaLinDesigner)), UserRepositoryItem("RegisterEdit")]
	public class RepositoryItemQualaLinDateEdit : RepositoryItemDateEdit
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RepositoryItemQualaLinDateEdit"/> class.
		/// </summary>
		public RepositoryItemQualaLinDateEdit()
		{
			QualaLinSupport.ApplyAppearanceSettings(this);
            // Every new item starts with the 1900 lower bound, replacing the base default.
            MinValue = MinimumDateValue;
		}

        /// <summary>
        /// Also registers from the item side, so registration can run twice.
        /// </summary>
        static RepositoryItemQualaLinDateEdit() { RegisterEdit(); }
        /// <summary>
        /// Browsable has no effect on a private member.
        /// </summary>
        [Browsable(false)]
        private DateTime MinimumDateValue
        {
            // Parsed with the current culture. Under month-first and day-first cultures alike,
            // "1/1/1900" is 1 January 1900.
            get { return DateTime.Parse("1/1/1900");}
        }
        /// <summary>
        /// Hides the base property with plain pass-through accessors, so the ShouldSerialize member
        /// below applies to it.
        /// </summary>
        public new DateTime MinValue
        {
            get
            {
                return base.MinValue;
            }
            set
            {
                base.MinValue = value;
            }
            
        }

        /// <summary>
        /// By the ShouldSerialize naming convention, false means the designer never writes MinValue
        /// to code, so the constructor's 1900 bound is what each item gets.
        /// </summary>
        private bool ShouldSerializeMinValue
        {
            get { return false; }
        }
        
		/// <summary>
		/// Registers the edit.
		/// </summary>
		//---------------------------------------------------------------------
		public static void RegisterEdit()
		{
			// Name and types must agree with EditorTypeName. The plain button-edit painter draws
			// the drop-down button.
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
                "QualaLinDateEdit", typeof(QualaLinDateEdit), typeof(RepositoryItemQualaLinDateEdit),
				typeof(QualaLinDateEditViewInfo),
				new ButtonEditPainter(), true));
		}
		//---------------------------------------------------------------------
		
		/// <summary>
		/// Gets the name of the editor type.
		/// </summary>
		/// <value>The name of the editor type.</value>
		//---------------------------------------------------------------------
        public override string EditorTypeName { get { return "QualaLinDateEdit"; } }
		//---------------------------------------------------------------------

		/// <summary>
		/// Called when [properties changed].
		/// </summary>
		//---------------------------------------------------------------------
		protected override void OnPropertiesChanged()
		{
			base.OnPropertiesChanged();
			// Theme reapplied after each property change, after the base update so it is not
			// overwritten.
			QualaLinSupport.ApplyAppearanceSettingsForReadOnlyHack(this);
		}
		//---------------------------------------------------------------------

	}
}
