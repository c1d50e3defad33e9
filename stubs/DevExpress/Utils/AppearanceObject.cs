// Stand-in for the DevExpress WinForms suite (DevExpress.Utils appearances), written from the project's callers.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils
{
	/// <summary>Horizontal text alignment.</summary>
	public enum HorzAlignment { Default, Near, Center, Far }

	/// <summary>Vertical text alignment.</summary>
	public enum VertAlignment { Default, Top, Center, Bottom }

	/// <summary>Text wrapping.</summary>
	public enum WordWrap { Default, Wrap, NoWrap }

	/// <summary>Text trimming.</summary>
	public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

	/// <summary>A three-state boolean.</summary>
	public enum DefaultBoolean { True, False, Default }

	/// <summary>Which values of an <see cref="AppearanceObject"/> are in use.</summary>
	public class AppearanceOptions
	{
		internal event EventHandler Changed;
		private bool _useBackColor, _useBorderColor, _useFont, _useForeColor, _useImage, _useTextOptions;

		/// <summary>Use the back colours.</summary>
		public bool UseBackColor { get { return _useBackColor; } set { _useBackColor = value; OnChanged(); } }
		/// <summary>Use the border colour.</summary>
		public bool UseBorderColor { get { return _useBorderColor; } set { _useBorderColor = value; OnChanged(); } }
		/// <summary>Use the font.</summary>
		public bool UseFont { get { return _useFont; } set { _useFont = value; OnChanged(); } }
		/// <summary>Use the fore colour.</summary>
		public bool UseForeColor { get { return _useForeColor; } set { _useForeColor = value; OnChanged(); } }
		/// <summary>Use the image.</summary>
		public bool UseImage { get { return _useImage; } set { _useImage = value; OnChanged(); } }
		/// <summary>Use the text options.</summary>
		public bool UseTextOptions { get { return _useTextOptions; } set { _useTextOptions = value; OnChanged(); } }

		internal void Assign(AppearanceOptions aSource)
		{
			_useBackColor = aSource._useBackColor; _useBorderColor = aSource._useBorderColor; _useFont = aSource._useFont;
			_useForeColor = aSource._useForeColor; _useImage = aSource._useImage; _useTextOptions = aSource._useTextOptions;
			OnChanged();
		}

		private void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
	}

	/// <summary>Alignment, wrapping and trimming of text.</summary>
	public class TextOptions
	{
		internal event EventHandler Changed;
		private HorzAlignment _hAlignment;
		private VertAlignment _vAlignment;
		private WordWrap _wordWrap;
		private Trimming _trimming;

		/// <summary>Horizontal alignment.</summary>
		public HorzAlignment HAlignment { get { return _hAlignment; } set { _hAlignment = value; OnChanged(); } }
		/// <summary>Vertical alignment.</summary>
		public VertAlignment VAlignment { get { return _vAlignment; } set { _vAlignment = value; OnChanged(); } }
		/// <summary>Wrapping.</summary>
		public WordWrap WordWrap { get { return _wordWrap; } set { _wordWrap = value; OnChanged(); } }
		/// <summary>Trimming.</summary>
		public Trimming Trimming { get { return _trimming; } set { _trimming = value; OnChanged(); } }

		internal void Assign(TextOptions aSource)
		{
			_hAlignment = aSource._hAlignment; _vAlignment = aSource._vAlignment; _wordWrap = aSource._wordWrap; _trimming = aSource._trimming;
			OnChanged();
		}

		/// <summary>The content alignment these options give, <paramref name="aDefault"/> where they say Default.</summary>
		internal System.Windows.Forms.HorizontalAlignment ToHorizontalAlignment(System.Windows.Forms.HorizontalAlignment aDefault)
		{
			switch (_hAlignment)
			{
				case HorzAlignment.Near: return System.Windows.Forms.HorizontalAlignment.Left;
				case HorzAlignment.Center: return System.Windows.Forms.HorizontalAlignment.Center;
				case HorzAlignment.Far: return System.Windows.Forms.HorizontalAlignment.Right;
				default: return aDefault;
			}
		}

		private void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
	}

	/// <summary>Colours, font and text options of a visual element. A value counts only when its Use flag in <see cref="Options"/> is set.</summary>
	public class AppearanceObject
	{
		private Color _backColor = Color.Empty, _backColor2 = Color.Empty, _borderColor = Color.Empty, _foreColor = Color.Empty;
		private Font _font;
		private LinearGradientMode _gradientMode = LinearGradientMode.Horizontal;
		private readonly AppearanceOptions _options = new AppearanceOptions();
		private readonly TextOptions _textOptions = new TextOptions();

		/// <summary>Raised when any value changes.</summary>
		internal event EventHandler Changed;

		/// <summary>Creates an empty appearance.</summary>
		public AppearanceObject()
		{
			_options.Changed += delegate { OnChanged(); };
			_textOptions.Changed += delegate { OnChanged(); };
		}

		/// <summary>Back colour.</summary>
		public Color BackColor { get { return _backColor; } set { _backColor = value; OnChanged(); } }
		/// <summary>Second back colour of a gradient.</summary>
		public Color BackColor2 { get { return _backColor2; } set { _backColor2 = value; OnChanged(); } }
		/// <summary>Border colour.</summary>
		public Color BorderColor { get { return _borderColor; } set { _borderColor = value; OnChanged(); } }
		/// <summary>Fore colour.</summary>
		public Color ForeColor { get { return _foreColor; } set { _foreColor = value; OnChanged(); } }
		/// <summary>Font.</summary>
		public Font Font { get { return _font; } set { _font = value; OnChanged(); } }
		/// <summary>Direction of the back colour gradient.</summary>
		public LinearGradientMode GradientMode { get { return _gradientMode; } set { _gradientMode = value; OnChanged(); } }
		/// <summary>Which values are in use.</summary>
		public AppearanceOptions Options { get { return _options; } }
		/// <summary>Text alignment and wrapping.</summary>
		public TextOptions TextOptions { get { return _textOptions; } }

		/// <summary>Copies every value and flag from <paramref name="aSource"/>.</summary>
		public void Assign(AppearanceObject aSource)
		{
			if (aSource == null || aSource == this) return;
			_backColor = aSource._backColor; _backColor2 = aSource._backColor2; _borderColor = aSource._borderColor;
			_foreColor = aSource._foreColor; _font = aSource._font; _gradientMode = aSource._gradientMode;
			_options.Assign(aSource._options);
			_textOptions.Assign(aSource._textOptions);
			OnChanged();
		}

		/// <summary>Clears every value and flag.</summary>
		public void Reset()
		{
			Assign(new AppearanceObject());
		}

		/// <summary>The back colour to use, or <paramref name="aDefault"/> when it is not in use.</summary>
		internal Color GetBackColor(Color aDefault) { return _options.UseBackColor && !_backColor.IsEmpty ? _backColor : aDefault; }
		/// <summary>The fore colour to use, or <paramref name="aDefault"/> when it is not in use.</summary>
		internal Color GetForeColor(Color aDefault) { return _options.UseForeColor && !_foreColor.IsEmpty ? _foreColor : aDefault; }
		/// <summary>The font to use, or <paramref name="aDefault"/> when it is not in use.</summary>
		internal Font GetFont(Font aDefault) { return _options.UseFont && _font != null ? _font : aDefault; }

		/// <summary>Fills <paramref name="aBounds"/> with the back colour(s).</summary>
		internal void FillBackground(Graphics aGraphics, Rectangle aBounds, Color aDefault)
		{
			if (aBounds.Width <= 0 || aBounds.Height <= 0) return;
			Color color1 = GetBackColor(aDefault);
			Color color2 = _options.UseBackColor && !_backColor2.IsEmpty ? _backColor2 : color1;
			using (Brush brush = color1 == color2 ? (Brush)new SolidBrush(color1) : new LinearGradientBrush(aBounds, color1, color2, _gradientMode))
				aGraphics.FillRectangle(brush, aBounds);
		}

		/// <summary>Applies the colours and font in use to <paramref name="aControl"/>.</summary>
		internal void ApplyTo(System.Windows.Forms.Control aControl)
		{
			Color backColor = GetBackColor(Color.Empty);
			if (!backColor.IsEmpty && (backColor.A == 255 || aControl is System.Windows.Forms.ButtonBase || aControl is System.Windows.Forms.Label || aControl is System.Windows.Forms.Panel))
				aControl.BackColor = backColor;
			Color foreColor = GetForeColor(Color.Empty);
			if (!foreColor.IsEmpty) aControl.ForeColor = foreColor;
			if (_options.UseFont && _font != null) aControl.Font = _font;
		}

		private void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
	}
}
