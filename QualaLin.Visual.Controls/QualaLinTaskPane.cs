/*
 * A Panel that fills its parent with the application background color, together with a designer
 * for it. The designer adds an "Add Group" verb that creates a group control inside the pane. It
 * also hides the general appearance properties and, when the pane's flag is on, draws a dashed
 * boundary at design time. A separate collection holds LayoutQueryParameter items, looked up by
 * index or by name without regard to case; a name lookup throws when no item matches.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.LookAndFeel;
using QualaLin.NonVisual.Support;
using System.Drawing;

namespace QualaLin.Visual.Controls
{
    [ToolboxBitmap(typeof(QualaLinTaskPane), "QualaLinCoreControls.Images.QualaLinTaskPane.bmp")]
    [Designer(typeof(QualaLinTaskPaneDesigner))]
    public class QualaLinTaskPane : Panel
    {
        /// <summary>
        /// Read by the designer to decide whether to draw the dashed boundary; it has no effect at
        /// run time.
        /// </summary>
        private bool _isDesignTimeBoundaryLineVisible = true;

        public QualaLinTaskPane()
        {
            BackColor = AppController.Appearance.Colors.ApplicationBackGround;
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Hidden serialization keeps the value out of generated designer code. The setter calls
        /// Invalidate so the boundary appears or disappears at once.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("QualaLin"), Description("Show or hide the client area boundary at design time. Design-time only property."), DefaultValue(true)]
        public bool IsDesignTimeBoundaryLineVisible
        {
            get {return _isDesignTimeBoundaryLineVisible; }
            set
            {
                _isDesignTimeBoundaryLineVisible = value;
                Invalidate();
            }
        }

        #region --- Overrides ---

        /// <summary>
        /// The DefaultValue matches the constructor's Fill, so the designer does not write Dock out
        /// unless it is changed.
        /// </summary>
        [DefaultValue(DockStyle.Fill)]
        public override DockStyle Dock
        {
            get { return base.Dock; }
            set { base.Dock = value; }
        }
        #endregion
    }

    public class QualaLinTaskPaneDesigner : ParentControlDesigner
    {
        private DesignerVerbCollection _designerVerbs;
        private DesignerVerb _dvAddGroup;
        private System.ComponentModel.Design.IDesignerHost _designerHost;

        /// <summary>
        /// Fetches the host service on first use and caches it for later calls.
        /// </summary>
        private System.ComponentModel.Design.IDesignerHost DesignerHost
        {
            get
            {
                return _designerHost == null ?
                    _designerHost = (System.ComponentModel.Design.IDesignerHost)GetService(typeof(System.ComponentModel.Design.IDesignerHost)) :
                    _designerHost;
            }
        }

        public QualaLinTaskPaneDesigner()
        {
            _designerVerbs = new DesignerVerbCollection();
            _dvAddGroup = new DesignerVerb("Add Group", new EventHandler(AddGroup));
            _designerVerbs.Add(_dvAddGroup);
        }

        #region --- Overrides ---

        public override DesignerVerbCollection Verbs
        {
            get {return _designerVerbs;}
        }

        #endregion

        #region --- Event handlers ---

        /// <summary>
        /// Creating the group through the designer host puts it in the design container, so it is
        /// sited, selectable and serialized. Adding it to Controls then places it inside the pane.
        /// </summary>
        private void AddGroup(object sender, EventArgs e)
        {
            QualaLinTaskPaneGroupControl qualaLinTaskPaneGroupControl = (QualaLinTaskPaneGroupControl)DesignerHost.CreateComponent(typeof(QualaLinTaskPaneGroupControl));
            DesignedControl.Controls.Add(qualaLinTaskPaneGroupControl);
        }
        #endregion --- Event handlers ---

        private QualaLinTaskPane DesignedControl
        {
            get {return (QualaLinTaskPane)Control;}
        }

        /// <summary>
        /// The general names are removed before the base class processes the dictionary.
        /// </summary>
        protected override void PostFilterProperties(IDictionary aProperties)
        {
            base.PostFilterProperties(QualaLinSupport.FilterGeneralProperties(aProperties));
        }

        //Called when the adorner glyphs need to be redrawn.
        //This kludged create a border around the taskpane.
        //It would be much better if we could actually do this in code. 
        //But even if we paint completely outside the control boundaries, we still have
        //an issue with artefacts if the border needs to be redrawn because of a
        //'go behind' on the border. 
        protected override void OnPaintAdornments(PaintEventArgs pe)
        {
            base.OnPaintAdornments(pe);
            if (DesignedControl.IsDesignTimeBoundaryLineVisible) DrawBorder(pe.Graphics);
        }

        /// <summary>
        /// Insets the client rectangle by the padding and draws a dashed rectangle in the
        /// disabled-text color. The extra 1 subtracted from width and height keeps the pen line,
        /// which GDI+ draws one pixel past the size, inside the area. For example, a 200×100 client
        /// area with padding 10 on every side gives X=10, Y=10, width 189 and height 79.
        /// </summary>
        private void DrawBorder(Graphics aGraphics)
        {
            using (Pen pen = new Pen(AppController.Appearance.Colors.ControlTextDisabled))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                Rectangle rect = DesignedControl.ClientRectangle;
                rect.X = rect.X + DesignedControl.Padding.Left;
                rect.Width = rect.Width - (DesignedControl.Padding.Left + 1);
                rect.Y = rect.Y + DesignedControl.Padding.Top;
                rect.Height = rect.Height - (DesignedControl.Padding.Top + DesignedControl.Padding.Bottom + 1);
                aGraphics.DrawRectangle(pen,rect);
            }
        }
    }

    [DesignTimeVisible(false)]
    public sealed class LayoutQueryParameterCollection : CollectionBase
    {
        public LayoutQueryParameter this[int aIndex]
        {
            get { return (LayoutQueryParameter)List[aIndex]; }
            set { List[aIndex] = value; }
        }

        /// <summary>
        /// Throws ApplicationException, for both get and set, when no parameter has the name.
        /// </summary>
        public LayoutQueryParameter this[string aParameterName]
        {
            get { return this[GetIndexOfParameterName(aParameterName)];}
            set { this[GetIndexOfParameterName(aParameterName)] = value; }
        }

        /// <summary>
        /// Reports existence by catching the not-found exception from the name lookup.
        /// </summary>
        public bool LayoutQueryParameterExists(string aParameterName)
        {
            try
            {
                GetIndexOfParameterName(aParameterName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public int Add(LayoutQueryParameter aParameter) {return List.Add(aParameter);}

        public void AddRange(LayoutQueryParameter[] aParameters)
        {
            // Holding SyncRoot keeps all the added items together with respect to other code that
            // also locks SyncRoot.
            lock (List.SyncRoot)
            {
                for (int i = 0; i < aParameters.Length; i++) List.Add(aParameters[i]);
            }
        }
        
        private int GetIndexOfParameterName(string aParameterName)
        {
            // Compares names ignoring case and returns the first match. If two parameters share a
            // name, the later one can never be reached by name.
            for (int i=0;i<List.Count;i++) if(string.Compare(((LayoutQueryParameter)List[i]).ParameterName, aParameterName, true) == 0) return i;
            throw new System.ApplicationException(string.Format("Could not find {0} in the LayoutQueryParameters collection.", aParameterName));
        }
    }
}
