// Stand-in for Plugin.LatestVersion (CrossLatestVersion): opens the app's listing in the Play store
// of the country set, through the system's URL opener (xdg-open, open or start).
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace Plugin.LatestVersion
{
    /// <summary>
    /// The app's store listing.
    /// </summary>
    public class CrossLatestVersion
    {
        public static CrossLatestVersion Current { get; } = new CrossLatestVersion();

        /// <summary>
        /// Two-letter country code of the store to open.
        /// </summary>
        public string CountryCode { get; set; } = "us";

        /// <summary>
        /// Opens the store page of the running app (its package name is the entry assembly's name).
        /// </summary>
        public Task OpenAppInStore()
        {
            var package = Assembly.GetEntryAssembly()?.GetName().Name;
            var url = $"https://play.google.com/store/apps/details?id={Uri.EscapeDataString(package ?? "")}&gl={Uri.EscapeDataString(CountryCode ?? "")}";
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                Process.Start(new ProcessStartInfo("cmd", $"/c start \"\" \"{url}\"") { UseShellExecute = false, CreateNoWindow = true });
            else
                Process.Start(new ProcessStartInfo(RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? "open" : "xdg-open", url) { UseShellExecute = false });
            return Task.CompletedTask;
        }
    }
}
