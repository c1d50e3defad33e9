// Stand-in for Xamarin.Essentials.Clipboard: a clipboard of the running program.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Text copied by the app.
    /// </summary>
    public static class Clipboard
    {
        static string _text;

        public static Task SetTextAsync(string text)
        {
            _text = text;
            return Task.CompletedTask;
        }

        public static Task<string> GetTextAsync() => Task.FromResult(_text);
    }
}
