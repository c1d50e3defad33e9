// Stand-in for the shop app's platform host (the Android activity that loads the app): sets up the
// platform services, points the app's settings at the shop server, creates QualaLin.App, sends it
// its start, shows its pages (Appearing/Disappearing as a screen shows and hides them) and runs
// the main-thread queue. Each page shown is written to the log.
using System;
using System.Collections.Generic;
using System.Linq;
using QualaLin.Constants;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace QualaLin.Host
{
    /// <summary>
    /// The host of the shop app.
    /// </summary>
    public static class ShopHost
    {
        static HostPlatform _platform;

        /// <summary>
        /// Where the host writes what it shows (the standard output unless set).
        /// </summary>
        public static Action<string> Log { get; set; } = Console.WriteLine;

        /// <summary>
        /// The main-thread queue (made by Init).
        /// </summary>
        public static MainLoop Loop => _platform.Loop;

        /// <summary>
        /// Sets the platform services up (once) and makes the calling thread the main thread.
        /// </summary>
        public static HostPlatform Init()
        {
            if (_platform == null)
            {
                _platform = new HostPlatform(new MainLoop(), aText => Log(aText));
                Device.PlatformServices = _platform;
                DependencyService.RegisterSingleton<ISystemResourcesProvider>(_platform);
            }
            _platform.Loop.Attach();
            return _platform;
        }

        /// <summary>
        /// Points the app's settings at the shop server: the server address and the list of servers
        /// the app pings at start.
        /// </summary>
        public static void UseServer(string aServerUrl)
        {
            var url = aServerUrl.EndsWith("/") ? aServerUrl : aServerUrl + "/";
            AppConstants.URL = url;
            AppConstants.PING_ENDPOINTS = new List<string> { url };
        }

        /// <summary>
        /// Starts the app against the server: creates it, sends it its start and shows its page.
        /// </summary>
        public static App Start(string aServerUrl)
        {
            Init();
            UseServer(aServerUrl);
            Log("[host] shop server " + AppConstants.URL);
            var app = new App();
            Watch(app);
            app.SendStart();
            app.MainPage?.SendAppearing();
            return app;
        }

        /// <summary>
        /// Runs the main-thread queue until aUntil holds, the app quits or aTimeout passes; returns
        /// whether aUntil held.
        /// </summary>
        public static bool Run(Func<bool> aUntil, TimeSpan aTimeout) => Loop.Run(aUntil, aTimeout);

        #region Showing pages

        static void Watch(Application aApp)
        {
            aApp.PageAppearing += (s, page) =>
            {
                if (!(page is IPageContainer<Page>))
                    Log(Describe(page));
            };
            // A new main page replaces the whole screen: the pages shown modally over the old one go.
            aApp.PropertyChanging += (s, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage) && aApp.MainPage != null)
                {
                    var navigation = aApp.MainPage.Navigation;
                    while (navigation.ModalStack.Count > 0)
                        navigation.PopModalAsync(false);
                    aApp.MainPage.SendDisappearing();
                }
            };
            aApp.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage) && aApp.MainPage != null)
                {
                    WatchTree(aApp.MainPage);
                    aApp.MainPage.DescendantAdded += (sender, added) => WatchTree(added.Element);
                    aApp.MainPage.SendAppearing();
                }
            };
            aApp.ModalPushed += (s, e) => e.Modal.SendAppearing();
            aApp.ModalPopped += (s, e) => e.Modal.SendDisappearing();
        }

        static void WatchTree(Element aElement)
        {
            if (aElement is NavigationPage navigation)
                Watch(navigation);
            else if (aElement is TabbedPage tabs)
                Watch(tabs);
            if (aElement is IPageContainer<Page>)
                foreach (var child in ((IElementController)aElement).LogicalChildren)
                    WatchTree(child);
        }

        static void Watch(NavigationPage aNavigation)
        {
            aNavigation.Pushed += (s, e) =>
            {
                var stack = aNavigation.Navigation.NavigationStack;
                if (stack.Count > 1)
                    stack[stack.Count - 2].SendDisappearing();
                if (IsShown(aNavigation))
                    e.Page.SendAppearing();
            };
            aNavigation.Popped += (s, e) => Uncover(aNavigation, new[] { e.Page });
            aNavigation.PoppedToRoot += (s, e) => Uncover(aNavigation, ((PoppedToRootEventArgs)e).PoppedPages);
        }

        static void Uncover(NavigationPage aNavigation, IEnumerable<Page> aGone)
        {
            foreach (var page in aGone)
                page.SendDisappearing();
            if (IsShown(aNavigation))
                aNavigation.CurrentPage.SendAppearing();
        }

        static void Watch(TabbedPage aTabs)
        {
            aTabs.PropertyChanging += (s, e) =>
            {
                if (e.PropertyName == nameof(TabbedPage.CurrentPage))
                    aTabs.CurrentPage?.SendDisappearing();
            };
            aTabs.CurrentPageChanged += (s, e) =>
            {
                if (IsShown(aTabs))
                    aTabs.CurrentPage?.SendAppearing();
            };
        }

        /// <summary>
        /// True when the page is on screen: the main page, a modal page, or the current page of a
        /// page shown.
        /// </summary>
        static bool IsShown(Page aPage)
        {
            for (Element element = aPage; element != null; element = element.Parent)
            {
                if (element.Parent is Application app)
                    return app.MainPage == element || app.MainPage.Navigation.ModalStack.Contains(element);
                if (element.Parent is IPageContainer<Page> container && container.CurrentPage != element)
                    return false;
            }
            return false;
        }

        /// <summary>
        /// One line for a page shown: its kind and title (a section's first page: the section's);
        /// for a popup also the texts it shows.
        /// </summary>
        public static string Describe(Page aPage)
        {
            var title = string.IsNullOrEmpty(aPage.Title) && aPage.Parent is NavigationPage section && section.RootPage == aPage ? section.Title : aPage.Title;
            var line = (aPage is PopupPage ? "[popup] " : "[page] ") + aPage.GetType().Name + (string.IsNullOrEmpty(title) ? "" : $" \"{title}\"");
            if (aPage is PopupPage)
            {
                var texts = Texts(aPage).Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
                if (texts.Count > 0)
                    line += ": " + string.Join(" | ", texts);
            }
            return line;
        }

        static IEnumerable<string> Texts(Element aElement)
        {
            if (aElement is VisualElement visual && !visual.IsVisible)
                yield break;
            if (aElement is Label label)
                yield return label.Text ?? label.FormattedText?.ToString();
            else if (aElement is Button button)
                yield return "[" + button.Text + "]";
            foreach (var child in ((IElementController)aElement).LogicalChildren)
                foreach (var text in Texts(child))
                    yield return text;
        }

        #endregion
    }
}
