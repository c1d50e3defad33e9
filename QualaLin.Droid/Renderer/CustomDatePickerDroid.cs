/*
 * Android renderer for CustomDatePicker that styles the native date field when the element is
 * attached. It draws a rounded border from the element's BorderWidth, BorderColor and CornerRadius
 * and applies its padding. On first setup, if the field shows today's date, it shows the element's
 * Placeholder in grey instead. A DateSelected handler turns the text black again once the user
 * picks a date.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using QualaLin;
using QualaLin.CustomComponents;
using QualaLin.Droid.Renderer;
using System;
using Xamarin.Forms.Platform.Android;
[assembly: Xamarin.Forms.ExportRenderer(typeof(CustomDatePicker), typeof(CustomDatePickerDroid))]
namespace QualaLin.Droid.Renderer
{
    public class CustomDatePickerDroid : Xamarin.Forms.Platform.Android.DatePickerRenderer
    {

        public bool IsInit { get; set; } = true;

        /// <summary>
        /// Does nothing beyond passing the Android context to the base renderer.
        /// </summary>
        public CustomDatePickerDroid(Context context) : base(context)
        {
            
        }

        public CustomDatePicker CustomElement { get => Element as CustomDatePicker; }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.DatePicker> e)
        {
            base.OnElementChanged(e);
            if (Control != null)
            {
                // Black is the default text colour; the grey placeholder branch below may override
                // it.
                Control.SetTextColor(Android.Graphics.Color.Black);
                if (IsInit)
                {
                    // The shown text is taken to be the untouched default only when it equals
                    // today in day.month.year form. In that case the placeholder replaces it, and
                    // IsInit is cleared so later element changes keep the real date.
                    if(Control.Text == DateTime.Now.ToString("dd.MM.yyyy"))
                    {
                        IsInit = false;
                        Control.Text = CustomElement.Placeholder;
                        Control.SetTextColor(Android.Graphics.Color.ParseColor("#9F9F9F"));
                    }
                }

                GradientDrawable gd = new GradientDrawable();
                //Stroke
                gd.SetStroke((int)this.Context.ToPixels(CustomElement.BorderWidth), CustomElement.BorderColor.ToAndroid());
                //Radius
                gd.SetCornerRadius((float)CustomElement.CornerRadius);
                Control.SetBackground(gd);
                // Handler added each time a non-null control is set up here.
                CustomElement.DateSelected += CustomDatePicker_DateSelected;
                //Padding
                var top = (int)this.Context.ToPixels(CustomElement.Padding.Top);
                var bottom = (int)this.Context.ToPixels(CustomElement.Padding.Bottom);
                var left = (int)this.Context.ToPixels(CustomElement.Padding.Left);
                var right = (int)this.Context.ToPixels(CustomElement.Padding.Right);
                Control.SetPadding(left, top, right, bottom);
            }
        }

        private void CustomDatePicker_DateSelected(object sender, Xamarin.Forms.DateChangedEventArgs e)
        {
            // Restores black text after the grey placeholder once a date is picked.
            Control.SetTextColor(Android.Graphics.Color.Black);
        }
    }
}
