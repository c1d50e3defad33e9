// Stands in for Android.Graphics.Color (Mono.Android): an ARGB colour of 8 bits a channel.
using System;
using System.Globalization;

namespace Android.Graphics
{
    /// <summary>
    /// An ARGB colour, one byte per channel.
    /// </summary>
    public struct Color
    {
        /// <summary>
        /// Creates a colour from its red, green, blue and alpha channels (0-255).
        /// </summary>
        public Color(int r, int g, int b, int a)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
            A = (byte)a;
        }

        /// <summary>Opaque black.</summary>
        public static Color Black => new Color(0, 0, 0, 255);

        /// <summary>Red channel.</summary>
        public byte R { get; }

        /// <summary>Green channel.</summary>
        public byte G { get; }

        /// <summary>Blue channel.</summary>
        public byte B { get; }

        /// <summary>Alpha channel.</summary>
        public byte A { get; }

        /// <summary>
        /// Parses "#RRGGBB" (opaque) or "#AARRGGBB".
        /// </summary>
        public static Color ParseColor(string colorString)
        {
            if (colorString == null || colorString.Length < 7 || colorString[0] != '#' || (colorString.Length != 7 && colorString.Length != 9))
            {
                throw new ArgumentException("Unknown color: " + colorString);
            }
            uint argb = uint.Parse(colorString.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            if (colorString.Length == 7)
            {
                argb |= 0xFF000000;
            }
            return new Color((int)(argb >> 16) & 0xFF, (int)(argb >> 8) & 0xFF, (int)argb & 0xFF, (int)(argb >> 24));
        }

        /// <inheritdoc/>
        public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
    }
}
