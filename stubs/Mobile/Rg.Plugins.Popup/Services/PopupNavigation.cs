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
        public async Task PopAsync(bool animate = true)
        {
            if (_popups.Count == 0)
                return;
            var page = _popups[_popups.Count - 1];
            _popups.RemoveAt(_popups.Count - 1);
            if (animate && page.Animation != null)
                await page.Animation.Disappearing(page);
            var navigation = Application.Current.MainPage.Navigation;
            var modals = navigation.ModalStack;
            if (modals.Count > 0 && modals[modals.Count - 1] == page)
                await navigation.PopModalAsync(false);
            page.SendDisappearing();
        }

        /// <summary>
        /// Closes every popup shown.
        /// </summary>
        public async Task PopAllAsync(bool animate = true)
        {
            while (_popups.Count > 0)
                await PopAsync(animate);
        }
    }
}
