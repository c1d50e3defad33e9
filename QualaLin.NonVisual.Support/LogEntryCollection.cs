/*
 * A serializable list of LogEntry objects, with shortcuts to add an entry from its parts, append
 * another collection, and join every entry into one text.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace QualaLin.NonVisual.Support
{
  [Serializable()]
  public class LogEntryCollection : List<LogEntry>
  {
    public void Add(LogEntryType aLogEntryType, string aCategory, string aMessage)
    {
      base.Add(new LogEntry(aLogEntryType, aCategory, aMessage));
    }

    public void Add(LogEntryCollection aLogEntries)
    {
      this.AddRange(aLogEntries);
    }

    public string ToMessageString()
    {
      StringBuilder Messages = new StringBuilder();
      foreach (LogEntry Entry in this)
      {
        // Each entry's ToString goes on its own line.
        Messages.AppendLine(Entry.ToString());
      }
      return Messages.ToString();
    }
  }
}
