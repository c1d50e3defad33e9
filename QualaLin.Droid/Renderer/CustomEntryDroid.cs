/*
 * Android renderer for CustomEntry that replaces the native edit text's background with a rounded,
 * stroked shape. The shape uses the element's BorderWidth, BorderColor and CornerRadius, and
 * padding is applied as well. UpdateBackground does this once when the native control is created.
 * It runs again whenever BorderWidth or BorderColor changes on the element. A change to only
 * CornerRadius or Padding does not redraw.
 */
using Android.Content;
using Android.Graphics.Drawables;
using QualaLin;
using QualaLin.CustomComponents;
using QualaLin.Droid.Renderer;
using System.ComponentModel;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(CustomEntry), typeof(CustomEntryDroid))]
namespace QualaLin.Droid.Renderer
{
    public class CustomEntryDroid : Xamarin.Forms.Platform.Android.EntryRenderer
    {
        public CustomEntryDroid(Context context) : base(context)
        {
        }

        public CustomEntry CustomElement { get => Element as CustomEntry; }

        protected override FormsEditText CreateNativeControl()
        {
            var control = base.CreateNativeControl();
            // The new control is passed in directly because it is styled before it is returned to
            // the base renderer.
            UpdateBackground(control);
            return control;
        }

        protected void UpdateBackground(FormsEditText control)
        {
            // Control can be null when a property change arrives before the native view exists.
            if (control == null)
            {
                return;
            }
            GradientDrawable gd = new GradientDrawable();
            //Stroke
            gd.SetStroke((int)Context.ToPixels(CustomElement.BorderWidth), CustomElement.BorderColor.ToAndroid());
            //Radius
            gd.SetCornerRadius((float)CustomElement.CornerRadius);
            control.SetBackground(gd);
            //Padding
            var top = (int)this.Context.ToPixels(CustomElement.Padding.Top);
            var bottom = (int)this.Context.ToPixels(CustomElement.Padding.Bottom);
            var left = (int)this.Context.ToPixels(CustomElement.Padding.Left);
            var right = (int)this.Context.ToPixels(CustomElement.Padding.Right);
            control.SetPadding(left, top, right, bottom);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these two properties rebuild the background; every event still goes to the base
            // handler afterwards.
            if (e.PropertyName == CustomEntry.BorderWidthProperty.PropertyName || e.PropertyName == CustomEntry.BorderColorProperty.PropertyName)
            {
                UpdateBackground(Control);
            }

            base.OnElementPropertyChanged(sender, e);
        }

    }
}
