/*
 * Checks that the Android renderers of CustomEntry and CustomDatePicker put their element's border
 * and padding on the native control, scaled by the value given to Context, and that they restyle
 * when a property changes after SetElement.
 */
using System;
using Android.Content;
using QualaLin.CustomComponents;
using QualaLin.Droid.Renderer;
using Xamarin.Forms;
using Xunit;
using AColor = Android.Graphics.Color;

namespace QualaLin.Tests.Android
{
    public class RendererTests
    {
        [Fact]
        public void CustomEntryDrawsItsBorderAndRestylesWhenBorderColorChanges()
        {
            var entry = new CustomEntry { BorderWidth = 2, BorderColor = Color.FromHex("#FF0000"), CornerRadius = 5, Padding = new Thickness(4, 2, 4, 2) };
            var renderer = new CustomEntryDroid(new Context(1.5f));
            renderer.SetElement(entry);

            var border = renderer.Control.Background;
            // With the Context's 1.5, a BorderWidth of 2 gives a stroke of 3 and padding of 4 and
            // 2 gives 6 and 3, while the CornerRadius of 5 stays 5.
            Assert.Equal(3, border.StrokeWidth);
            Assert.Equal(AColor.ParseColor("#FF0000"), border.StrokeColor);
            Assert.Equal(5f, border.CornerRadius);
            Assert.Equal((6, 3, 6, 3), (renderer.Control.PaddingLeft, renderer.Control.PaddingTop, renderer.Control.PaddingRight, renderer.Control.PaddingBottom));

            // This change comes after SetElement, so the renderer must restyle the background it
            // already made.
            entry.BorderColor = Color.FromHex("#0000FF");
            Assert.Equal(AColor.ParseColor("#0000FF"), renderer.Control.Background.StrokeColor);
        }

        [Fact]
        public void CustomDatePickerShowsGreyPlaceholderForTodayAndTurnsBlackOnDateSelected()
        {
            var picker = new CustomDatePicker { Format = "dd.MM.yyyy", Date = DateTime.Today, BorderWidth = 1, BorderColor = Color.Black, CornerRadius = 4, Padding = new Thickness(2) };
            var renderer = new CustomDatePickerDroid(new Context(1f));
            renderer.SetElement(picker);

            // When the date is today, the control shows the picker's Placeholder in grey.
            Assert.Equal(picker.Placeholder, renderer.Control.Text);
            Assert.Equal(AColor.ParseColor("#9F9F9F"), renderer.Control.CurrentTextColor);

            // A date one day later shows in black.
            picker.Date = DateTime.Today.AddDays(1);
            Assert.Equal(AColor.Black, renderer.Control.CurrentTextColor);
        }
    }
}
