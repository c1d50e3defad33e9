// Stands in for Android.Widget.EditText (Mono.Android): the native text field the renderers fill and style, reduced to
// text, text colour, background and padding, each readable back.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Widget
{
    /// <summary>
    /// A native text field.
    /// </summary>
    public class EditText
    {
        /// <summary>Creates a field in the given context.</summary>
        public EditText(Context context)
        {
            Context = context;
        }

        /// <summary>The context the field was made in.</summary>
        public Context Context { get; }

        /// <summary>The text shown.</summary>
        public string Text { get; set; }

        /// <summary>The colour the text is drawn in.</summary>
        public Color CurrentTextColor { get; private set; } = Color.Black;

        /// <summary>The background drawn behind the text; null until one is set.</summary>
        public GradientDrawable Background { get; private set; }

        /// <summary>Left padding in pixels.</summary>
        public int PaddingLeft { get; private set; }

        /// <summary>Top padding in pixels.</summary>
        public int PaddingTop { get; private set; }

        /// <summary>Right padding in pixels.</summary>
        public int PaddingRight { get; private set; }

        /// <summary>Bottom padding in pixels.</summary>
        public int PaddingBottom { get; private set; }

        /// <summary>Sets the text colour.</summary>
        public void SetTextColor(Color color)
        {
            CurrentTextColor = color;
        }

        /// <summary>Replaces the background.</summary>
        public void SetBackground(GradientDrawable background)
        {
            Background = background;
        }

        /// <summary>Sets the padding in pixels.</summary>
        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }
    }
}
