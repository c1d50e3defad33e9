/*
 * Extends the Xamarin.Forms Entry with bindable border color, border width, corner radius and
 * padding, the same set as CustomDatePicker minus the placeholder. Every property is a
 * BindableProperty whose wrapper forwards to GetValue and SetValue, so XAML, styles and bindings
 * can set it. Drawing is left to other code.
 */
using Xamarin.Forms;

namespace QualaLin.CustomComponents
{
    public class CustomEntry : Entry
    {
        /// <summary>
        /// The BindableProperty descriptors are static, so every CustomEntry shares one descriptor
        /// while each instance keeps its own value.
        /// </summary>
        public static BindableProperty BorderColorProperty = BindableProperty.Create(propertyName: "BorderColor",
                                      returnType: typeof(Color),
                                      declaringType: typeof(CustomEntry),
                                      defaultValue: null);

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        public static BindableProperty BorderWidthProperty = BindableProperty.Create(propertyName: "BorderWidth",
                                      returnType: typeof(int),
                                      declaringType: typeof(CustomEntry),
                                      defaultValue: null);

        public int BorderWidth
        {
            get { return (int)GetValue(BorderWidthProperty); }
            set { SetValue(BorderWidthProperty, value); }
        }


        /// <summary>
        /// The name registered here is "CornerRadiusProperty", so any string-based reference to
        /// this property must use that name.
        /// </summary>
        public static BindableProperty CornerRadiusProperty = BindableProperty.Create(propertyName: "CornerRadiusProperty",
                                      returnType: typeof(byte),
                                      declaringType: typeof(CustomEntry),
                                      defaultValue: null);
        public byte CornerRadius
        {
            get { return (byte)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public static BindableProperty PaddingProperty = BindableProperty.Create(propertyName: "Padding",
                              returnType: typeof(Thickness),
                              declaringType: typeof(CustomEntry),
                              defaultValue: null);
        public Thickness Padding
        {
            get { return (Thickness)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }
    }
}
