// Stands in for Xamarin.Forms.Platform.Android.ContextExtensions: density-independent units to pixels.
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// Unit conversions that depend on the context's screen.
    /// </summary>
    public static class ContextExtensions
    {
        /// <summary>
        /// Converts density-independent units to pixels by the screen's density (not rounded).
        /// </summary>
        public static float ToPixels(this Context self, double dp)
        {
            return (float)(dp * self.Resources.Density);
        }
    }
}
