// Stand-in for Plugin.SecureStorage.CrossSecureStorage (Plugin.SecureStorage package): the store is
// a folder beside the program (AppData/SecureStorage), one file per key.
using System;
using System.IO;
using System.Text;
using Plugin.SecureStorage.Abstractions;

namespace Plugin.SecureStorage
{
    /// <summary>
    /// The device's secure storage.
    /// </summary>
    public static class CrossSecureStorage
    {
        /// <summary>
        /// Values are written as plain, unencrypted UTF-8 files in this stub, unlike
        /// Plugin.SecureStorage, which keeps them in the platform's protected store (the Keychain
        /// on iOS, a KeyStore on Android).
        /// </summary>
        public static ISecureStorage Current { get; } = new FileSecureStorage(Path.Combine(AppContext.BaseDirectory, "AppData", "SecureStorage"));
    }

    /// <summary>
    /// Keeps each value in a file of the folder, named after the key's UTF-8 bytes in hex.
    /// </summary>
    internal sealed class FileSecureStorage : ISecureStorage
    {
        readonly string _folder;
        readonly object _lock = new object();

        public FileSecureStorage(string folder)
        {
            _folder = folder;
        }

        string PathOf(string key)
        {
            if (string.IsNullOrEmpty(key))
                throw new ArgumentException("The key is empty.", nameof(key));
            var name = new StringBuilder();
            foreach (var b in Encoding.UTF8.GetBytes(key))
                name.Append(b.ToString("x2"));
            return Path.Combine(_folder, name.ToString());
        }

        public bool HasKey(string key)
        {
            lock (_lock)
                return File.Exists(PathOf(key));
        }

        public string GetValue(string key, string defaultValue = null)
        {
            lock (_lock)
            {
                var path = PathOf(key);
                return File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8) : defaultValue;
            }
        }

        public bool SetValue(string key, string value)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            lock (_lock)
            {
                var path = PathOf(key);
                Directory.CreateDirectory(_folder);
                File.WriteAllText(path, value, new UTF8Encoding(false));
                return true;
            }
        }

        public bool DeleteKey(string key)
        {
            lock (_lock)
            {
                var path = PathOf(key);
                if (!File.Exists(path))
                    return false;
                File.Delete(path);
                return true;
            }
        }
    }
}
