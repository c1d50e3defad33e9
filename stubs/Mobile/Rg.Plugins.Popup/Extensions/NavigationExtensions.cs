// Stand-in for Rg.Plugins.Popup.Extensions (Rg.Plugins.Popup package): PromoCodeInput names the
// namespace in a using and calls none of its methods, so the class stands empty.
namespace Rg.Plugins.Popup.Extensions
{
    /// <summary>
    /// Popup navigation from an INavigation (none called).
    /// </summary>
    public static class NavigationExtensions
    {
    }
}
