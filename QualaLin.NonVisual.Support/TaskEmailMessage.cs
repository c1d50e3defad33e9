/*
 * Sends one email over SMTP as a background task. Execute(EmailMessage) stores the message and
 * runs the task; when it runs, TaskRunning falls back to a test message if none was stored,
 * converts the message into a System.Net.Mail.MailMessage and sends it with server settings read
 * from AppController.AppSettings. TaskEnding then disposes that MailMessage and, if asked, deletes
 * the attachment files. The static SendMessage helpers do not run the task here; they pass a
 * TaskRequest naming this task's GUID, with the EmailMessage as its only input parameter, to the
 * system task manager.
 */
using System;
using System.Net.Mail;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Background task to send email message.
	/// </summary>
	public class TaskEmailMessage : TaskBase
	{
		/// <summary>
		/// Identifies this task: the Guid property parses it, and SendMessage puts it in the
		/// TaskRequest.
		/// </summary>
		internal const string TASK_GUID = "{F2EF4E43-FF21-4f83-9772-71EABA63D5DC}";
		private System.Net.Mail.MailMessage _mailMessage;
		private EmailMessage _emailMessage;


		#region Constructors

		public TaskEmailMessage()
		{
		}

		#endregion


		#region Properties

		public override Guid Guid
		{
			get
			{
				return new Guid(TaskEmailMessage.TASK_GUID);
			}
		}

		public override string Name
		{
			get
			{
				return "Email Message";
			}
		}

		public override int EstimatedCompletionTimeSeconds
		{
			get
			{
				return 1;
			}
		}

		#endregion


		#region Methods

		/// <summary>
		/// Public entry point for the email message task.
		/// </summary>
		public void Execute(EmailMessage aEmailMessage)
		{
			// Stored before running so TaskRunning sends this message instead of building the test
			// one.
			_emailMessage = aEmailMessage;
			this.Execute();
		}

		private EmailMessage CreateTestEmailMessage()
		{
			// Sets the field as well as returning it; Body is left unset.
			_emailMessage = new EmailMessage();
			_emailMessage.ToAddress = AppController.AppSettings["Email.Software.Address"];
			_emailMessage.Subject = "Test message from TaskEmailMessage task";

			return _emailMessage;
		}

		private void CreateMailMessage()
		{
			// An empty or null FromAddress falls back to the "Email.SenderAddress" setting.
			string mailMessageFromAddress = string.IsNullOrEmpty(_emailMessage.FromAddress) ? AppController.AppSettings["Email.SenderAddress"] : _emailMessage.FromAddress;

			_mailMessage = new System.Net.Mail.MailMessage();
			_mailMessage.From = new MailAddress(mailMessageFromAddress);
			_mailMessage.Subject = _emailMessage.Subject;
			_mailMessage.Body = _emailMessage.Body;
			_mailMessage.IsBodyHtml = _emailMessage.IsBodyHtml;
			_mailMessage.Priority = _emailMessage.MailPriority;

			// add to addresses
			string[] addresses = _emailMessage.ToAddress.Split(',', ';');
			// Recipients may be separated by commas or semicolons; entries are trimmed and blank
			// ones skipped, so "a; ;b," yields the two recipients a and b. ToAddress must not be
			// null here.
			foreach (string address in addresses)
			{
				if (address.Trim() != string.Empty) _mailMessage.To.Add(address.Trim());
			}

			// add cc addresses
			if (!string.IsNullOrEmpty(_emailMessage.CcAddress))
			{
				string[] ccAddresses = _emailMessage.CcAddress.Split(',', ';');
				foreach (string ccAddress in ccAddresses)
				{
					if (ccAddress.Trim() != string.Empty) _mailMessage.CC.Add(ccAddress.Trim());
				}
			}

			// always add default bcc address
			_mailMessage.Bcc.Add(AppController.AppSettings["Email.BccCopyAddress"]);

			// add bcc addresses
			if (!string.IsNullOrEmpty(_emailMessage.BccAddress))
			{
				string[] bccAddresses = _emailMessage.BccAddress.Split(',', ';');
				foreach (string bccAddress in bccAddresses)
				{
					if (bccAddress.Trim() != string.Empty) _mailMessage.Bcc.Add(bccAddress.Trim());
				}
			}

			// add attachments
			foreach (string mailAttachmentUncFileName in _emailMessage.MailAttachmentUncFileNameList)
			{
				// Blank entries are skipped; each Attachment opens its file, and the file stays
				// open until the MailMessage is disposed in TaskEnding.
				if (!string.IsNullOrEmpty(mailAttachmentUncFileName)) _mailMessage.Attachments.Add(new Attachment(mailAttachmentUncFileName));
			}
		}
		#endregion


		#region Overrides

		protected internal override void TaskRunning()
		{
			// Reached when the task runs without Execute(EmailMessage) having supplied a message.
			if (_emailMessage == null)   _emailMessage = this.CreateTestEmailMessage();
			this.CreateMailMessage();

			System.Net.Mail.SmtpClient smtpClient = new SmtpClient();
			smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
			smtpClient.Host = AppController.AppSettings["Email.SmtpServer.HostName"];
			// Each lookup passes a string default (25, false, true); Convert.ToInt32 and
			// Convert.ToBoolean throw FormatException on text they cannot parse.
			smtpClient.Port = Convert.ToInt32(AppController.AppSettings[AppSettingsBase.QualaLinSettingsSection, "Email.SmtpServer.Port", 25.ToString()]);
			smtpClient.EnableSsl = Convert.ToBoolean(AppController.AppSettings[AppSettingsBase.QualaLinSettingsSection, "Email.SmtpServer.IsUseSsl", false.ToString()]);
			smtpClient.UseDefaultCredentials = Convert.ToBoolean(AppController.AppSettings[AppSettingsBase.QualaLinSettingsSection, "Email.SmtpServer.IsUseDefaultClientCredentials", true.ToString()]);
			// Explicit credentials are built only when default credentials are off; the stored
			// password setting goes through Cryptography.Decrypt first.
			if (!smtpClient.UseDefaultCredentials) smtpClient.Credentials = new System.Net.NetworkCredential(AppController.AppSettings["Email.SmtpServer.Authentication.UserName"], Cryptography.Decrypt(AppController.AppSettings["Email.SmtpServer.Authentication.Password"]));

			// Send blocks until the server accepts the message; any SMTP failure propagates out of
			// TaskRunning.
			smtpClient.Send(_mailMessage);
		}

		protected override void TaskEnding(TaskStateEnum aTaskState)
		{
			base.TaskEnding(aTaskState);

			// Disposing releases the attachment file streams, which must happen before the files
			// are deleted below.
			if (_mailMessage != null) _mailMessage.Dispose();

			// delete attachments as needed
			if (_emailMessage != null && _emailMessage.IsDeleteAttachmentsAfterSend)
			{
				foreach (string mailAttachmentFileName in _emailMessage.MailAttachmentUncFileNameList)
				{
					if (!String.IsNullOrEmpty(mailAttachmentFileName)) Utils.DeleteFileWithoutException(mailAttachmentFileName);
				}
			}
		}
		#endregion


		#region Class Utils

		public static void SendMessage(string aToAddress, string aSubject, string aBody)
		{
			TaskEmailMessage.SendMessage(aToAddress, aSubject, aBody, MailPriority.Normal);
		}

		public static void SendMessage(string aToAddress, string aSubject, string aBody, MailPriority aMailPriority)
		{
			EmailMessage emailMessage = new EmailMessage();
			emailMessage.ToAddress = aToAddress;
			emailMessage.Subject = aSubject;
			emailMessage.Body = aBody;
			emailMessage.MailPriority = aMailPriority;

			// Checked after the message is built but before anything is queued; a null or empty
			// address throws.
			if (string.IsNullOrEmpty(aToAddress)) throw new ApplicationException("Cannot send email message without a destination address.");
			AppController.Task.SystemTaskManager.ExecuteTask(new TaskRequest(new Guid(TaskEmailMessage.TASK_GUID), new object[] { emailMessage }));
		}

		/// <summary>
		/// Send message to system administrator.
		/// </summary>
		public static void SendMessageToSystemAdministrator(string aSubject, string aBody)
		{
			TaskEmailMessage.SendMessageToSystemAdministrator(aSubject, aBody, MailPriority.Normal);
		}

		/// <summary>
		/// Send message to system administrator.
		/// </summary>
		public static void SendMessageToSystemAdministrator(string aSubject, string aBody, MailPriority aMailPriority)
		{
			// Sends to the "Email.Software.Address" setting with an environment prefix, so subject
			// "Disk full" becomes "Production : Disk full" or "Development : Disk full".
			TaskEmailMessage.SendMessage(AppController.AppSettings["Email.Software.Address"], string.Format("{0} : {1}", AppController.IsRunningAsProduction ? "Production" : "Development", aSubject), aBody, aMailPriority);
		}
		#endregion
	}
}
