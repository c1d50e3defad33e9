/*
 * Holds the parts of one e-mail as plain settable fields: addresses, subject, body, HTML flag,
 * priority, attachment paths and a delete-after-send flag; it sends nothing itself.
 */
using System;
using System.Net.Mail;

using QualaLin.NonVisual;

namespace QualaLin.NonVisual.Support
{
  /// <summary>
  /// The runtime serializes these private fields, so renaming or retyping one changes the
  /// serialized form.
  /// </summary>
  [Serializable]
  public class EmailMessage
  {
    // [ Data Members / Internal State Settings ] --------------------

      string _fromAddress;

      string _toAddress;

       string _bccAddress;

        string _ccAddress;


       string _subject;

       string _body;

       bool _isBodyHtml;


       /// <summary>
       /// Starts as an empty array, not null, so it can be enumerated unless a caller assigns null.
       /// </summary>
       string[] _mailAttachmentUncFileNameList = new string[0];

       bool _isDeleteAttachmentsAfterSend;


       MailPriority _mailPriority = MailPriority.Normal;






    // [ Properties ] ------------------------------------------------

    public string FromAddress { get { return _fromAddress; } set { _fromAddress = value; } }
    public string ToAddress { get { return _toAddress; } set { _toAddress = value; } }
    public string BccAddress { get { return _bccAddress; } set { _bccAddress = value; } }
    public string CcAddress { get { return _ccAddress; } set { _ccAddress = value; } }

    public string Subject { get { return _subject; } set { _subject = value; } }
    public string Body { get { return _body; } set { _body = value; } }
    public MailPriority MailPriority { get { return _mailPriority; } set { _mailPriority = value; } }
    public bool IsBodyHtml { get { return _isBodyHtml; } set { _isBodyHtml = value; } }

    public string[] MailAttachmentUncFileNameList { get { return _mailAttachmentUncFileNameList; } set { _mailAttachmentUncFileNameList = value; } }
    public bool IsDeleteAttachmentsAfterSend { get { return _isDeleteAttachmentsAfterSend; } set { _isDeleteAttachmentsAfterSend = value; } }

  }



}
