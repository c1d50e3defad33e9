// Stand-in for Rg.Plugins.Popup.Animations.ScaleAnimation (Rg.Plugins.Popup package): scales (and
// moves up from the bottom, where asked) the popup content when shown, and back when closed.
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Animations
{
    /// <summary>
    /// Where the popup content comes from when shown and goes to when closed.
    /// </summary>
    public enum MoveAnimationOptions
    {
        Center,
        Bottom
    }

    /// <summary>
    /// Scale (and move) animation of a popup's content.
    /// </summary>
    public class ScaleAnimation
    {
        public MoveAnimationOptions PositionIn { get; set; } = MoveAnimationOptions.Center;
        public MoveAnimationOptions PositionOut { get; set; } = MoveAnimationOptions.Center;
        public double ScaleIn { get; set; } = 0.8;
        public double ScaleOut { get; set; } = 0.8;
        public uint DurationIn { get; set; } = 200;
        public uint DurationOut { get; set; } = 200;
        public Easing EasingIn { get; set; } = Easing.SinOut;
        public Easing EasingOut { get; set; } = Easing.SinIn;
        /// <summary>
        /// Fades the whole page (the dimmed background) in and out as well.
        /// </summary>
        public bool HasBackgroundAnimation { get; set; }

        /// <summary>
        /// Brings the content from ScaleIn and PositionIn to its place.
        /// </summary>
        public Task Appearing(PopupPage page)
        {
            var content = page.Content;
            if (content == null)
                return Task.CompletedTask;
            content.Scale = ScaleIn;
            content.TranslationY = Offset(PositionIn, page);
            if (HasBackgroundAnimation)
                page.Opacity = 0;
            return Task.WhenAll(
                content.ScaleTo(1, DurationIn, EasingIn),
                content.TranslateTo(0, 0, DurationIn, EasingIn),
                HasBackgroundAnimation ? page.FadeTo(1, DurationIn, EasingIn) : Task.FromResult(true));
        }

        /// <summary>
        /// Takes the content to ScaleOut and PositionOut.
        /// </summary>
        public Task Disappearing(PopupPage page)
        {
            var content = page.Content;
            if (content == null)
                return Task.CompletedTask;
            return Task.WhenAll(
                content.ScaleTo(ScaleOut, DurationOut, EasingOut),
                content.TranslateTo(0, Offset(PositionOut, page), DurationOut, EasingOut),
                HasBackgroundAnimation ? page.FadeTo(0, DurationOut, EasingOut) : Task.FromResult(true));
        }

        /// <summary>
        /// How far below its place the content starts or ends: a page height from the bottom.
        /// </summary>
        static double Offset(MoveAnimationOptions position, Page page)
            => position == MoveAnimationOptions.Bottom && page.Height > 0 ? page.Height : 0;
    }
}
