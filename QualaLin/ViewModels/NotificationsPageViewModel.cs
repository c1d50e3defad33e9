/*
 * Loads notifications on a background task started by the constructor, publishes them with a flag
 * telling whether the list is empty, then marks them all as read. The constructor returns before
 * loading finishes, so Notifications is null until GetAsync completes, and PropertyChanged is
 * raised from the background thread rather than the UI thread.
 */
using QualaLin.DbEntities;
using QualaLin.Model;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace QualaLin.ViewModels
{
    class NotificationsPageViewModel : INotifyPropertyChanged
    {
        public ObservableCollection<NotificationLine> Notifications { get; set; }

        public bool IsThereNotAnyNotifications { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged([CallerMemberName] string propName = null)
        {
            if (propName != null)
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }

        public NotificationsPageViewModel()
        {
            Task.Run(async () =>
            {
                NotificationsModel nTNModel = new NotificationsModel();

                Notifications = await nTNModel.GetAsync();

                // When the list is empty no Notifications change is raised, only the flag's.
                if (Notifications.Count > 0)
                {
                    IsThereNotAnyNotifications = false;
                    OnPropertyChanged("Notifications");
                }
                else
                {
                    IsThereNotAnyNotifications = true;
                }
                OnPropertyChanged("IsThereNotAnyNotifications");

                nTNModel.MakeAllReaded();
            });
        }
    }
}
