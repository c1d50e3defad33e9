/*
 * Reads named settings from application configuration sections and expands bracketed system tokens
 * inside their values. The constructor builds the token table once. The runtime directory token
 * goes in first, then the entries of the system tokens section, so every later expansion sees the
 * same set. Derived classes supply raw reads, writes and section listings through the three
 * abstract members. The indexers and settings properties sit on top of GetAppSettingValue.
 * GetApplicationConfigurationFileSection reads sections straight through ConfigurationManager and
 * caches them with tokens already expanded.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace QualaLin.NonVisual.Support
{
  /// <summary>
  /// AppSettingsBase is exposed through the AppController class using
  /// its Settings property. Refer to AppController for more information.
  /// </summary>
  public abstract class AppSettingsBase
  {
    //------------------------------------------------------------------------------// 
    #region ... Constructors ...

    /// <summary>
    /// Instantiate an instance of a AppSettingsBase.
    /// </summary>
    /// <param name="aFullUserName">
    /// System parameter to identify the full user login name (i.e, [DomainName]\[UserName]).
    /// </param>
    internal AppSettingsBase(string aFullUserName, bool aIsSystemAccount)
    {
      _fullUserName       = aFullUserName;
      _isSystemSettings   = aIsSystemAccount;

      // This runs before any derived-class constructor body, so the KeysValueCollection override
      // it calls must not rely on state that constructor sets.
      PopulateSystemTokenList();
    }

    #endregion

    //-- Overrides and Abstracts ---------------------------------------------------// 
    #region ... Overides and abstracts...
    //------------------------------------------------------------------------------// 
    protected abstract string GetAppSettingValue(string aSection, string aKey);
    protected abstract void SetAppSettingValue(string aSection, string aKey, string aValue);
    /// <summary>
    /// The constructor calls this to list the system tokens section, and Keys and Values use it
    /// too; Values keeps the order of the returned collection.
    /// </summary>
    public abstract NameValueCollection KeysValueCollection(string aSection); 

    /// <summary>
    /// Fills _systemTokens. The runtime token goes in first, so a configured key with the same name
    /// hits the duplicate check and throws. Each configured value is expanded with the tokens
    /// already in the table, so a token may refer to the runtime token or to one listed earlier in
    /// the section, but not to one listed later.
    /// </summary>
    private void PopulateSystemTokenList()
    {
      // Always add runtime token first
      AddRuntimeTokensToSystemTokensList();

      // Add system tokens from configuration file second. This will cause
      // an exception to be thrown if the configured replacement tokens 
      // conflict with the runtime token(s)
      NameValueCollection tokens = this.KeysValueCollection(QualaLinSystemTokensSection);
      foreach (string key in tokens)
      {
        // Only keys wrapped in '[' and ']' become tokens; any other key in the section is skipped
        // without error.
        if (key.StartsWith(new string(SYSTEM_TOKEN_MARKER_LEFT, 1)) &&
            key.EndsWith(new string(SYSTEM_TOKEN_MARKER_RIGHT, 1)))
        {
          if (_systemTokens.ContainsKey(key))
            throw new System.ApplicationException(String.Format(
              "Duplicate replacement token '{0}' found in application configuration settings.", key));
          _systemTokens.Add(key, ReplaceSystemTokens(tokens[key]));
        }
      }
    }

    private void AddRuntimeTokensToSystemTokensList()
    {
      // The key includes its brackets, matching the form ReplaceSystemTokens extracts with
      // Substring.
      _systemTokens.Add("[ApplicationCurrentDirectory]", AppController.ApplicationCurrentDirectory);
    }

    /// <summary>
    /// Expands the first '[' … ']' span when it names a known token, then recurses on the whole new
    /// string, so several tokens, and tokens inside replacement values, all get expanded. If the
    /// first span is not a known token, the value is returned as is and later spans stay untouched.
    /// Null comes back as null.
    /// </summary>
    protected string ReplaceSystemTokens(string aConfigurationSettingValue)
    {
      // First, locate the left bracket of the token if one exists.
      int tokenStart = aConfigurationSettingValue == null ? -1 : 
        aConfigurationSettingValue.IndexOf(SYSTEM_TOKEN_MARKER_LEFT);
      if (tokenStart != -1)
      {
        // Now, locate the right bracket of the token.
        int tokenEnd = aConfigurationSettingValue.IndexOf(SYSTEM_TOKEN_MARKER_RIGHT, tokenStart);
        // A '[' with no later ']' leaves the value unchanged.
        if (tokenEnd != -1)
        {
          // The key keeps both brackets: for "x[A]y", tokenStart is 1, tokenEnd is 3, and
          // Substring(1, 3) gives "[A]".
          string tokenKey = aConfigurationSettingValue.Substring(tokenStart, tokenEnd-tokenStart+1);
          // With [ApplicationCurrentDirectory] mapped to C:\App,
          // "[ApplicationCurrentDirectory]\logs" becomes "C:\App\logs", which is then scanned
          // again from the start.
          if (_systemTokens.ContainsKey(tokenKey))
            aConfigurationSettingValue = ReplaceSystemTokens(String.Format(
              "{0}{1}{2}",
              aConfigurationSettingValue.Substring(0, tokenStart),
              (string)_systemTokens[tokenKey],
              aConfigurationSettingValue.Substring(tokenEnd+1)));
        }
      }
      return aConfigurationSettingValue;
    }

    #endregion

    //------------------------------------------------------------------------------// 
    #region ... Properties ...
    //------------------------------------------------------------------------------// 

    /// <summary>Section identifier (name) for the group of application configuration file sections used by the QualaLin Frameworks.</summary>
    public static string QualaLinSectionGroup { get { return QUALALIN_SECTION_GROUP; } }
    /// <summary>Section identifier (name) for the system tokens configuration file section used by the QualaLin Frameworks.</summary>
    public static string QualaLinSystemTokensSection { get { return QUALALIN_SYSTEM_TOKENS_SECTION; } }
    /// <summary>Section identifier (name) for the application settings configuration file section used by the QualaLin Frameworks.</summary>
    public static string QualaLinSettingsSection { get { return QUALALIN_SETTINGS_SECTION; } }
    /// <summary>Section identifier (name) for the registered applications configuration file section used by the QualaLin Frameworks.</summary>
    public static string QualaLinApplicationsSection { get { return QUALALIN_APPLICATIONS_SECTION; } }

    /// <summary>Token to use in configuration file to specify LocalHost</summary>
    public static string LocalHostAlias {get {return LOCAL_HOST_ALIAS;}}
    /// <summary>Token to use in configuration file to specify local user name</summary>
    public static string LocalUserAlias {get {return LOCAL_USER_ALIAS;}}

    /// <summary>Current Application User's user name</summary>
    public string UserName            { get { return _fullUserName; } }
    /// <summary>Is the settings object related to the local system account?</summary>
    public bool IsSystemSettings      { get { return _isSystemSettings; } }
    /// <summary>
    /// Concatenates with no separator, so HelpBaseUri must end with whatever divides it from the
    /// file name; either missing key throws through the two-argument indexer.
    /// </summary>
    public string DefaultWebPageUri   { get { return HelpBaseUri + HelpDefaultFileName; } }

    public string HelpBaseUri         { get { return this[QUALALIN_SETTINGS_SECTION, "Help.Base.Uri"]; } }
    public string HelpQuickStartUri   { get { return this[QUALALIN_SETTINGS_SECTION, "Help.QuickStart.Uri"]; } }
    public string HelpDefaultFileName { get { return this[QUALALIN_SETTINGS_SECTION, "Help.DefaultFileName"]; } }

    /// <summary>
    /// The key embeds the provider type: with a provider type that formats as X, this reads
    /// "AppRegistration.X.Database" from the settings section. Each sibling property below follows
    /// the same pattern and throws when its key is absent.
    /// </summary>
    public string AppRegistrationDatabase { get { return this[QUALALIN_SETTINGS_SECTION, String.Format("AppRegistration.{0}.Database", DbAccessFactory.GetProviderType())]; } }
    public string AppSupportDatabase      { get { return this[QUALALIN_SETTINGS_SECTION, String.Format("AppSupport.{0}.Database", DbAccessFactory.GetProviderType())]; } }
    public string AppServerDatabase       { get { return this[QUALALIN_SETTINGS_SECTION, String.Format("AppServer.{0}.Database", DbAccessFactory.GetProviderType())]; } }
    public string AxysDataDatabase        { get { return this[QUALALIN_SETTINGS_SECTION, String.Format("AxysData.{0}.Database", DbAccessFactory.GetProviderType())]; } }
    public string AxysWarehouseDatabase   { get { return this[QUALALIN_SETTINGS_SECTION, String.Format("AxysWarehouse.{0}.Database", DbAccessFactory.GetProviderType())]; } }
    public string MarketDataDatabase      { get { return this[QUALALIN_SETTINGS_SECTION, String.Format("MarketData.{0}.Database", DbAccessFactory.GetProviderType())]; } }
    public string TemporaryDataDatabase   { get { return this[QUALALIN_SETTINGS_SECTION, String.Format("TemporaryData.{0}.Database", DbAccessFactory.GetProviderType())]; } }
    public string DocumentsDatabase       { get { return this[QUALALIN_SETTINGS_SECTION, String.Format("Documents.{0}.Database", DbAccessFactory.GetProviderType())]; } }
    public string ApplicationDataDatabase { get { return this[QUALALIN_SETTINGS_SECTION, String.Format("ApplicationData.{0}.Database", DbAccessFactory.GetProviderType())]; } }
    public string ThirdPartyDataDatabase  { get { return this[QUALALIN_SETTINGS_SECTION, String.Format("ThirdPartyData.{0}.Database", DbAccessFactory.GetProviderType())]; } }
    public string MetricTestDataDatabase  { get { return this[QUALALIN_SETTINGS_SECTION, String.Format("MetricTestData.{0}.Database", DbAccessFactory.GetProviderType())]; } }

    /// <summary>
    /// Joins with "..": database "Db" and object "Orders" give "Db..Orders", the SQL Server form
    /// that leaves the schema to the default.
    /// </summary>
    public string AppRegistrationDatabaseObjectName(string aDatabaseObjectName)   { return AppRegistrationDatabase + ".." + aDatabaseObjectName; }
    public string AppSupportDatabaseObjectName(string aDatabaseObjectName)        { return AppSupportDatabase + ".." + aDatabaseObjectName; }
    public string AppServerDatabaseObjectName(string aDatabaseObjectName)         { return AppServerDatabase + ".." + aDatabaseObjectName; }
    public string AxysDataDatabaseObjectName(string aDatabaseObjectName)          { return AxysDataDatabase + ".." + aDatabaseObjectName; }
    public string AxysWarehouseDatabaseObjectName(string aDatabaseObjectName)     { return AxysWarehouseDatabase + ".." + aDatabaseObjectName; }
    public string MarketDataDatabaseObjectName(string aDatabaseObjectName)        { return MarketDataDatabase + ".." + aDatabaseObjectName; }
    public string TemporaryDataDatabaseObjectName(string aDatabaseObjectName)     { return TemporaryDataDatabase + ".." + aDatabaseObjectName; }
    public string DocumentsDataDatabaseObjectName(string aDatabaseObjectName)     { return DocumentsDatabase + ".." + aDatabaseObjectName; }
    public string ApplicationDataDatabaseObjectName(string aDatabaseObjectName)   { return ApplicationDataDatabase + ".." + aDatabaseObjectName; }
    public string ThirdPartyDataDatabaseObjectName(string aDatabaseObjectName)    { return ThirdPartyDataDatabase + ".." + aDatabaseObjectName; }
    public string MetricTestDataDatabaseObjectName(string aDatabaseObjectName)    { return MetricTestDataDatabase + ".." + aDatabaseObjectName; }

    public string[] AvailableApplications
    {
      get 
      {
        // The values of the applications section are returned, not its keys, in collection order;
        // an empty section throws instead of returning an empty array.
        string[] applicationConfigurationEntries = this.Values(QUALALIN_APPLICATIONS_SECTION);
        if (applicationConfigurationEntries.Length == 0)
          throw new ApplicationException(String.Format(
            "Application configuration settings do not specify a list of applications to run in the configuration section'{0}'.",
            QUALALIN_APPLICATIONS_SECTION));
        return applicationConfigurationEntries;
      }
    }

    /// <summary>
    /// Gets the setting from the application configuration file.
    /// </summary>
    public string GetApplicationConfigurationFileSetting(string aSection, string aKey)
    {
      // Reads through the token-expanded cache, so a missing key yields null rather than throwing.
      return GetApplicationConfigurationFileSection(aSection)[aKey];
    }

    /// <summary>
    /// Gets the section from the application configuration file.
    /// </summary>
    public NameValueCollection GetApplicationConfigurationFileSection(string aSection)
    {
      // The cache is keyed by the exact section string, so two spellings that differ only in case
      // are read and stored separately, while the tokens-section test below ignores case.
      if (!_configurationSectionCache.ContainsKey(aSection))
      {
        NameValueCollection section = (NameValueCollection)ConfigurationManager.GetSection(aSection);
        // The tokens section is cached raw, because its values are already expanded when loaded
        // into _systemTokens.
        if (String.Compare(aSection, QUALALIN_SYSTEM_TOKENS_SECTION, true) == 0)
          _configurationSectionCache.Add(aSection, section);
        else
        {
          // Other sections are copied into a new collection with each value expanded, leaving the
          // object returned by ConfigurationManager unchanged.
          NameValueCollection section2 = new NameValueCollection();
          foreach (string key in section.AllKeys)
            section2.Add(key, ReplaceSystemTokens(section[key]));
          _configurationSectionCache.Add(aSection, section2);
        }
      }
      return _configurationSectionCache[aSection];
    }

    /// <summary>
    /// Reads the same AppSupport key as AppSupportDatabase, but through the cached configuration
    /// file section instead of GetAppSettingValue. A missing key therefore gives a name starting
    /// with ".." instead of an exception.
    /// </summary>
    public string AppSettingDatabaseObjectName(string aDatabaseObjectName) 
    { 
      return 
        GetApplicationConfigurationFileSetting(
          QUALALIN_SETTINGS_SECTION, 
          String.Format("AppSupport.{0}.Database", DbAccessFactory.GetProviderType())) +
        ".." +
        aDatabaseObjectName; 
    }

    #endregion

    //------------------------------------------------------------------------------// 
    #region ... Indexer and non-indexer accessors ...
    //------------------------------------------------------------------------------// 

    public string this[string aSection, string aKey, string aDefaultValue] 
    { 
      get 
      {
        string value = GetAppSettingValue(aSection, aKey);
        // Returns aDefaultValue only when GetAppSettingValue gives null; an empty string is
        // returned as is.
        return value ?? aDefaultValue; 
      } 
    }

    public string this[string aSection, string aKey]
    {
      get
      {
        string value = GetAppSettingValue(aSection, aKey);
        // A missing setting throws, naming both the key and the section.
        if (value == null)
          throw new System.ApplicationException(String.Format(
            "Can't find configuration setting '{0}' in configuration group '{1}'.", 
            aKey,
            aSection));
        return value;
      }
      set
      {
        // Writes go straight to the derived class; nothing here updates
        // _configurationSectionCache.
        SetAppSettingValue(aSection, aKey, value);
      }
    }

    public string this[string aKey]
    {
      // Shorthand for the settings section, with the same throw on a missing key.
      get{ return this[QUALALIN_SETTINGS_SECTION, aKey]; }
    }

    public string[] Keys(string aSection)
    {
      return KeysValueCollection(aSection).AllKeys;
    }

    public string[] Values(string aSection)
    {
      NameValueCollection aConfiguration = KeysValueCollection(aSection);
      string[] valueList = new string[aConfiguration.Count];
      for(int i = 0; i < valueList.Length; i++)
        valueList[i] = aConfiguration[i];
      return valueList;
    }

    #endregion

    //------------------------------------------------------------------------------// 
    #region ... Private instance variables ...

    private const string QUALALIN_SECTION_GROUP     = "qualaLin";
    /// <summary>
    /// Section paths sit under the qualaLin group name.
    /// </summary>
    private const string QUALALIN_SYSTEM_TOKENS_SECTION  = "qualaLin/systemTokens";
    private const string QUALALIN_SETTINGS_SECTION  = "qualaLin/settings";
    private const string QUALALIN_APPLICATIONS_SECTION    = "qualaLin/applications";

    /// <summary>
    /// Holds each section read through GetApplicationConfigurationFileSection for the life of this
    /// object, so later configuration changes are not picked up here.
    /// </summary>
    private Dictionary<string,NameValueCollection>  _configurationSectionCache  = new Dictionary<string,NameValueCollection>();

		/// <summary>
		/// Maps a bracketed token key to its expanded value; entries are added only while the
		/// constructor runs.
		/// </summary>
		private Dictionary<string,string>								_systemTokens								= new Dictionary<string,string>();
    private string                                  _fullUserName;
    private bool                                    _isSystemSettings;

    private const string LOCAL_HOST_ALIAS            = "=localhost=";
    private const string LOCAL_USER_ALIAS            = "=localuser=";

    /// <summary>
    /// Both markers are single characters; changing them changes which configuration keys count as
    /// tokens and how values are scanned.
    /// </summary>
    private const char SYSTEM_TOKEN_MARKER_LEFT = '[';
    private const char SYSTEM_TOKEN_MARKER_RIGHT = ']';

    #endregion
  }

}
