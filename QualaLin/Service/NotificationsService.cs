/*
 * Reads the user's notifications and their unread count, and marks them all as read. Each call
 * uses the user's token.
 */
using QualaLin.Constants;
using QualaLin.DbEntities;
using CoreBase;
using System.Collections.ObjectModel;

namespace QualaLin.Service
{
	public class NotificationsService : BaseService
	{
		public NotificationsService(string accessToken) : base(accessToken)
		{

		}
		public async System.Threading.Tasks.Task<OperationResult<ObservableCollection<NotificationLine>>> GetNotifications()
		{
			var (success, response) = await GetAsync("api/Notifications/Get/" + AppConstants.STORE_ID);
			// Each result wraps the payload and copies the success flag.
			return new OperationResult<ObservableCollection<NotificationLine>>(response) { IsSuccess = success };
		}

		public async System.Threading.Tasks.Task<OperationResult<int>> GetUnreadedNotificationsCount()
		{
			var (success, response) = await GetAsync("api/Notifications/GetUnreadedNotificationsCount/" + AppConstants.STORE_ID);
			return new OperationResult<int>(response) { IsSuccess = success };
		}
		/// <summary>
		/// async void: callers cannot await this call or see its result, and the GET's result is
		/// discarded.
		/// </summary>
		public async void MakeAllReaded()
		{
			// Marking as read is done with a GET; BaseService.GetAsync catches its own errors, so
			// nothing is thrown from here.
			await GetAsync("api/Notifications/MarkAllAsRead/" + AppConstants.STORE_ID);
		}
	}
}
