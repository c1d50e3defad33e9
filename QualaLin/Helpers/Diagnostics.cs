/*
 * Static Show has an empty body, so calling it has no effect.
 */
using Enums;
using QualaLin.DbEntities;
using Xamarin.Essentials;
using Xamarin.Forms;
using CoreBase;
using QualaLin.Constants;
using Newtonsoft.Json;

namespace QualaLin.Helpers
{
    public class Diagnostics
{
        public static void Show()
        {
        }
    }
}
