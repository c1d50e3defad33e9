/*
 * Reads per-key counts from the application's shared property dictionary; Get parses the stored
 * value as an integer and returns 0 when the key is absent.
 */
using QualaLin.DbEntities;
using QualaLin.Helpers;
using CoreBase;
using Plugin.SecureStorage;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QualaLin.Helpers
{
    public class CallCounter
    {
        public static void Called(string method)
        {
        }

        public static int Get(string method)
        {
            // int.Parse throws if the stored value's text is not an integer.
            if (Application.Current.Properties.ContainsKey(method))
                return int.Parse(Application.Current.Properties[method].ToString());
            else return 0;
        }
    }
}
