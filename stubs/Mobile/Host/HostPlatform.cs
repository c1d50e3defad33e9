// Stand-in for the Xamarin.Forms platform services the Android platform gives Device.PlatformServices
// (and the ISystemResourcesProvider that Application asks for): the main-thread queue, timers, the
// animation ticker, named font sizes, hashing, web streams, app storage and the URL opener.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace QualaLin.Host
{
    /// <summary>
    /// The platform services of the host.
    /// </summary>
    public sealed class HostPlatform : IPlatformServices, ISystemResourcesProvider
    {
        static readonly HttpClient Http = new HttpClient();
        readonly HashSet<Timer> _timers = new HashSet<Timer>();
        readonly Action<string> _log;

        public HostPlatform(MainLoop aLoop, Action<string> aLog)
        {
            Loop = aLoop;
            _log = aLog;
        }

        /// <summary>
        /// The main-thread queue.
        /// </summary>
        public MainLoop Loop { get; }

        public bool IsInvokeRequired => !Loop.IsMainThread;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => Loop.Enqueue(action);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => Loop.Enqueue(() =>
            {
                if (callback())
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
                else
                {
                    lock (_timers)
                        _timers.Remove(timer);
                    timer.Dispose();
                }
            }));
            lock (_timers)
                _timers.Add(timer);
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        public Ticker CreateTicker() => new HostTicker(Loop);

        /// <summary>
        /// Font sizes in device-independent units, as a phone's default theme has them.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: return targetElementType == typeof(Button) ? 17 : 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public IResourceDictionary GetSystemResources() => new ResourceDictionary();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            var hash = new StringBuilder();
            foreach (var b in MD5.HashData(Encoding.UTF8.GetBytes(input)))
                hash.Append(b.ToString("x2"));
            return hash.ToString();
        }

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await Http.GetAsync(uri, cancellationToken);
            return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync(cancellationToken) : null;
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new AppStorageFolder(Path.Combine(AppContext.BaseDirectory, "AppData", "IsolatedStorage"));

        /// <summary>
        /// A phone hands the URI to the app registered for it; here it is written to the output.
        /// </summary>
        public void OpenUriAction(Uri uri) => _log("[open] " + uri);

        public void QuitApplication() => Loop.Quit();

        /// <summary>
        /// Nothing is drawn, so native views have no size of their own.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

        /// <summary>
        /// The animation clock: about sixty signals a second, sent on the main thread.
        /// </summary>
        sealed class HostTicker : Ticker
        {
            readonly MainLoop _loop;
            Timer _timer;

            public HostTicker(MainLoop aLoop) => _loop = aLoop;

            protected override void EnableTimer() => _timer = new Timer(_ => _loop.Enqueue(() => SendSignals(-1)), null, 16, 16);

            protected override void DisableTimer()
            {
                _timer?.Dispose();
                _timer = null;
            }
        }

        /// <summary>
        /// The app's private file area: a folder beside the program.
        /// </summary>
        sealed class AppStorageFolder : IIsolatedStorageFile
        {
            readonly string _root;

            public AppStorageFolder(string aRoot) => _root = aRoot;

            string Full(string aPath) => Path.Combine(_root, aPath);

            public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));
            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
                return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
            }
        }
    }
}
