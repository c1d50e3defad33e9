/*
 * A base user control that starts with the application's shared font, background and text colors.
 * It hides those three properties from the designer so they are neither shown nor written into
 * designer code. Derived controls therefore keep the shared look unless code sets them.
 */
#region System Directives.
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
#endregion

#region QualaLin Directives.
using QualaLin.NonVisual.Support;
#endregion

namespace QualaLin.Visual.Controls
{
    [ToolboxItem(false)]
    public class QualaLinUserControl : UserControl
    {
        #region Constructors
        public QualaLinUserControl()
            : base()
        {
            Font = AppController.Appearance.Fonts.Regular;
            BackColor = AppController.Appearance.Colors.ApplicationBackGround;
            ForeColor = AppController.Appearance.Colors.ControlText;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Hidden serialization stops the designer from writing the constructor's font into the
        /// form's code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Font Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }
        #endregion

        #region Protected Properties
        /// <summary>
        /// Treated as runtime only when a managed entry assembly exists; Assembly.GetEntryAssembly
        /// returns null when the process was started by unmanaged code.
        /// </summary>
        protected bool IsRuntimeMode { get { return (Assembly.GetEntryAssembly() != null); } }
        #endregion
    }
}
