/*
 * Sets up the app at launch. It shows a loading page and subscribes this device to the "all" push
 * topic. It turns each received push into a local notification, and makes sure a device identifier
 * is stored in preferences.
 */
using Plugin.FirebasePushNotification;
using Plugin.LocalNotification;
using Plugin.LocalNotification.AndroidOption;
using System;
using Xamarin.Forms;

namespace QualaLin
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            MainPage = new QualaLin.Views.AppLoading();

            CrossFirebasePushNotification.Current.Subscribe("all");
            CrossFirebasePushNotification.Current.OnNotificationReceived += Current_OnNotificationReceived;

            GenerateDeviceId();
        }

        void GenerateDeviceId()
        {
            var deviceiD = Xamarin.Essentials.Preferences.Get("DEVICE_ID", string.Empty);
            // The identifier is created only when none is stored, so later launches reuse the
            // first GUID.
            if (string.IsNullOrWhiteSpace(deviceiD))
            {
                deviceiD = Guid.NewGuid().ToString();
                Xamarin.Essentials.Preferences.Set("DEVICE_ID", deviceiD);
            }
        }

        private void Current_OnNotificationReceived(object source, FirebasePushNotificationDataEventArgs e)
        {
            // The push payload must carry "title" and "body" keys, because they are read by direct
            // indexing. The badge count is always set to 1 rather than incremented.
            NotificationRequest notification = new NotificationRequest
            {
                BadgeNumber = 1,
                Title = e.Data["title"].ToString(),
                Description = e.Data["body"].ToString(),
                Android = new AndroidOptions
                {
                    IconSmallName = new AndroidIcon("drawable/notification_icon")
                }
            };
            NotificationCenter.Current.Show(notification);
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
            
        }

        protected override void OnResume()
        {
        
        }
    }
}
