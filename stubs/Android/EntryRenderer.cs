// Stands in for Xamarin.Forms.Platform.Android.EntryRenderer: shows an Entry's text in a FormsEditText.
using System.ComponentModel;
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// Renders an Entry as a FormsEditText.
    /// </summary>
    public class EntryRenderer : ViewRenderer<Entry, FormsEditText>
    {
        /// <summary>Creates a renderer in the given context.</summary>
        public EntryRenderer(Context context) : base(context)
        {
        }

        /// <inheritdoc/>
        protected override FormsEditText CreateNativeControl()
        {
            return new FormsEditText(Context);
        }

        /// <summary>Makes the control on the first set, then shows the entry's text.</summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
            {
                Control.Text = e.NewElement.Text;
            }
        }

        /// <summary>Shows the entry's new text when Text changes.</summary>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == Entry.TextProperty.PropertyName)
            {
                Control.Text = Element.Text;
            }
        }
    }
}
