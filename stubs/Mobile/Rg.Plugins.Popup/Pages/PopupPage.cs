// Stand-in for Rg.Plugins.Popup.Pages.PopupPage (Rg.Plugins.Popup package): a content page that
// PopupNavigation shows over the current page, with the animation it plays when shown and closed.
using Rg.Plugins.Popup.Animations;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    /// <summary>
    /// A page shown over the current page by <see cref="Services.PopupNavigation"/>.
    /// </summary>
    public class PopupPage : ContentPage
    {
        /// <summary>
        /// Played on the page content when the popup is shown or closed with animation; null plays none.
        /// </summary>
        public ScaleAnimation Animation { get; set; }
    }
}
