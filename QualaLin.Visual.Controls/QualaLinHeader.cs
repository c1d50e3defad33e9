using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Controls {
	/// <summary>
	/// QualaLinHeader - Standard control that is put at the top of a dialog or pluggable control:
	/// a white band with a bold caption, a description line below it and an image on the right.
	/// </summary>
	[ToolboxItem(true)]
	[Designer(typeof(QualaLinHeaderDesigner))]
	public class QualaLinHeader : UserControl {

		#region Member Definitions

		public const int HEADER_PANEL_HEIGHT_PIXELS = 42;
		private const int TEXT_OFFSET_X_PIXELS = 10;
		private const int CAPTION_OFFSET_Y_PIXELS = 6;
		private const int DESCRIPTION_OFFSET_X_PIXELS = 20;
		private const int DESCRIPTION_OFFSET_Y_PIXELS = 22;
		private const int IMAGE_MARGIN_PIXELS = 6;

		private string _caption;
		private string _description;
		private Image _image;
		private Point _imageOffset = Point.Empty;
		private bool _isFixedHeight = true;
		private PluggableUserControlBase _componentHost;

		#endregion

		#region Construction

		/// <summary>
		/// Docked at the top with the fixed header height and the application's header colours.
		/// </summary>
		public QualaLinHeader() {
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			BackColor = AppController.Appearance.Colors.HeaderBackGround;
			Font = AppController.Appearance.Fonts.Regular;
			Dock = DockStyle.Top;
			Height = HEADER_PANEL_HEIGHT_PIXELS;
		}

		#endregion

		#region Public Members

		/// <summary>
		/// Bold text in the first line.
		/// </summary>
		[Category("QualaLin")]
		[DefaultValue(null)]
		public string Caption {
			get { return _caption; }
			set { _caption = value; Invalidate(); }
		}

		/// <summary>
		/// Text in the second line, indented below the caption.
		/// </summary>
		[Category("QualaLin")]
		[DefaultValue(null)]
		public string Description {
			get { return _description; }
			set { _description = value; Invalidate(); }
		}

		/// <summary>
		/// Image drawn at the right edge, centred vertically.
		/// </summary>
		[Category("QualaLin")]
		[DefaultValue(null)]
		public Image Image {
			get { return _image; }
			set { _image = value; Invalidate(); }
		}

		/// <summary>
		/// Shifts the image from its place at the right edge, e.g. (-1, 0) moves it one pixel left.
		/// </summary>
		[Category("QualaLin")]
		public Point ImageOffset {
			get { return _imageOffset; }
			set { _imageOffset = value; Invalidate(); }
		}

		private bool ShouldSerializeImageOffset() {
			return _imageOffset != Point.Empty;
		}

		/// <summary>
		/// Indicates whether the control keeps the fixed header height (default) or can be resized.
		/// </summary>
		[DefaultValue(true)]
		[Category("QualaLin")]
		[Description("Controls whether a user can resize the control to allow more space.")]
		public bool IsFixedHeight {
			get { return _isFixedHeight; }
			set {
				_isFixedHeight = value;
				if (_isFixedHeight)
					Height = HEADER_PANEL_HEIGHT_PIXELS;
			}
		}

		/// <summary>
		/// Get/Set reference to owner. Registers the header upon setting, so the owner shows its
		/// plugin item's caption and description in it.
		/// </summary>
		[DefaultValue(null)]
		[Browsable(false)]
		public PluggableUserControlBase ComponentHost {
			get { return _componentHost; }
			set {
				_componentHost = value;
				if (!DesignMode && _componentHost != null)
					_componentHost.RegisterHeaderControl(this);
			}
		}

		/// <summary>
		/// Get/Set site object. Retrieves the host control in design mode.
		/// </summary>
		public override ISite Site {
			get { return base.Site; }
			set {
				base.Site = value;
				if (value != null && DesignMode) {
					IDesignerHost host = (IDesignerHost)value.GetService(typeof(IDesignerHost));
					_componentHost = host == null ? null : host.RootComponent as PluggableUserControlBase;
				}
			}
		}

		[DefaultValue(DockStyle.Top)]
		public override DockStyle Dock {
			get { return base.Dock; }
			set { base.Dock = value; }
		}

		#endregion

		#region Painting and sizing

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified) {
			// A fixed header ignores any height but its own.
			if (_isFixedHeight)
				height = HEADER_PANEL_HEIGHT_PIXELS;
			base.SetBoundsCore(x, y, width, height, specified);
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			if (_image != null)
				e.Graphics.DrawImage(_image,
					Width - _image.Width - IMAGE_MARGIN_PIXELS + _imageOffset.X,
					(Height - _image.Height) / 2 + _imageOffset.Y,
					_image.Width, _image.Height);

			// The texts stop short of the image so a long caption never runs under it.
			int textRight = Width - (_image != null ? _image.Width + 2 * IMAGE_MARGIN_PIXELS : IMAGE_MARGIN_PIXELS);
			TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix;
			if (!string.IsNullOrEmpty(_caption))
				TextRenderer.DrawText(e.Graphics, _caption, AppController.Appearance.Fonts.Bold,
					new Rectangle(TEXT_OFFSET_X_PIXELS, CAPTION_OFFSET_Y_PIXELS, textRight - TEXT_OFFSET_X_PIXELS, Font.Height + 2),
					AppController.Appearance.Colors.ControlText, flags);
			if (!string.IsNullOrEmpty(_description))
				TextRenderer.DrawText(e.Graphics, _description, Font,
					new Rectangle(DESCRIPTION_OFFSET_X_PIXELS, DESCRIPTION_OFFSET_Y_PIXELS, textRight - DESCRIPTION_OFFSET_X_PIXELS, Font.Height + 2),
					AppController.Appearance.Colors.ControlText, flags);

			// A one pixel line at the bottom acts as the header's border.
			using (Pen borderPen = new Pen(AppController.Appearance.Colors.HeaderBorder))
				e.Graphics.DrawLine(borderPen, 0, Height - 1, Width, Height - 1);
		}

		#endregion
	}
}
