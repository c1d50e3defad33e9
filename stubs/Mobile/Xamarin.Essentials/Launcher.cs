// Stand-in for Xamarin.Essentials.Launcher: hands a URI (web link, tel: ...) to the system's URL
// opener (xdg-open, open or start).
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Opens URIs in the app the system has for them.
    /// </summary>
    public static class Launcher
    {
        public static Task OpenAsync(string uri) => OpenAsync(new Uri(uri));

        public static Task OpenAsync(Uri uri)
        {
            var text = uri.AbsoluteUri;
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                Process.Start(new ProcessStartInfo("cmd", $"/c start \"\" \"{text}\"") { UseShellExecute = false, CreateNoWindow = true });
            else
                Process.Start(new ProcessStartInfo(RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? "open" : "xdg-open", text) { UseShellExecute = false });
            return Task.CompletedTask;
        }
    }
}
