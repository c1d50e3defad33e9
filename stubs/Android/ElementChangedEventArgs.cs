// Stands in for Xamarin.Forms.Platform.Android.ElementChangedEventArgs<TElement>: the old and new element a renderer's
// OnElementChanged is given.
using System;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// The element a renderer had and the one it has now.
    /// </summary>
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        /// <summary>Creates the arguments from the old and new element.</summary>
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        /// <summary>The element before the change; null on the first set.</summary>
        public TElement OldElement { get; }

        /// <summary>The element after the change; null when the renderer is let go of it.</summary>
        public TElement NewElement { get; }
    }
}
