/*
 * Reads key/value settings by named section and keeps the collection for the last section asked
 * for. Every accessor first assigns Section, which reloads only when the name changes.
 */
using System;
using System.Collections.Specialized;

namespace QualaLin.NonVisual.Support
{
  public sealed class AppSettingsXml : AppSettingsBase
  {
    public AppSettingsXml(string aFullUserName, bool aIsSystemAccount)
      : base(aFullUserName, aIsSystemAccount)
    {
    }

    private string _section;
    private NameValueCollection _sectionKeyValues;

    private string Section
    {
      get { return _section; }
      set
      {
        if (string.IsNullOrEmpty(value))
          throw new System.ApplicationException("Null or empty value assigned to the AppSettings Section field.");

        // On the first call _section is null, so Compare returns nonzero and the section loads;
        // asking again for the same name skips the reload.
        if (string.Compare(_section, value) != 0)
        {
          _section = value;
          _sectionKeyValues = GetApplicationConfigurationFileSection(_section);
          // A null lookup result becomes an exception.
          if (_sectionKeyValues == null)
            throw new ApplicationException(string.Format("Application configuration section '{0}' is empty.",
              _section));
        }
      }
    }

    public override NameValueCollection KeysValueCollection(string aSection)
    {
      Section = aSection;
      return _sectionKeyValues;
    }

    protected override string GetAppSettingValue(string aSection, string aKey)
    {
      Section = aSection;
      // NameValueCollection returns null for a key the section lacks.
      return _sectionKeyValues[aKey];
    }

    protected override void SetAppSettingValue(string aSection, string aKey, string aValue)
    {
      Section = aSection;
    }
  }
}
