/*
 * Wraps NotificationsService, created once per model with the stored user's access token, to list
 * notifications, count unread ones and mark all as read; a model can only be built when a user is
 * stored.
 */
using QualaLin.DbEntities;
using QualaLin.Helpers;
using QualaLin.Service;
using CoreBase;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QualaLin.Model
{
    public class NotificationsModel
    {
        private NotificationsService _service;

        /// <summary>
        /// The user is read once, so a later login or logout does not change the token this
        /// instance uses.
        /// </summary>
        public NotificationsModel()
        {
            var appUser = AppStorage.GetAppUser(Application.Current);
            _service = new NotificationsService(appUser.AccessToken);
        }

        public async Task<ObservableCollection<NotificationLine>> GetAsync()
            => (await _service.GetNotifications()).Value;

        public async Task<int> GetCountUnreadedNotificationsAsync()
            => (await _service.GetUnreadedNotificationsCount()).Value;

        public void MakeAllReaded()
            => _service.MakeAllReaded();
    }
}
