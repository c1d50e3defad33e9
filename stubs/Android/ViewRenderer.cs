// Stands in for Xamarin.Forms.Platform.Android.ViewRenderer<TView, TNativeView>, the shared base of EntryRenderer and
// DatePickerRenderer (here both draw into an EditText). It calls the renderer's hooks in the platform's order:
// SetElement -> OnElementChanged (the base part makes the control through CreateNativeControl the first time, then
// paints the background); a property change on the element -> OnElementPropertyChanged.
using System.ComponentModel;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// Keeps an element and the native control that shows it in step.
    /// </summary>
    public abstract class ViewRenderer<TView, TNativeView> where TView : View where TNativeView : EditText
    {
        /// <summary>Creates a renderer in the given context.</summary>
        protected ViewRenderer(Context context)
        {
            Context = context;
        }

        /// <summary>The context the renderer and its control are made in.</summary>
        public Context Context { get; }

        /// <summary>The element shown.</summary>
        public TView Element { get; private set; }

        /// <summary>The native control; null until the first element is set.</summary>
        public TNativeView Control { get; private set; }

        /// <summary>
        /// Shows <paramref name="element"/>: follows its property changes instead of the old element's, then calls
        /// OnElementChanged.
        /// </summary>
        public void SetElement(TView element)
        {
            TView oldElement = Element;
            if (oldElement != null)
            {
                oldElement.PropertyChanged -= OnElementPropertyChanged;
            }
            Element = element;
            if (element != null)
            {
                element.PropertyChanged += OnElementPropertyChanged;
            }
            OnElementChanged(new ElementChangedEventArgs<TView>(oldElement, element));
        }

        /// <summary>
        /// Called when the element is set; makes the control on the first set and paints its background.
        /// </summary>
        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
            if (e.NewElement == null)
            {
                return;
            }
            if (Control == null)
            {
                Control = CreateNativeControl();
            }
            UpdateBackground();
        }

        /// <summary>
        /// Called when a property of the element changes; repaints the background when BackgroundColor changes.
        /// </summary>
        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == VisualElement.BackgroundColorProperty.PropertyName)
            {
                UpdateBackground();
            }
        }

        /// <summary>Makes the native control.</summary>
        protected abstract TNativeView CreateNativeControl();

        /// <summary>
        /// Fills the control's background with the element's BackgroundColor; a control whose element has none
        /// keeps the background it has.
        /// </summary>
        protected virtual void UpdateBackground()
        {
            if (Element.BackgroundColor.IsDefault)
            {
                return;
            }
            GradientDrawable background = new GradientDrawable();
            background.SetColor(Element.BackgroundColor.ToAndroid());
            Control.SetBackground(background);
        }
    }
}
