// Stand-in for Plugin.LocalNotification (NotificationRequest, NotificationCenter): with no
// notification tray here, a notification shown is written as a line to the program's output.
using System;
using Plugin.LocalNotification.AndroidOption;

namespace Plugin.LocalNotification
{
    /// <summary>
    /// A notification to show.
    /// </summary>
    public class NotificationRequest
    {
        public int BadgeNumber { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public AndroidOptions Android { get; set; } = new AndroidOptions();
    }

    /// <summary>
    /// Shows notifications.
    /// </summary>
    public class NotificationCenter
    {
        public static NotificationCenter Current { get; } = new NotificationCenter();

        /// <summary>
        /// Shows the notification: one line with badge, title and text.
        /// </summary>
        public bool Show(NotificationRequest request)
        {
            Console.Out.WriteLine($"[notification {request.BadgeNumber}] {request.Title}: {request.Description}");
            return true;
        }
    }
}
