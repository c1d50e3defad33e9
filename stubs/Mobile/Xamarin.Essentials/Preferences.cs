// Stand-in for Xamarin.Essentials.Preferences: the app's preferences are kept in a folder beside
// the program (AppData/Preferences), one file per key.
using System;
using System.IO;
using System.Text;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Text settings of the app that outlive it.
    /// </summary>
    public static class Preferences
    {
        static readonly string Folder = Path.Combine(AppContext.BaseDirectory, "AppData", "Preferences");
        static readonly object Lock = new object();

        static string PathOf(string key)
        {
            if (string.IsNullOrEmpty(key))
                throw new ArgumentException("The key is empty.", nameof(key));
            var name = new StringBuilder();
            foreach (var b in Encoding.UTF8.GetBytes(key))
                name.Append(b.ToString("x2"));
            return Path.Combine(Folder, name.ToString());
        }

        /// <summary>
        /// The value kept under the key, or defaultValue when there is none.
        /// </summary>
        public static string Get(string key, string defaultValue)
        {
            lock (Lock)
            {
                var path = PathOf(key);
                return File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8) : defaultValue;
            }
        }

        /// <summary>
        /// Keeps the value under the key; null removes the key.
        /// </summary>
        public static void Set(string key, string value)
        {
            lock (Lock)
            {
                var path = PathOf(key);
                if (value == null)
                {
                    File.Delete(path);
                    return;
                }
                Directory.CreateDirectory(Folder);
                File.WriteAllText(path, value, new UTF8Encoding(false));
            }
        }
    }
}
