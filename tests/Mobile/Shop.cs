using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using QualaLin.Helpers;
using QualaLin.Host;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

// The tests share Application.Current, the stored user and cart, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QualaLin.Tests.Mobile
{
    /// <summary>
    /// The shop server stand-in (the built stubs/ShopServer), run on a free local port for the tests.
    /// </summary>
    public class ShopServer : IDisposable
    {
        readonly Process _process;

        /// <summary>
        /// The server, with more command-line settings if given (e.g. "--phone-verification AllowAnyone").
        /// </summary>
        public ShopServer(string aArguments)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Url = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/";
            listener.Stop();

            var output = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd('/'));
            var dll = Path.Combine(output.Parent.Parent.Parent.Parent.Parent.FullName, "stubs", "ShopServer", "bin", output.Parent.Name, output.Name, "ShopServer.dll");
            _process = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --urls {Url.TrimEnd('/')} {aArguments}")
            {
                WorkingDirectory = Path.GetDirectoryName(dll),
                RedirectStandardOutput = true
            });
            _process.OutputDataReceived += (s, e) =>
            {
                lock (_output)
                    _output.Add(e.Data);
            };
            _process.BeginOutputReadLine();
            using var http = new HttpClient();
            for (var clock = Stopwatch.StartNew(); clock.Elapsed < TimeSpan.FromSeconds(30); System.Threading.Thread.Sleep(100))
            {
                try
                {
                    if (http.GetAsync(Url + "api/ping").Result.IsSuccessStatusCode)
                        return;
                }
                catch (AggregateException)
                {
                }
            }
            throw new TimeoutException("The shop server did not start: " + dll);
        }

        public string Url { get; }

        readonly List<string> _output = new List<string>();

        /// <summary>
        /// True when the server has written a line with the text (requests, visits, app logs ...).
        /// </summary>
        public bool Wrote(string aText)
        {
            lock (_output)
                return _output.Any(x => x != null && x.Contains(aText));
        }

        /// <summary>
        /// A new account, registered at the server as the app registers one; with one address when asked.
        /// Returns the phone (digits) and password.
        /// </summary>
        public (string, string) NewUser(bool withAddress)
        {
            var phone = "79" + new Random().Next(100000000, 999999999);
            var code = Call(HttpMethod.Get, $"verify-phone/{phone}/YOUR_STORE_ID", null, null)["Value"].ToString();
            Call(HttpMethod.Post, "registration", null, new { Phonenumber = phone, Email = "test@example.org", Name = "Тест", Lastname = "Тестов", Password = "secret1", PasswordRepeat = "secret1", Code = code, StoreId = "YOUR_STORE_ID" });
            if (withAddress)
            {
                var token = Call(HttpMethod.Post, "token", null, new { login = phone, password = "secret1", storeId = "YOUR_STORE_ID" })["Value"]["AccessToken"].ToString();
                var id = (int)Call(HttpMethod.Post, "api/Addresses", token, new { AddressName = "Дом", District = "Тверской", Street = "Тверская", House = "3" })["Value"];
                Call(HttpMethod.Post, "api/AppUser", token, new { Name = "Тест", Lastname = "Тестов", Phonenumber = phone, Email = "test@example.org", AddressId = id, StorePointId = 1 });
            }
            return (phone, "secret1");
        }

        /// <summary>
        /// The Value the server answers to a GET with the user's token.
        /// </summary>
        public T Get<T>(string aRoute, string aToken) => Call(HttpMethod.Get, aRoute, aToken, null)["Value"].ToObject<T>();

        JObject Call(HttpMethod aMethod, string aRoute, string aToken, object aBody)
        {
            using var http = new HttpClient();
            var request = new HttpRequestMessage(aMethod, Url + aRoute);
            if (aToken != null)
                request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", aToken);
            if (aBody != null)
                request.Content = new StringContent(JsonConvert.SerializeObject(aBody), System.Text.Encoding.UTF8, "application/json");
            var answer = JObject.Parse(http.SendAsync(request).Result.Content.ReadAsStringAsync().Result);
            Assert.True((bool)answer["IsSuccess"], aRoute + ": " + answer["Message"]);
            return answer;
        }

        public void Dispose()
        {
            _process.Kill();
            _process.Dispose();
        }
    }

    /// <summary>
    /// The server the jobs share.
    /// </summary>
    public sealed class SharedShopServer : ShopServer
    {
        public SharedShopServer() : base("")
        {
        }
    }

    [CollectionDefinition("shop")]
    public class ShopCollection : ICollectionFixture<SharedShopServer>
    {
    }

    /// <summary>
    /// Starts the app in its host and works its pages as a user does: taps, typing, tabs.
    /// </summary>
    public static class Shop
    {
        /// <summary>
        /// The platform set up, and an application (for the tests of single rules).
        /// </summary>
        public static Application Platform()
        {
            ShopHost.Init();
            return Application.Current ?? new Application();
        }

        /// <summary>
        /// Starts the app on a fresh install (nothing stored) against the server, and waits for the
        /// page shown after loading.
        /// </summary>
        public static App Start(string aServerUrl, bool aFreshInstall = true)
        {
            ShopHost.Init();
            ShopHost.Log = aText => Log.Add(aText);
            if (Application.Current?.MainPage != null)
            {
                // The app of the test before finishes its work first (its failures are its own).
                PopupNavigation.Instance.PopAllAsync(false);
                for (var clock = Stopwatch.StartNew(); clock.Elapsed < TimeSpan.FromSeconds(10);)
                {
                    try
                    {
                        ShopHost.Loop.RunUntilIdle(TimeSpan.FromMilliseconds(500), TimeSpan.FromSeconds(10));
                        break;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            MessageBox.Instances.Clear();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            var storage = Path.Combine(AppContext.BaseDirectory, "AppData", "SecureStorage");
            if (aFreshInstall && Directory.Exists(storage))
                Directory.Delete(storage, true);
            Log.Clear();
            var app = ShopHost.Start(aServerUrl);
            Until(() => !(app.MainPage is Views.AppLoading));
            return app;
        }

        /// <summary>
        /// What the host wrote: the pages shown, one line each.
        /// </summary>
        public static List<string> Log { get; } = new List<string>();

        /// <summary>
        /// Runs the app until the condition holds (fails the test after 15 seconds).
        /// </summary>
        public static void Until(Func<bool> aCondition)
        {
            Assert.True(ShopHost.Run(aCondition, TimeSpan.FromSeconds(15)), $"The app did not get there; it shows {Current.GetType().Name} after: {string.Join(", ", Log)}");
        }

        /// <summary>
        /// Runs the app until a page of the type is on screen, and returns it.
        /// </summary>
        public static T Shown<T>() where T : Page
        {
            Until(() => Current is T);
            return (T)Current;
        }

        /// <summary>
        /// Answers the message box on screen with the button, waits until it has closed, and returns
        /// the message it showed.
        /// </summary>
        public static string Answer(string aButton)
        {
            var dialog = Shown<Views.Shared.MessageBoxView>();
            Tap(dialog, aButton);
            Until(() => !Application.Current.MainPage.Navigation.ModalStack.Contains(dialog));
            return dialog.MessageBoxOptions.Message;
        }

        /// <summary>
        /// Runs what is queued (the work a tap started that needs no more answers).
        /// </summary>
        public static void Settle() => ShopHost.Loop.RunUntilIdle(TimeSpan.FromMilliseconds(300), TimeSpan.FromSeconds(10));

        /// <summary>
        /// The page on screen: the top modal page or popup, else the current page of the main page.
        /// </summary>
        public static Page Current
        {
            get
            {
                var main = Application.Current.MainPage;
                var modals = main.Navigation.ModalStack;
                Page page = modals.Count > 0 ? modals[modals.Count - 1] : main;
                while (page is IPageContainer<Page> container && container.CurrentPage != null)
                    page = container.CurrentPage;
                return page;
            }
        }

        /// <summary>
        /// Switches the main page to the tab with the title.
        /// </summary>
        public static void Tab(string aTitle)
        {
            var main = (TabbedPage)Application.Current.MainPage;
            main.CurrentPage = main.Children.First(x => x.Title == aTitle);
        }

        /// <summary>
        /// Taps the visible button, or the view with a tap gesture, whose text contains aText.
        /// </summary>
        public static void Tap(Element aRoot, string aText, int aIndex = 0)
        {
            var view = Views(aRoot).Where(x => Text(x)?.Contains(aText) == true && (x is Button || Tapper(x) != null)).ElementAtOrDefault(aIndex);
            Assert.True(view != null, $"Nothing to tap with \"{aText}\" on {aRoot.GetType().Name}.");
            Tap(view);
        }

        /// <summary>
        /// Taps the view: a button is clicked, else the nearest tap gesture (on it or around it) runs.
        /// </summary>
        public static void Tap(View aView)
        {
            if (aView is Button button)
                ((IButtonController)button).SendClicked();
            else
            {
                var owner = (View)Tapper(aView);
                owner.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(owner);
            }
        }

        /// <summary>
        /// Every visible view under the element.
        /// </summary>
        public static IEnumerable<View> Views(Element aRoot)
        {
            foreach (var child in ((IElementController)aRoot).LogicalChildren)
            {
                if (child is VisualElement visual && !visual.IsVisible)
                    continue;
                if (child is View view)
                    yield return view;
                foreach (var inner in Views(child))
                    yield return inner;
            }
        }

        /// <summary>
        /// The texts shown under the element.
        /// </summary>
        public static List<string> Texts(Element aRoot) => Views(aRoot).Select(Text).Where(x => !string.IsNullOrEmpty(x)).ToList();

        static string Text(View aView) => aView is Label label ? label.Text ?? label.FormattedText?.ToString() : aView is Button button ? button.Text : null;

        static Element Tapper(Element aView)
        {
            for (var element = aView; element is View view; element = element.Parent)
                if (view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                    return view;
            return null;
        }
    }
}
