// Stand-in for Rg.Plugins.Popup.Services.PopupNavigation (Rg.Plugins.Popup package): shows popup
// pages over the current page (as modal pages of the application) and closes them again.
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    /// <summary>
    /// The stack of popups shown over the application's current page.
    /// </summary>
    public class PopupNavigation
    {
        readonly List<PopupPage> _popups = new List<PopupPage>();

        public static PopupNavigation Instance { get; } = new PopupNavigation();

        /// <summary>
        /// Shows the page over the current page.
        /// </summary>
        public async Task PushAsync(PopupPage page, bool animate = true)
        {
            _popups.Add(page);
            await Application.Current.MainPage.Navigation.PushModalAsync(page, false);
            page.SendAppearing();
            if (animate && page.Animation != null)
                await page.Animation.Appearing(page);
        }

        /// <summary>
        /// Closes the popup shown last; does nothing when none is shown.
        /// </summary>
        public Task PopAsync(bool animate = true) => _popups.Count == 0 ? Task.CompletedTask : Close(_popups[_popups.Count - 1], animate);

        /// <summary>
        /// Closes the popups shown when it is called, last first; a popup shown meanwhile stays.
        /// </summary>
        public async Task PopAllAsync(bool animate = true)
        {
            var open = _popups.ToArray();
            for (var i = open.Length - 1; i >= 0; i--)
                await Close(open[i], animate);
        }

        async Task Close(PopupPage page, bool animate)
        {
            if (!_popups.Remove(page))
                return;
            if (animate && page.Animation != null)
                await page.Animation.Disappearing(page);
            var navigation = Application.Current.MainPage.Navigation;
            var modals = navigation.ModalStack;
            if (modals.Count > 0 && modals[modals.Count - 1] == page)
                await navigation.PopModalAsync(false);
            page.SendDisappearing();
        }
    }
}
