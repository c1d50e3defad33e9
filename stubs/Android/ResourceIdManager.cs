// Stands in for Android.Runtime.ResourceIdManager (Mono.Android), which the generated Resource classes call from their
// static constructors.
namespace Android.Runtime
{
    /// <summary>
    /// Brings resource ids up to date for the generated Resource classes.
    /// </summary>
    public static class ResourceIdManager
    {
        /// <summary>
        /// On the device this copies the app's final ids into library projects' Resource classes. The app here has
        /// no library Resource classes, and its own ids are already final, so there is nothing to rewrite.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }
}
