// Stands in for Android.Content.Context (Mono.Android): the context a renderer and its native views are made with.
using Android.Content.Res;

namespace Android.Content
{
    /// <summary>
    /// The context the renderers are created with; it carries the screen's resources (its density).
    /// </summary>
    public class Context
    {
        /// <summary>
        /// Creates a context for a screen of the given density (pixels per density-independent unit).
        /// </summary>
        public Context(float density)
        {
            Resources = new Resources(density);
        }

        /// <summary>The screen's resources.</summary>
        public Resources Resources { get; }
    }
}
