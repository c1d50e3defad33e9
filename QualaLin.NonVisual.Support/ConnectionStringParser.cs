/*
 * Splits a semicolon-separated list of key=value pairs into a StringDictionary once, at
 * construction, and returns values by key through the indexer.
 */
using System;
using System.Collections.Specialized;

namespace QualaLin.NonVisual.Support
{
  public sealed class ConnectionStringParser
  {
    private StringDictionary parsedConnectionString = new StringDictionary();

    public ConnectionStringParser(string aConnectionString)
    {
      this.ParseConnectionString(aConnectionString);
    }

    private void ParseConnectionString(string aConnectionString)
    {
      string[] ConnectionStringItem;
      // RemoveEmptyEntries drops empty parts, so "a=1;;b=2;" gives two pairs.
      string[] ConnectionStringSplitted = aConnectionString.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
      // Only an exactly empty string throws here. A string of only semicolons gives no parts and
      // an empty dictionary.
      if (aConnectionString == string.Empty)
      {
        throw new ApplicationException("The Connection string was empty. You may need to call Initialize and specify a connection string.");
      }
      foreach (string iConnectStringPart in ConnectionStringSplitted)
      {
        ConnectionStringItem = iConnectStringPart.Split('=');
        // A part with no '=' or with more than one, such as "x" or "a=b=c", makes the whole parse
        // throw.
        if (ConnectionStringItem.Length == 2)
        {
          //It is supposed that is unique value if comes from connection string
          parsedConnectionString.Add(ConnectionStringItem[0].Trim(), ConnectionStringItem[1].Trim());
        }
        else
        {
          throw new ApplicationException("Error parsing connection string. The connection string supplied was [" + aConnectionString + "].");
        }
      }
    }

    public string this[string aKey]
    {
      get
      {
        // A key that is not present returns null.
        return parsedConnectionString[aKey];
      }
    }
  }
}
