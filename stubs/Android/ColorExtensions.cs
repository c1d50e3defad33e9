// Stands in for Xamarin.Forms.Platform.Android.ColorExtensions: a Forms colour as an Android colour.
namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// Colour conversions between Forms and Android.
    /// </summary>
    public static class ColorExtensions
    {
        /// <summary>
        /// Converts a Forms colour (channels 0-1) to an Android colour (channels 0-255).
        /// </summary>
        public static global::Android.Graphics.Color ToAndroid(this Color self)
        {
            return new global::Android.Graphics.Color(ToByte(self.R), ToByte(self.G), ToByte(self.B), ToByte(self.A));
        }

        static int ToByte(double channel)
        {
            return (int)System.Math.Round(channel * 255);
        }
    }
}
