// Stands in for Android.Graphics.Drawables.GradientDrawable (Mono.Android): a shape background with fill, stroke and
// rounded corners, whose settings can be read back.
namespace Android.Graphics.Drawables
{
    /// <summary>
    /// A rectangle background: fill colour, stroke (border) width and colour, corner radius.
    /// </summary>
    public class GradientDrawable
    {
        /// <summary>Fill colour; null while none is set.</summary>
        public Color? FillColor { get; private set; }

        /// <summary>Border width in pixels.</summary>
        public int StrokeWidth { get; private set; }

        /// <summary>Border colour.</summary>
        public Color StrokeColor { get; private set; }

        /// <summary>Corner radius in pixels.</summary>
        public float CornerRadius { get; private set; }

        /// <summary>Fills the shape with a colour.</summary>
        public void SetColor(Color color)
        {
            FillColor = color;
        }

        /// <summary>Draws a border of the given width (pixels) and colour.</summary>
        public void SetStroke(int width, Color color)
        {
            StrokeWidth = width;
            StrokeColor = color;
        }

        /// <summary>Rounds the corners with the given radius (pixels).</summary>
        public void SetCornerRadius(float radius)
        {
            CornerRadius = radius;
        }
    }
}
