// Stands in for Xamarin.Forms.Platform.Android.FormsEditText: the native field an EntryRenderer makes for an Entry.
using Android.Content;
using Android.Widget;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// The native field of an Entry.
    /// </summary>
    public class FormsEditText : EditText
    {
        /// <summary>Creates a field in the given context.</summary>
        public FormsEditText(Context context) : base(context)
        {
        }
    }
}
