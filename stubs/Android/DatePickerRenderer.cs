// Stands in for Xamarin.Forms.Platform.Android.DatePickerRenderer: shows a DatePicker's date, in its Format, in an
// EditText (on the device a tap opens the date dialog, which sets the picker's Date).
using System.ComponentModel;
using Android.Content;
using Android.Widget;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// Renders a DatePicker as an EditText showing the formatted date.
    /// </summary>
    public class DatePickerRenderer : ViewRenderer<DatePicker, EditText>
    {
        /// <summary>Creates a renderer in the given context.</summary>
        public DatePickerRenderer(Context context) : base(context)
        {
        }

        /// <inheritdoc/>
        protected override EditText CreateNativeControl()
        {
            return new EditText(Context);
        }

        /// <summary>Makes the control on the first set, then shows the picker's date.</summary>
        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
            {
                UpdateDate();
            }
        }

        /// <summary>Shows the date again when Date or Format changes.</summary>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == DatePicker.DateProperty.PropertyName || e.PropertyName == DatePicker.FormatProperty.PropertyName)
            {
                UpdateDate();
            }
        }

        void UpdateDate()
        {
            Control.Text = Element.Date.ToString(Element.Format);
        }
    }
}
