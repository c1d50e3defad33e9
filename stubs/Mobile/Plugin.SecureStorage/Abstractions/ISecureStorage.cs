// Stand-in for Plugin.SecureStorage.Abstractions.ISecureStorage (Plugin.SecureStorage package):
// the key/value store the app keeps its signed-in user and cart in.
namespace Plugin.SecureStorage.Abstractions
{
    /// <summary>
    /// A key/value store of strings that outlives the app.
    /// </summary>
    public interface ISecureStorage
    {
        bool HasKey(string key);
        string GetValue(string key, string defaultValue = null);
        bool SetValue(string key, string value);
        bool DeleteKey(string key);
    }
}
