// Stand-in for Plugin.FirebasePushNotification (CrossFirebasePushNotification and its event types):
// keeps this install's push token in a file beside the program (AppData/push_token), the topics
// subscribed to, and raises OnNotificationReceived for each message delivered to one of them.
using System;
using System.Collections.Generic;
using System.IO;

namespace Plugin.FirebasePushNotification
{
    /// <summary>
    /// Data of a push message received.
    /// </summary>
    public class FirebasePushNotificationDataEventArgs : EventArgs
    {
        public FirebasePushNotificationDataEventArgs(IDictionary<string, object> data)
        {
            Data = data;
        }

        public IDictionary<string, object> Data { get; }
    }

    public delegate void FirebasePushNotificationDataEventHandler(object source, FirebasePushNotificationDataEventArgs e);

    /// <summary>
    /// The device's push notification service.
    /// </summary>
    public class CrossFirebasePushNotification
    {
        readonly HashSet<string> _topics = new HashSet<string>();
        readonly string _tokenFile = Path.Combine(AppContext.BaseDirectory, "AppData", "push_token");
        string _token;

        public static CrossFirebasePushNotification Current { get; } = new CrossFirebasePushNotification();

        public event FirebasePushNotificationDataEventHandler OnNotificationReceived;

        /// <summary>
        /// This install's push token, made on first use and kept from then on.
        /// </summary>
        public string Token
        {
            get
            {
                if (_token == null)
                {
                    if (File.Exists(_tokenFile))
                        _token = File.ReadAllText(_tokenFile);
                    else
                    {
                        _token = Guid.NewGuid().ToString("N");
                        Directory.CreateDirectory(Path.GetDirectoryName(_tokenFile));
                        File.WriteAllText(_tokenFile, _token);
                    }
                }
                return _token;
            }
        }

        /// <summary>
        /// Messages sent to the topic reach this install from now on.
        /// </summary>
        public void Subscribe(string topic)
        {
            lock (_topics)
                _topics.Add(topic);
        }

        /// <summary>
        /// Delivers a message sent to a topic; raises OnNotificationReceived when subscribed to it.
        /// </summary>
        public bool Deliver(string topic, IDictionary<string, object> data)
        {
            lock (_topics)
                if (!_topics.Contains(topic))
                    return false;
            OnNotificationReceived?.Invoke(this, new FirebasePushNotificationDataEventArgs(data));
            return true;
        }
    }
}
