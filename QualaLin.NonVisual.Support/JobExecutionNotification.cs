//
namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Pairs a notification setting for the administrator with one for a custom address; its three
	/// fields are set only by the constructor and exposed read-only.
	/// </summary>
	public class JobExecutionNotification
	{
		private EmailJobCompletionNotification _notificationToAdministrator;
		private EmailJobCompletionNotification _notificationToCustomEmailAddress;
		private string _customEmailAddress;

		public EmailJobCompletionNotification NotificationToAdministrator
		{
			get
			{
				return _notificationToAdministrator;
			}
		}

		public EmailJobCompletionNotification NotificationToCustomEmailAddress
		{
			get
			{
				return _notificationToCustomEmailAddress;
			}
		}

		public string CustomEmailAddress
		{
			get
			{
				return _customEmailAddress;
			}
		}

		/// <summary>
		/// Not stored: read from AppController.AppSettings on every get, so it does not depend on
		/// the constructor.
		/// </summary>
		public string AdministratorEmailAddress
		{
			get
			{
				return AppController.AppSettings[ "Email.Software.Address" ];
			}
		}

		/// <summary>
		/// Arguments are stored as given, with no null check.
		/// </summary>
		public JobExecutionNotification( EmailJobCompletionNotification aNotificationToAdministrator, EmailJobCompletionNotification aNotificationToCustomEmailAddress, string aCustomEmailAddress )
		{
			_notificationToAdministrator = aNotificationToAdministrator;
			_notificationToCustomEmailAddress = aNotificationToCustomEmailAddress;
			_customEmailAddress = aCustomEmailAddress;
		}
	}
}
