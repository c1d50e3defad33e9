/*
 * Copies files to and from an FTP server and lists a directory's names, optionally filtered by a
 * wildcard. FtpClientBase declares the three operations with a user and password. Its overloads
 * without credentials pass empty strings. FtpClient implements the operations on FtpWebRequest.
 * Each one builds its request through GetFtpRequest, which joins the file or directory name onto
 * the base Uri. It then streams data in 4096-byte blocks or reads the whole listing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace QualaLin.NonVisual.Support
{
  public abstract class FtpClientBase
  {
    public abstract int DownloadFile(Uri aUri, string aUser, string aPassword, string aSourceFileName, string aDestinationFileName);
    public abstract int UploadFile(Uri aUri, string aUser, string aPassword, string aSourceFileName, string aDestinationFileName, ref string aUploadLog);
    public abstract string[] GetFileList(Uri aUri, string aUser, string aPassword, string aDirectory, string aSearchPattern);

    public int DownloadFile(Uri aUri, string aSourceFileName, string aDestinationFileName)
    {
      // Empty user and password make GetFtpRequest leave Credentials unset.
      return this.DownloadFile(aUri, string.Empty, string.Empty, aSourceFileName, aDestinationFileName);
    }

    public int UploadFile(Uri aUri, string aSourceFileName, string aDestinationFileName, ref string aUploadLog)
    {
      return this.UploadFile(aUri, string.Empty, string.Empty, aSourceFileName, aDestinationFileName, ref aUploadLog);
    }

    public string[] GetFileList(Uri aUri, string aDirectory, string aSearchPattern)
    {
      return this.GetFileList(aUri, string.Empty, string.Empty, aDirectory, aSearchPattern);
    }
  }

  public class FtpClient : FtpClientBase
  {
    private const int BUFFER_LENGTH = 4096;

    public override int DownloadFile(Uri aUri, string aUser, string aPassword, string aSourceFileName, string aDestinationFileName)
    {
      FtpWebRequest Ftp = this.GetFtpRequest(aUri, aUser, aPassword, aSourceFileName);
      Ftp.Method = WebRequestMethods.Ftp.DownloadFile;
      // GetResponse runs before the try. After it succeeds, the finally block closes the response
      // even if creating or writing the local file fails.
      WebResponse Response = Ftp.GetResponse();
      int Bytes = 0;
      try
      {
        // File.Create overwrites any existing destination file.
        using (Stream Target = File.Create(aDestinationFileName))
        {
          using (Stream Source = Response.GetResponseStream())
          {
            int Length;
            byte[] Buffer = new byte[BUFFER_LENGTH];
            // Read returns 0 only at the end of the stream. The returned count is the total number
            // of bytes written locally.
            while ((Length = Source.Read(Buffer, 0, BUFFER_LENGTH)) != 0)
            {
              Target.Write(Buffer, 0, Length);
              Bytes += Length;
            }
          }
        }
      }
      finally
      {
        Response.Close();
      }
      return Bytes;
    }

    public override int UploadFile(Uri aUri, string aUser, string aPassword, string aSourceFileName, string aDestinationFileName, ref string aUploadLog)
    {
      // For uploads, the remote path is the destination name joined onto aUri.
      FtpWebRequest Ftp = this.GetFtpRequest(aUri, aUser, aPassword, aDestinationFileName);
      Ftp.Method = WebRequestMethods.Ftp.UploadFile;
      int Bytes = 0;
      using (FileStream Source = new FileStream(aSourceFileName, FileMode.Open, FileAccess.Read))
      {
        using (Stream Target = Ftp.GetRequestStream())
        {
          byte[] Buffer = new byte[BUFFER_LENGTH];
          // A priming read comes before the loop, so an empty source file sends no data and
          // returns 0.
          int Length = Source.Read(Buffer, 0, BUFFER_LENGTH);
          while (Length > 0)
          {
            Bytes += Length;
            Target.Write(Buffer, 0, Length);
            Length = Source.Read(Buffer, 0, BUFFER_LENGTH);
          }
          Target.Flush();
        }
      }
      return Bytes;
    }

    public override string[] GetFileList(Uri aUri, string aUser, string aPassword, string aDirectory, string aSearchPattern)
    {
      FtpWebRequest Ftp = this.GetFtpRequest(aUri, aUser, aPassword, aDirectory);
      Ftp.Method = WebRequestMethods.Ftp.ListDirectory;
      string Response;
      FtpWebResponse FtpResponse = (FtpWebResponse)Ftp.GetResponse();
      try
      {
        using (StreamReader Reader = new StreamReader(FtpResponse.GetResponseStream()))
        {
          Response = Reader.ReadToEnd();
        }
      }
      finally
      {
        FtpResponse.Close();
      }
      if (!string.IsNullOrEmpty(Response))
      {
        // The listing is split on CRLF, and blank lines are dropped.
        string[] AllFiles = Response.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        if (!string.IsNullOrEmpty(aSearchPattern))
        {
          List<string> FilteredFiles = new List<string>();
          // The match ignores case, so "*.TXT" also matches "a.txt".
          Regex SearchPattern = new Regex(this.ConvertWildcardToRegex(aSearchPattern), RegexOptions.IgnoreCase);
          foreach (string FileName in AllFiles)
          {
            if (SearchPattern.IsMatch(FileName))
            {
              FilteredFiles.Add(FileName);
            }
          }
          return FilteredFiles.ToArray();
        }
        return AllFiles;
      }
      // An empty listing gives an empty array, not null.
      return new string[] { };
    }

    private FtpWebRequest GetFtpRequest(Uri aUri, string aUser, string aPassword, string aFileNameOrDirectory)
    {
      Uri FullUri = new Uri(aUri, aFileNameOrDirectory);
      FtpWebRequest Ftp = (FtpWebRequest)WebRequest.Create(FullUri);
      if (Ftp == null)
      {
        throw new ApplicationException(string.Format("The Uri [{0}] is not valid for FTP access.", FullUri.ToString()));
      }
      // With no proxy, the request goes straight to the server.
      Ftp.Proxy = null;
      if ((aUser != string.Empty) || (aPassword != string.Empty))
      {
        Ftp.Credentials = new NetworkCredential(aUser, aPassword);
      }
      return Ftp;
    }

    private string ConvertWildcardToRegex(string aWildcard)
    {
      // For example, "*.csv" is escaped to "\*\.csv" and becomes "^.*\.csv$", and "a?.txt" becomes
      // "^a.\.txt$". The anchors make the whole name match.
      return "^" + Regex.Escape(aWildcard).Replace("\\*", ".*").Replace("\\?", ".") + "$";
    }
  }
}
