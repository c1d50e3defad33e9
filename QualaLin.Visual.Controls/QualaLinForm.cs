/*
 * Base form whose font, back colour and fore colour come from the application's appearance
 * settings when it is constructed. It hides those three properties from the property browser and
 * from designer serialization, so derived forms do not write fixed values into their designer code
 * and keep using the shared appearance.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Controls
{
	public class QualaLinForm : System.Windows.Forms.Form
	{
		public QualaLinForm()
		{
			base.Font = AppController.Appearance.Fonts.Regular;
			base.BackColor = AppController.Appearance.Colors.ApplicationBackGround;
			base.ForeColor = AppController.Appearance.Colors.ControlText;
		}

		/// <summary>
		/// The override exists only to carry the two attributes; get and set pass straight through
		/// to the base. BackColor and ForeColor below follow the same pattern.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override Font Font
		{	
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}
	

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
			}
		}
	
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}	

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // QualaLinForm
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(292, 271);
            this.Name = "QualaLinForm";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
