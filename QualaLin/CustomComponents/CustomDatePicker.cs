/*
 * Extends the Xamarin.Forms DatePicker with bindable border color, border width, corner radius,
 * placeholder text and padding. Each property is backed by a static BindableProperty, so XAML,
 * styles or data bindings can set its value. Each CLR wrapper only forwards to GetValue and
 * SetValue on the BindableObject store. The class only holds these values; nothing in it draws a
 * border or a placeholder.
 */
using Xamarin.Forms;

namespace QualaLin.CustomComponents
{
    public class CustomDatePicker : DatePicker
    {
        public static BindableProperty BorderColorProperty = BindableProperty.Create(propertyName: "BorderColor",
                                      returnType: typeof(Color),
                                      declaringType: typeof(CustomDatePicker),
                                      defaultValue: null);

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        public static BindableProperty BorderWidthProperty = BindableProperty.Create(propertyName: "BorderWidth",
                                      returnType: typeof(int),
                                      declaringType: typeof(CustomDatePicker),
                                      defaultValue: null);

        public int BorderWidth
        {
            get { return (int)GetValue(BorderWidthProperty); }
            set { SetValue(BorderWidthProperty, value); }
        }


        /// <summary>
        /// The name registered here is "CornerRadiusProperty", not "CornerRadius", so any
        /// string-based reference to this property must use that exact text.
        /// </summary>
        public static BindableProperty CornerRadiusProperty = BindableProperty.Create(propertyName: "CornerRadiusProperty",
                                      returnType: typeof(byte),
                                      declaringType: typeof(CustomDatePicker),
                                      defaultValue: null);
        public byte CornerRadius
        {
            get { return (byte)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }


        /// <summary>
        /// Unlike the other properties here, it has a text default, so reading Placeholder before
        /// any assignment returns that default string.
        /// </summary>
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(propertyName: "Placeholder",
                                      returnType: typeof(string),
                                      declaringType: typeof(CustomDatePicker),
                                      defaultValue: "Укажите дату");
        public string Placeholder
        {
            // ToString turns the stored object into text before the cast to string.
            get { return (string)GetValue(PlaceholderProperty).ToString(); }
            set { SetValue(PlaceholderProperty, value); }
        }

        public static BindableProperty PaddingProperty = BindableProperty.Create(propertyName: "Padding",
                              returnType: typeof(Thickness),
                              declaringType: typeof(CustomDatePicker),
                              defaultValue: null);
        public Thickness Padding
        {
            get { return (Thickness)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }
    }
}
