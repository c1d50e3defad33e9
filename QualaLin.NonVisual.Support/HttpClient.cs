/*
 * Static helpers that fetch a URI either into a local file, optionally with a user name and
 * password, or as text.
 */
using System;
using System.Net;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Downloads files and data over HTTP
	/// </summary>
	public sealed class HttpClient
	{
		private HttpClient()
		{}

		public static void DownloadFile(System.Uri aUri, string aDestinationFileName)
		{
			System.Net.WebClient vWebClient = new System.Net.WebClient();
			vWebClient.DownloadFile(aUri, aDestinationFileName);
		}

		public static void DownloadFile(System.Uri aUri, string aDestinationFileName, string aUserName, string aPassword)
		{
			System.Net.WebClient vWebClient = new System.Net.WebClient();
			vWebClient.Credentials = new System.Net.NetworkCredential(aUserName, aPassword);
			vWebClient.DownloadFile(aUri, aDestinationFileName);
		}

		public static string DownloadData(System.Uri aUri)
		{
			System.Net.WebClient vWebClient = new System.Net.WebClient();
			// The response bytes are decoded as ASCII, so any byte above 127 comes back as '?'.
			return System.Text.Encoding.ASCII.GetString(vWebClient.DownloadData(aUri));
		}
	} // class HttpClient
}
