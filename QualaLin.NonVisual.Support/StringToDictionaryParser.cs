/*
 * Splits a string on separators the caller chooses into key=value pairs held in a StringDictionary
 * and read back by key. Parse can be called again to replace earlier pairs.
 */
using System;
using System.Collections.Specialized;

namespace QualaLin.NonVisual.Support
{
  public sealed class StringToDictionaryParser
  {
    private StringDictionary parsedString = new StringDictionary();

    public StringToDictionaryParser() 
    {
    }

    public StringToDictionaryParser(string aString, params char[] aSeparator)    
    {
      this.Parse(aString, aSeparator);
    }

    public void Parse(string aString, params char[] aSeparator)
    {
      string[] Item, Parsed;
      // Only an exactly empty string throws here, before anything is cleared.
      if (aString == string.Empty)
      {
        throw new ApplicationException("The string to parse is empty.");
      }
      // Empty parts are kept, so a trailing separator, as in "a=1;", yields an empty part with no
      // '=' that throws.
      Parsed = aString.Split(aSeparator);
      // If a bad part throws partway through, the pairs added before it remain.
      parsedString.Clear();
      foreach (string iItem in Parsed)
      {
        Item = iItem.Split('=');
        if (Item.Length == 2)
        {
          // The first value for a key wins: "a=1;a=2" keeps "1".
          if (!parsedString.ContainsKey(Item[0].Trim()))
          {
            parsedString.Add(Item[0].Trim(), Item[1].Trim());
          }
        }
        else
        {
          throw new ApplicationException("Error parsing string [" + aString + "].");
        }
      }
    }

    public string this[string aKey]
    {
      get
      {
        return parsedString[aKey];
      }
    }
  }
}
