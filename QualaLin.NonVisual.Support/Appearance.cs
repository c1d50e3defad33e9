/*
 * Holds one set of standard fonts and colors for the application: an Appearance exposes a
 * FontCollection and a ColorCollection, each created once per Appearance and kept in readonly
 * fields. Colors are either fixed readonly fields or get-only properties that return another
 * field. Many tab, header, footer and splitter colors therefore follow Divider,
 * ApplicationBackGround, LabelText, LabelTextDisabled or ControlBorder, so editing one of those
 * values moves every property that returns it.
 */
using System;
using System.Drawing;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	///	Encapsulates standard application appearance properties like fonts and
	/// colors
	/// </summary>
	public class Appearance
	{
        /// <summary>
        ///	Standard fonts of the application
        ///	</summary>
        public readonly FontCollection Fonts = new FontCollection();

        /// <summary>
        ///	Standard colors of the application
        ///	</summary>
        public readonly ColorCollection Colors = new ColorCollection();

        /// <summary>
        ///	Encapsulates standard fonts used by an application
        ///	</summary>
        public class FontCollection
        {
            /// <summary>
            /// Regular and Bold share the same face and point size and differ only in FontStyle;
            /// the last argument is the GDI character set, passed as 0.
            /// </summary>
            public readonly Font Regular = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
            public readonly Font Bold = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));
        }

        /// <summary>
        /// Aliases are get-only properties that read their source field on each access, so they can
        /// never drift from it.
        /// </summary>
        public class ColorCollection
        {
            public readonly Color ControlText = Color.Black;
                public readonly Color ControlTextDisabled = Color.DimGray;
                public readonly Color ControlBackGround = Color.White;
                /// <summary>
                /// Color.FromArgb with three arguments builds an opaque color from red, green and
                /// blue.
                /// </summary>
                public readonly Color ControlBackGroundFocused = Color.FromArgb(255, 255, 232);
                /// <summary>
                /// Holds the same RGB as ApplicationBackGround, but as a separate field, so
                /// changing one does not change the other.
                /// </summary>
                public readonly Color ControlBackGroundDisabled = Color.FromArgb(247, 245, 241);
                public readonly Color ControlBorder = Color.FromArgb(220, 212, 202);
                /// <summary>
                /// HeaderBorder, FooterBorder, TaskPaneCaptionBorder, TabHeaderBorder,
                /// TabHeaderActiveBorder and SplitterBorder all return this value.
                /// </summary>
                public readonly Color Divider = Color.FromArgb(180, 170, 155);

            /// <summary>
            /// Returns GroupControlCaptionBackGround1 rather than a copy of it.
            /// </summary>
            public Color ApplicationBackGroundAlternative
            { get { return GroupControlCaptionBackGround1; } }

                public readonly Color GroupControlCaptionBackGround1 = Color.FromArgb(242, 237, 224);
                public readonly Color GroupControlCaptionBackGround2 = Color.FromArgb(232, 227, 214);
                public readonly Color LabelText = Color.FromArgb(64, 64, 64);
                public readonly Color LabelCommentText = Color.FromArgb(140, 116, 100);
                public readonly Color LabelTextDisabled = Color.FromArgb(167, 166, 170);
                /// <summary>
                /// TabBackGround, TabClientBackGround, TabHeaderBackGround2 and
                /// TabHeaderActiveBackGround all return this value.
                /// </summary>
                public readonly Color ApplicationBackGround = Color.FromArgb(247, 245, 241);
                public readonly Color HeaderBackGround = Color.White;
        
            public Color HeaderBorder
            { get { return Divider; } }

                public readonly Color FooterBackGround1 = Color.FromArgb(225, 222, 215);
                public readonly Color FooterBackGround2 = Color.FromArgb(205, 197, 187);

            public Color FooterBorder
            { get { return Divider; } }
            
            public Color TaskPaneCaptionBorder
            { get { return Divider; } }
            
            public Color TabBackGround
            { get { return ApplicationBackGround; } }
            
            public Color TabClientBackGround
            { get { return ApplicationBackGround; } }
            
            /// <summary>
            /// Returns Color.White directly rather than HeaderBackGround, so it does not follow
            /// that field.
            /// </summary>
            public Color TabHeaderBackGround1
            { get { return Color.White; } }
            
            public Color TabHeaderBackGround2
            { get { return ApplicationBackGround; } }
            public Color TabHeaderBorder
            { get { return Divider; } }
            
            /// <summary>
            /// Inactive tab headers use the disabled label color, while active ones use LabelText.
            /// </summary>
            public Color TabHeaderForeGround
            { get { return LabelTextDisabled; } }

            public Color TabHeaderActiveBackGround
            { get { return ApplicationBackGround; } }
            
            public Color TabHeaderActiveBorder
            { get { return Divider; } }
            
            public Color TabHeaderActiveForeGround
            { get { return LabelText; } }

            public Color SplitterBorder
            { get { return Divider; } }

            /// <summary>
            /// Uses ControlBorder rather than Divider, unlike SplitterBorder.
            /// </summary>
            public Color SplitterSoftBorder
            { get { return ControlBorder; } }
        }
	}
}
