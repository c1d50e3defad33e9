using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QualaLin.NonVisual.Support;
using DevExpress.XtraEditors.Controls;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;

namespace QualaLin.Visual.Controls {
	/// <summary>
	/// QualaLinFooter - Standard control that is put at the bottom of a main window. In principle
	/// it is just a panel, containing an OK button and a Cancel button. Unmistakebly 
	/// has the looks of a dialog.
	/// </summary>
	[ToolboxBitmap(typeof(QualaLinFooter), "QualaLinCoreControls.Images.QualaLinFooter.bmp")]
	[Designer(typeof(QualaLinFooterDesigner))]
	public class QualaLinFooter : DevExpress.XtraEditors.PanelControl {

		#region Member Definitions

        public const int FOOTER_PANEL_HEIGHT_PIXELS = 37;
        public const int INFO_IMAGE_OFFSET_X_PIXELS = 10;
        public const int INFO_IMAGE_OFFSET_Y_PIXELS = 11;

		private Label _labelTopLine;
		private bool _isInfoButtonVisible = true;
		private System.ComponentModel.ComponentResourceManager _resources;
		private PictureBox _pbInformation;
		private PluggableUserControlBase _componentHost;
		private ToolTip _toolTip;
		private EventHandler _mouseHover;
		private EventHandler _mouseLeave;
		private bool _isFixedHeight = true;

		#endregion

		#region Construction & Finalization

		/// <summary>
		/// Standard Constructor. Initializes the control.
		/// </summary>
		public QualaLinFooter() {
			// Order matters: ConfigureFooterPanel creates _resources, which CreateInfoImage reads
			// for the icon, and the top line is added before the image.
			ConfigureFooterPanel();
			CreateTopLine();
			CreateInfoImage();
			CreateToolTip();
		}

		#endregion

		private void CreateToolTip() {
			_toolTip = new ToolTip();
            // AutoPopDelay is reused as the display duration in the hover handler, so both delays
            // are 5000 milliseconds.
            _toolTip.AutoPopDelay = _toolTip.InitialDelay = 5000;
            _toolTip.ReshowDelay = 100;
        }

		#region PanelControl Members

		/// <summary>
		/// Uses no border by default.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override BorderStyles DefaultBorderStyle {
			get { return BorderStyles.NoBorder; }
		}

		/// <summary>
		/// Text is hidden from the designer.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override string Text {
			get { return base.Text; }
			set { base.Text = value; }
		}

		/// <summary>
		/// Skin attribute are not to be changed in a mdi footer control
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel {
			get { return base.LookAndFeel; }
		}

		/// <summary>
		/// Appearance pattern is set in class constructor. Not to be changed in the control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override DevExpress.Utils.AppearanceObject Appearance {
			get { return base.Appearance; }
		}

		/// <summary>
		/// The dock style is bottom at default. In general, this shouldn't be changed.
		/// </summary>
		[DefaultValue(DockStyle.Bottom)]
		public override DockStyle Dock {
			get { return base.Dock; }
			set { base.Dock = value; }
		}

		#endregion

		#region Public Members
		/// <summary>
		/// Controls whether the information button button is put on the left side in the footer.
		/// </summary>
		[DefaultValue(true)]
		[Category("QualaLin")]
		public bool IsInfoButtonVisible {
			get { return _isInfoButtonVisible; }
			// Setting true while the image already exists creates a second picture box; the
			// earlier one stays in Controls with its handlers attached.
			set {
				_isInfoButtonVisible = value;
				if (value)
					CreateInfoImage();
				else
					DestroyInfoImage();
			}
		}
		/// <summary>
		/// Provides access to the information image for host creation
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PictureBox InfoButton {
			get { return _pbInformation; }
		}
		/// <summary>
		/// Provides access to the tool tip for host creation
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ToolTip ToolTip {
			get { return _toolTip; }
		}
		/// <summary>
		/// Get/Set reference to owner. Registers the footer, upon setting.
		/// </summary>
		[DefaultValue(null)]
		[Browsable(false)]
		public PluggableUserControlBase ComponentHost {
			get { return _componentHost; }
			set {
				_componentHost = value;
				// At design time the host is resolved through Site instead, so registration only
				// happens at run time.
				if (!DesignMode && _componentHost != null)
					_componentHost.RegisterFooterControl(this);
			}
		}
		/// <summary>
		/// Get/Set site object. Retrieves the host control in design mode.
		/// </summary>
		public override ISite Site {
			set {
				base.Site = value;
				if (value != null && DesignMode) {
					// Assumes the site always provides an IDesignerHost; a site without one makes
					// host null here.
					IDesignerHost host = (IDesignerHost)value.GetService(typeof(IDesignerHost));
					// Null when the designed root is not a PluggableUserControlBase.
					_componentHost = host.RootComponent as PluggableUserControlBase;
				}
			}
			get {
				return base.Site;
			}
		}
		/// <summary>
		/// Indicates whether the control uses a fixed height (default) or can be dynamically resized in designer.
		/// </summary>
		[DefaultValue(true)]
		[Category("QualaLin")]
		[Description("Controls whether a user can resize the control to allow more space.")]
		public bool IsFixedHeight {
			get { return _isFixedHeight; }
			set {
				_isFixedHeight = value;
				// Turning the fixed height back on snaps the footer to 37 pixels; turning it off
				// keeps the current height.
				if(_isFixedHeight)
					base.Height = FOOTER_PANEL_HEIGHT_PIXELS;
			}
		}

		#endregion

		#region Icons

		/// <summary>
		/// Sets the standard values tot he footer panel.
		/// </summary>
		private void ConfigureFooterPanel() {
			_resources = new System.ComponentModel.ComponentResourceManager(typeof(QualaLinFooter));
			// Colours and font come from the application appearance, so the footer looks the same
			// in every host.
			Appearance.Font = AppController.Appearance.Fonts.Regular;
			Appearance.BackColor = AppController.Appearance.Colors.FooterBackGround1;
			Appearance.BackColor2 = AppController.Appearance.Colors.FooterBackGround2;
			Appearance.GradientMode = LinearGradientMode.Vertical;
			Appearance.Options.UseBackColor = true;
			Appearance.Options.UseBorderColor = true;
			BorderStyle = BorderStyles.NoBorder;
			Dock = DockStyle.Bottom;
			// The own look and feel is decoupled from the application default so the flat style
			// and gradient are not overridden by the global skin.
			LookAndFeel.UseDefaultLookAndFeel = false;
			LookAndFeel.UseWindowsXPTheme = false;
			LookAndFeel.SetFlatStyle();
			Height = FOOTER_PANEL_HEIGHT_PIXELS;
		}

		/// <summary>
		/// Creates the information image on the left side of the footer and
		/// attaches the handlers that show and hide its tool tip.
		/// </summary>
		private void CreateInfoImage() {
			_pbInformation = new PictureBox();
			_pbInformation.Image = ((Image)(_resources.GetObject("buttonInfo.Image")));
			// Offsets 10 and 11 place the 16 pixel icon roughly centred vertically in the 37 pixel
			// footer: 11 + 16 + 10 = 37.
			_pbInformation.Location = new System.Drawing.Point(INFO_IMAGE_OFFSET_X_PIXELS, INFO_IMAGE_OFFSET_Y_PIXELS);
			_pbInformation.Size = new System.Drawing.Size(16, 16);
			_pbInformation.SizeMode = PictureBoxSizeMode.AutoSize;
			_pbInformation.TabStop = false;
			_pbInformation.BackColor = System.Drawing.Color.Transparent;
            // Handlers are kept in fields so DestroyInfoImage can detach exactly these delegates.
            _mouseHover = new EventHandler(_pbInformation_MouseHover);
            _mouseLeave = new EventHandler(_pbInformation_MouseLeave);
			_pbInformation.MouseHover += _mouseHover;
            _pbInformation.MouseLeave += _mouseLeave;
			Controls.Add(_pbInformation);
		}

		void _pbInformation_MouseLeave(object sender, EventArgs e) {
			_toolTip.Hide(_pbInformation);
		}

		void _pbInformation_MouseHover(object sender, EventArgs e) {
			// Shows the tool tip at the bottom-right corner of the icon for AutoPopDelay
			// milliseconds; the text is whatever a host assigned via the ToolTip property.
			_toolTip.Show(_toolTip.GetToolTip(_pbInformation), _pbInformation, _pbInformation.Right - 1, _pbInformation.Bottom - 1, _toolTip.AutoPopDelay);
		}

		private void DestroyInfoImage() {
			if (_pbInformation != null) {
				Controls.Remove(_pbInformation);
				_pbInformation.MouseHover -=_mouseHover;
                _pbInformation.MouseLeave -=_mouseLeave;
                _mouseHover = null;
                _mouseLeave = null;
				// The handlers are detached before disposal so no event reaches a disposed picture
				// box.
				_pbInformation.Dispose();
				_pbInformation = null;
			}
		}

		#endregion

		#region Internal Stuff

		private void CreateTopLine () {
			_labelTopLine = new Label();
			_labelTopLine.BackColor = AppController.Appearance.Colors.FooterBorder;
			// A one pixel strip docked at the top acts as the footer's border line.
			_labelTopLine.Height = 1;
			_labelTopLine.Dock = DockStyle.Top;
			Controls.Add(_labelTopLine);
		}

		#endregion

	}
}
