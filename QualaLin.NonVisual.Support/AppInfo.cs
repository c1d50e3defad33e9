/*
 * Builds a read-only description of one configured application from the shared
 * AppController.AppSettings store. The internal constructor reads the text and flag settings once,
 * from the "<id>/settings" section and the global help settings. The icon and splash image are
 * loaded from files only when their properties are first read, and are then kept. The plugin list
 * is read again from the "<id>/plugins" section on every access. AvailableApplications turns the
 * application ids listed in the settings into an array of these objects.
 */
namespace QualaLin.NonVisual.Support
{

  using System;
  using System.Drawing;
  using System.IO;

  /// <summary>
  /// Provides application information.
  /// </summary>
  /// <remarks>
  /// The application is controlled using configuration file. For the general
  /// information about the configuration file please refer to [MS KB 815175]
  /// http://support.microsoft.com/Default.aspx?scid=kb;en-us;815175. For
  /// the description of the particular settings please refer to 
  /// [QualaLin Reference Guide 2.1 Section 2.1.1.2 Application Configuration]
  /// <a href="../QualaLin-Reference-MN21-009.doc">file://QualaLin-Reference-MN21-009.doc</a>
  /// </remarks>
  public sealed class AppInfo
  {

    //--------------------------------------------------------------------------
    // Attributes of application configuration file settings.
    //--------------------------------------------------------------------------

    private const string APPLICATION_PLUGINS_SECTION = "plugins";
    /// <summary>
    /// Appended to the application id after a slash, so for the id "crm" the constructor reads the
    /// section "crm/settings".
    /// </summary>
    private const string APPLICATION_SETTINGS_SECTION = "settings";
    /// <summary>
    /// Passed as the third argument when the constructor reads the LoginDenyMessage setting.
    /// </summary>
    private const string LOGIN_DENY_MESSAGE = "Application is in maintenance mode. Please try and login later.";

    //--------------------------------------------------------------------------
    // Backing fields for the AppInfo.
    //--------------------------------------------------------------------------

    private Icon _icon;
    /// <summary>
    /// _icon and _splashScreenImage stay null until the Icon and SplashScreenImage getters first
    /// load them from the path fields below.
    /// </summary>
    private Image _splashScreenImage;
    private string _id = string.Empty;
    private string _name = string.Empty;
    private string _description = string.Empty;
    private string _version = string.Empty;
    private string _helpBaseUri = string.Empty;
    private string _helpFullUri = string.Empty;
    private string _helpQuickStartUri = string.Empty;
    private bool _isShowSplashScreen = false;
    private bool _isAdministratorLoginOnly = false;
    private string _loginDenyMessage = string.Empty;
    private string _databaseServer = string.Empty;
    /// <summary>
    /// Relative paths here are combined with AppController.ApplicationCurrentDirectory when the
    /// image is loaded.
    /// </summary>
    private string _pathIcon = string.Empty;
    private string _pathSplashScreenImage = string.Empty;

    //--------------------------------------------------------------------------
    // Methods.
    //--------------------------------------------------------------------------

    /// <summary>
    /// Creates new instance of the <see cref="AppInfo"/> class with the
    /// indicated application identifier.
    /// </summary>
    /// <param name="aId">Application identifier.</param>
    internal AppInfo(string aId)
    {
      // Get application settings section name.
      string appSettingsSectionName = aId + "/" + APPLICATION_SETTINGS_SECTION;
      // We have to extract application environment info from the configuration settings.
      _id = aId;
      // Name and Version are read with two arguments, while the other settings pass a third
      // argument, either null or a constant.
      _name = AppController.AppSettings[appSettingsSectionName, "Name"];
      _version = AppController.AppSettings[appSettingsSectionName, "Version"];
      _description = AppController.AppSettings[appSettingsSectionName, "Description", null];
      _helpBaseUri = AppController.AppSettings.HelpBaseUri;
      // This is plain string concatenation, so the base must end with its own separator: the base
      // "help/" and the file "index.htm" give "help/index.htm".
      _helpFullUri = AppController.AppSettings.HelpBaseUri + AppController.AppSettings.HelpDefaultFileName;
      _helpQuickStartUri = AppController.AppSettings.HelpQuickStartUri;
      _pathIcon = AppController.AppSettings[appSettingsSectionName, "Icon", null];
      _pathSplashScreenImage = AppController.AppSettings[appSettingsSectionName, "SplashScreenImage", null];
      _loginDenyMessage = AppController.AppSettings[appSettingsSectionName, "LoginDenyMessage", LOGIN_DENY_MESSAGE];
      _databaseServer = AppController.AppSettings[appSettingsSectionName, "DatabaseServer", null];
      // Boolean.Parse accepts only "True" or "False", in any letter case and with surrounding
      // whitespace ignored. Any other text throws FormatException here, so one bad flag makes this
      // constructor, and with it AvailableApplications, fail.
      _isShowSplashScreen = Boolean.Parse(AppController.AppSettings[appSettingsSectionName, "IsShowSplashScreen", Boolean.TrueString]);
      _isAdministratorLoginOnly = Boolean.Parse(AppController.AppSettings[appSettingsSectionName, "IsAdministratorLoginOnly", Boolean.FalseString]);
    }

    #region Public properties

    public string Id
    {
      get
      {
        return _id;
      }
    }

    public string Name
    {
      get
      {
        return _name;
      }
    }

    public string Description
    {
      get
      {
        return _description;
      }
    }

    public string Version
    {
      get
      {
        return _version;
      }
    }

    public string HelpBaseUri
    {
      get
      {
        return _helpBaseUri;
      }
    }

    public string HelpFullUri
    {
      get
      {
        return _helpFullUri;
      }
    }

    public string HelpQuickStartUri
    {
      get
      {
        return _helpQuickStartUri;
      }
    }

    public bool IsShowSplashScreen
    {
      get
      {
        return _isShowSplashScreen;
      }
    }
    
    public bool IsAdministratorLoginOnly
    {
      get
      {
        return _isAdministratorLoginOnly;
      }
    }

    public string LoginDenyMessage
    {
      get
      {
        return _loginDenyMessage;
      }
    }
    
    public string DatabaseServer
    {
      get
      {
        return _databaseServer;
      }
    }
    
    public Icon Icon
    {
      get
      {
        //Define icon
        if (_pathIcon != null && _pathIcon != string.Empty && _icon == null)
        {
          // Any failure to load, such as a missing or invalid file, leaves _icon null, so the
          // property returns null and the next read tries again.
          try
          {
            // Path.Combine returns _pathIcon unchanged when it is an absolute path; otherwise, for
            // the directory "bin" and the path "res\app.ico", it gives "bin\res\app.ico".
            _icon = new Icon(Path.Combine(AppController.ApplicationCurrentDirectory, _pathIcon));
          }
          catch
          {
            // Do not treat it as error and use default icon
            _icon = null;
          }
        }
        return _icon;
      }
    }

    public Image SplashScreenImage
    {
      // Unlike Icon, no exception is caught here: an error from Image.FromFile reaches the caller,
      // and because the field stays null, the next read loads again.
      get
      {
        //Define splash screen image
        if (_pathSplashScreenImage != null && _pathSplashScreenImage != string.Empty && _splashScreenImage == null)
          _splashScreenImage = Image.FromFile(Path.Combine(AppController.ApplicationCurrentDirectory, _pathSplashScreenImage));
        return _splashScreenImage;
      }
    }

    public string[] PluginAssemblies
    {
      get
      {
        // This list is not cached, so each read goes back to the settings for the "<id>/plugins"
        // section.
        string[] pluginsList = AppController.AppSettings.Values(_id + "/" + APPLICATION_PLUGINS_SECTION);
        // An application without plugins is treated as a configuration error rather than returned
        // as an empty array.
        if (pluginsList.Length == 0)
          throw new ApplicationException(String.Format("Application configuration settings do not specify a list of plugins for application '{0}'.", _id));
        return pluginsList;
      }
    }
    
    #endregion

    #region Internal methods

    internal static AppInfo[] AvailableApplications
    {
      get
      {
        string[] availableAppIds = AppController.AppSettings.AvailableApplications;
        // The array has one entry per configured id, in the same order. No ids give an empty
        // array, and any constructor exception stops the whole property.
        AppInfo[] appInfos = new AppInfo[availableAppIds.Length];
        for (int i = 0; i < appInfos.Length; i++)
          appInfos[i] = new AppInfo(availableAppIds[i]);
        return appInfos;
      }
    }

    #endregion

    //--------------------------------------------------------------------------
    // Service methods for AppInfo.
    //--------------------------------------------------------------------------

    public override string ToString()
    {
      // String.Format renders a null argument as empty, so a missing Description gives " 1.0" when
      // the version is "1.0".
      return String.Format("{0} {1}", Description, Version);
    }
  }
}
