// Stand-in for Plugin.LocalNotification.AndroidOption (AndroidOptions, AndroidIcon): the Android
// part of a notification request, held for the notification center.
namespace Plugin.LocalNotification.AndroidOption
{
    /// <summary>
    /// A drawable resource used as the notification icon.
    /// </summary>
    public class AndroidIcon
    {
        public AndroidIcon(string resourceName)
        {
            ResourceName = resourceName;
        }

        public string ResourceName { get; }
    }

    /// <summary>
    /// Android settings of a notification.
    /// </summary>
    public class AndroidOptions
    {
        public AndroidIcon IconSmallName { get; set; }
    }
}
