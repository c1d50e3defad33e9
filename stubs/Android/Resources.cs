// Stands in for Android.Content.Res.Resources (Mono.Android): the screen values a context carries.
namespace Android.Content.Res
{
    /// <summary>
    /// The screen values of a context.
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// Creates the resources of a screen of the given density.
        /// </summary>
        public Resources(float density)
        {
            Density = density;
        }

        /// <summary>Pixels per density-independent unit.</summary>
        public float Density { get; }
    }
}
