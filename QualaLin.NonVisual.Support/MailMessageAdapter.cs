/*
 * Builds and sends one e-mail through System.Net.Mail from values set on its properties, filling
 * gaps from application settings. Send creates a MailMessage, falls back to the configured sender,
 * always adds the configured Bcc copy, attaches at most one file, configures an SmtpClient from
 * settings, sends, optionally deletes the attachment file, and disposes the message. The static
 * factories prepare a high-priority plain-text report of an exception addressed to the configured
 * administrator; they do not send it, so the caller must call Send.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Mail;

using QualaLin.NonVisual;

namespace QualaLin.NonVisual.Support
{
#region General Mail Message Adapter

  public class MailMessageAdapter
  {
    // [ Data Members / Internal State Settings ] --------------------

    private string _fromAddress;
    private string _toAddress;
    private string _bccAddress;
    private string _ccAddress;
    private string _subject;
    private string _body;
    private string _mailAttachmentUncFileName;
    private bool _isDeleteAttachmentAfterSend;
    private MailPriority _mailPriority;
    private MailFormat _mailFormat;




    // [ Methods / Functions ] ----------------

    public MailMessageAdapter ()
    {
      // MailFormat is left at its enum default.
      _mailPriority = MailPriority.Normal;
    }




    public string From { get { return _fromAddress; } set { _fromAddress = value; } }
    public string To { get { return _toAddress; } set { _toAddress = value; } }
    public string Bcc { get { return _bccAddress; } set { _bccAddress = value; } }
    public string Cc { get { return _ccAddress; } set { _ccAddress = value; } }
    public string Subject { get { return _subject; } set { _subject = value; } }
    public string Body { get { return _body; } set { _body = value; } }
    public MailPriority MailPriority { get { return _mailPriority; } set { _mailPriority = value; } }
    public bool IsDeleteAttachmentAfterSend { get { return _isDeleteAttachmentAfterSend; } set { _isDeleteAttachmentAfterSend = value; } }
    public MailFormat MailFormat { get { return _mailFormat; } set { _mailFormat = value; } }
    public string MailAttachmentUncFileName { get { return _mailAttachmentUncFileName; } set { _mailAttachmentUncFileName = value; } }





    // Sends the Mail message via the SMTP server specified in the ApplicationSettings.
    public void Send ()
    {
      // A null or empty sender falls back to the configured sender address.
      string vFromAddress = string.IsNullOrEmpty(_fromAddress) ? AppController.AppSettings["Email.SenderAddress"] : _fromAddress;

      // MailMessage's constructor throws if the To value is null, empty or not a valid address.
      MailMessage vMailMessage = new MailMessage(vFromAddress, _toAddress);


      // Cc is added only when it is non-null.
      if (_ccAddress != null) vMailMessage.CC.Add(_ccAddress);

      // The configured copy address is always added to Bcc. A caller's Bcc is joined to it with ",
      // ", e.g. "a@x" gives "a@x, <configured address>".
      vMailMessage.Bcc.Add(_bccAddress + (_bccAddress != null ? ", " : string.Empty) + AppController.AppSettings["Email.BccCopyAddress"]);

      vMailMessage.Subject = _subject;
      vMailMessage.Body = _body;
      // Only MailFormat.Html gives an HTML body; any other value sends plain text.
      vMailMessage.IsBodyHtml = (_mailFormat == MailFormat.Html);
      vMailMessage.Priority = _mailPriority;


      // At most one attachment, and only for a non-empty path.
      if (  _mailAttachmentUncFileName != null && _mailAttachmentUncFileName != string.Empty  )
      {
        Attachment vMailAttachment = new Attachment(_mailAttachmentUncFileName);

        vMailMessage.Attachments.Add(vMailAttachment);
      }


      try
      {
        // The host setting is read with no fallback value.
        SmtpClient vSmtpClient = new SmtpClient();
        vSmtpClient.Host = AppController.AppSettings["Email.SmtpServer.HostName"];
        // Port, SSL and default-credential settings come from the QualaLin section, with 25, false
        // and true supplied as text fallbacks. Convert.ToInt32 throws on non-numeric port text.
        vSmtpClient.Port = Convert.ToInt32(AppController.AppSettings[AppSettingsBase.QualaLinSettingsSection, "Email.SmtpServer.Port", 25.ToString()]);
        vSmtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
        vSmtpClient.EnableSsl = Convert.ToBoolean(AppController.AppSettings[AppSettingsBase.QualaLinSettingsSection, "Email.SmtpServer.IsUseSsl", false.ToString()]);
        vSmtpClient.UseDefaultCredentials = Convert.ToBoolean(AppController.AppSettings[AppSettingsBase.QualaLinSettingsSection, "Email.SmtpServer.IsUseDefaultClientCredentials", true.ToString()]);

        if (!vSmtpClient.UseDefaultCredentials)
          vSmtpClient.Credentials = new NetworkCredential(AppController.AppSettings["Email.SmtpServer.Authentication.UserName"], Cryptography.Decrypt(AppController.AppSettings["Email.SmtpServer.Authentication.Password"]));

        // Send throws on failure, so the attachment below is deleted only after a successful send.
        vSmtpClient.Send(vMailMessage);


        if (_isDeleteAttachmentAfterSend && _mailAttachmentUncFileName != null && _mailAttachmentUncFileName != string.Empty)
        {
          vMailMessage.Attachments.Dispose();   // Release the attachment's file handle before deleting the file.

          File.Delete(_mailAttachmentUncFileName);
        }
      }
      finally
      {
        // Runs whether or not sending succeeded; disposing the message also disposes its
        // attachments.
        vMailMessage.Dispose();
        vMailMessage = null;
      }
    }








    // Exception notification methods:
    // --------------------------------

    public static MailMessageAdapter CreateExceptionNotificationMessage (Exception aException, string aExceptionSource)
    {
      // Uses the exception's ToString text, which includes type, message and stack trace, plus the
      // workstation and user names from AppController.
      return CreateExceptionNotificationMessage(aException.ToString(), AppController.WorkstationName, AppController.UserName, aExceptionSource);
    }




    public static MailMessageAdapter CreateExceptionNotificationMessage (string aException, string aExceptionHost, string aExceptionUser, string aExceptionSource)
    {
      // For example, source "Import" on host "WS01" gives the subject "Exception in Import on
      // WS01".
      MailMessageAdapter vExceptionNotificationEmail = new MailMessageAdapter() {    MailFormat     = MailFormat.Text,
                                                                                     MailPriority   = MailPriority.High,
                                                                                     To             = AppController.AppSettings["AppServer.Administrator.Emal"],
                                                                                     Subject        = string.Format("Exception in {0} on {1}", aExceptionSource, aExceptionHost)  };


      // Index 0 is the line break, so each field sits on its own line and the exception text
      // starts on the line below "Exception:".
      vExceptionNotificationEmail.Body = string.Format("Exception Source: {1}{0}Host: {2}{0}User: {3}{0}Exception:{0}{4}",   Environment.NewLine,
                                                                                                                              aExceptionSource,
                                                                                                                              aExceptionHost,
                                                                                                                              aExceptionUser,
                                                                                                                              aException);


      // Returned unsent.
      return vExceptionNotificationEmail;
    }
  }

#endregion
}
