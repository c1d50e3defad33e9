using System;
using System.ComponentModel;
using System.IO;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Win32;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Provides application wide access to settings, logging, security and task services
	/// </summary>
	public sealed class AppController
	{
		#region Private Class Members

		private static object _lockObject;
		private static Type _appSettingsType;
		private static Type _userSettingsType;
		private static AppSettingsBase _appSettings;
		private static AppSettingsBase _userSettings;
		private static Type _logType;
		private static LogBase _log;
		private static Type _messageBoxType;
		private static Type _messageBoxThreadSafeType;
		private static MessageBoxBase _messageBox;
		private static Type _globalExceptionHandlerType;
		private static ExceptionHandlerBase _globalExceptionHandler;
		private static Type _securityType;
		private static SecurityBase _security;
		private static readonly Appearance _appearance;
		private static Guid _applicationSessionId;
		[ThreadStatic]
		private static Guid _sourceApplicationSessionId;
		private static Type _remoteServiceType;
		private static RemotingServiceBase _remoteService;
		private static TaskManager _localTaskManager;
		private static Type _taskSchedulerType;
		private static TaskSchedulerBase _localTaskScheduler;
		private static ITaskSchedulerRemotable _systemTaskScheduler;
		private static BootstrapService _bootstrapService;
		private static ICloseApplication _iCloseApplication;
		private static bool _isInitialized;
		private static string _workstationName;
		private static string _userName;
		private static string _userDomainName;
		private static AppInfo[] _availableApplications;
		private static AppInfo _activeApplication;
		private static ApplicationDataBase _applicationData;
		private static SystemInformation _systemInformation;
		private static string _systemUserName;
		private static TaskServices _task;

		#endregion

		#region Constructors

		static AppController()
		{
			_lockObject = new object();
			_appearance = new Appearance();
			Reset();
		}
		
		#endregion

		#region Private Methods

		private static void EnsureAppControllerInitialized()
		{
			if (!_isInitialized)
				throw new ApplicationException("In order to access the AppController properties it must be initialized by calling the AppController.Initialize() method.");
		}
		
		private static void EnsureCloseApplicationInterfaceRegistered()
		{
			if (_iCloseApplication == null)
				throw new ApplicationException("Register ICloseApplication with AppCpntroller using RegisterCloseApplicationInterface() method.");
		}

		private static void CheckClassInheritance(Type aDescendantType, Type aAncestorType)
		{
			if (!aDescendantType.IsSubclassOf(aAncestorType))
				throw new ApplicationException(string.Format("Type check error. Class {0} must be a subclass of {1}.", aDescendantType.Name, aAncestorType.Name));
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Returns an instance of the SecurityBase class
		/// </summary>
		public static SecurityBase Security
		{
			get
			{
				EnsureAppControllerInitialized();
				return _security ?? (_security = (SecurityBase)Utils.CreateInstance(_securityType, _userName));
			}
		}

		/// <summary>
		/// Returns an instance of the class derived from AppSettingsBase
		/// </summary>
		public static AppSettingsBase AppSettings
		{
			get
			{
				EnsureAppControllerInitialized();
				if (_appSettings == null)
					return (_appSettings = (AppSettingsBase)Utils.CreateInstance(_appSettingsType, _systemUserName, false));
				return _appSettings;
			}
		}

		/// <summary>
		/// Returns an instance of the class derived from AppSettingsBase
		/// </summary>
		public static AppSettingsBase UserSettings
		{
			get
			{
				EnsureAppControllerInitialized();
				if (_userSettings == null)
					return (_userSettings = (AppSettingsBase)Utils.CreateInstance(_userSettingsType, _userName + "@" + _userDomainName, true));
				return _userSettings;
			}
		}

		/// <summary>
		/// Returns an instance of the BootstrapService class
		/// </summary>
		public static BootstrapService BootstrapService
		{
			get
			{
				EnsureAppControllerInitialized();
				return _bootstrapService ?? (_bootstrapService = new BootstrapService());
			}
		}

		/// <summary>
		/// Returns an instance of the Appearance class
		/// </summary>
		public static Appearance Appearance
		{
			get
			{
				return _appearance;
			}
		}

		/// <summary>
		/// Returns an instance of the class derived from LogBase
		/// </summary>
		public static LogBase Log
		{
			get
			{
				EnsureAppControllerInitialized();
				if (_log == null)
				{
					_log = (LogBase)Utils.CreateInstance(_logType);
					_log.PurgeExpiredData();
				}
				return _log;
			}
		}

		/// <summary>
		/// Returns an instance of the class derived from MessageBoxBase
		/// </summary>
		public static MessageBoxBase MessageBox
		{
			get
			{
				EnsureAppControllerInitialized();
				return _messageBox ?? (_messageBox = (MessageBoxBase)Utils.CreateInstance(_messageBoxType));
			}
		}

		/// <summary>
		/// Returns an instance of the class derived from MessageBoxBase
		/// </summary>
		/// <param name="aSynchronizationControl">Control, such as a Form or UserControl, used for control invoking in order to display the message on the GUI synchronization thread</param>
		public static MessageBoxBase MessageBoxThreadSafe(ISynchronizeInvoke aSynchronizationControl)
		{
			EnsureAppControllerInitialized();
			return (MessageBoxBase)Utils.CreateInstance(_messageBoxThreadSafeType, aSynchronizationControl);
		}

		/// <summary>
		/// Returns a string representing the machine name, where the application is running, converted to all upper case
		/// </summary>
		public static string WorkstationName
		{
			get
			{
				EnsureAppControllerInitialized();
				return _workstationName;
			}
		}

		/// <summary>
		/// Returns a string representing the user name, under which the application is running, converted to all lower case
		/// </summary>
		public static string UserName
		{
			get
			{
				EnsureAppControllerInitialized();
				return _userName;
			}
		}

		/// <summary>
		/// Returns a string representing the user domain name, under which the application is running, converted to all upper case
		/// </summary>
		public static string UserDomainName
		{
			get
			{
				EnsureAppControllerInitialized();
				return _userDomainName;
			}
		}

		/// <summary>
		/// Returns a string representing the unique application session ID
		/// </summary>
		public static Guid ApplicationSessionId
		{
			get
			{
				EnsureAppControllerInitialized();
				return _applicationSessionId;
			}
		}

		/// <summary>
		/// Gets the application path, including the file name
		/// </summary>
		public static string ApplicationFullPath
		{
			get
			{
				EnsureAppControllerInitialized();
				return Assembly.GetEntryAssembly().Location;
			}
		}

		/// <summary>
		/// Gets the current directory where the application is running
		/// </summary>
		public static string ApplicationCurrentDirectory
		{
			get
			{
				EnsureAppControllerInitialized();
				return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			}
		}

		/// <summary>
		/// Returns all dll and exe assemblies found in the application current directory
		/// </summary>
		public static List<Assembly> GetAssembliesInApplicationCurrentDirectory()
		{
			List<Assembly> vAssemblies = new List<Assembly>();
			AddAssembliesFromApplicationCurrentDirectory(vAssemblies, "*.dll");
			AddAssembliesFromApplicationCurrentDirectory(vAssemblies, "*.exe");
			return vAssemblies;
		}

		/// <summary>
		/// Returns the application's own assemblies found in the application current directory
		/// </summary>
		public static List<Assembly> GetApplicationAssembliesInApplicationCurrentDirectory()
		{
			List<Assembly> vAssemblies = new List<Assembly>();
			AddAssembliesFromApplicationCurrentDirectory(vAssemblies, "QualaLin.*.dll");
			AddAssembliesFromApplicationCurrentDirectory(vAssemblies, "A.*.dll");
			AddAssembliesFromApplicationCurrentDirectory(vAssemblies, "A.*.exe");
			AddAssembliesFromApplicationCurrentDirectory(vAssemblies, "ZenreVio.*.dll");
			AddAssembliesFromApplicationCurrentDirectory(vAssemblies, "ZenreVio.*.exe");
			return vAssemblies;
		}

		private static void AddAssembliesFromApplicationCurrentDirectory(List<Assembly> aAssemblies, string aFileSearchPattern)
		{
			foreach (string vFileName in Directory.GetFiles(ApplicationCurrentDirectory, aFileSearchPattern))
			{
				Assembly vAssembly = Utils.LoadAssemblyFromApplicationCurrentDirectory(Path.GetFileName(vFileName));
				if (vAssembly != null)
					aAssemblies.Add(vAssembly);
			}
		}

		/// <summary>
		/// Returns the execution environment where the application is running
		/// </summary>
		public static bool IsRunningAsProduction
		{
			get
			{
				EnsureAppControllerInitialized();
				return bool.Parse(AppSettings[AppSettingsBase.QualaLinSettingsSection, "AppController.ExecutionEnvironment.IsProduction", false.ToString()]);
			}
		}

		/// <summary>
		/// Gets or sets the ID of the application issuing the request
		/// </summary>
		public static Guid SourceApplicationSessionId
		{
			get
			{
				EnsureAppControllerInitialized();
				return _sourceApplicationSessionId == Guid.Empty ? _applicationSessionId : _sourceApplicationSessionId;
			}
			set
			{
				_sourceApplicationSessionId = value;
			}
		}
		
		/// <summary>
		/// Returns an instance of the ApplicationDataBase class used to aggregate global application session data
		/// </summary>
		public static ApplicationDataBase ApplicationData
		{
			get
			{
				return _applicationData;
			}
			set
			{
				_applicationData = value;
			}
		}

		/// <summary>
		/// Returns an instance of the SystemInformation class
		/// </summary>
		public static SystemInformation SystemInformation
		{
			get
			{
				return _systemInformation;
			}
		}

		#endregion

		#region	Public Methods

		/// <summary>
		/// Closes the GUI based application. Depends on the ICloseApplication interface. Uses the Application.Exit() behind the scenes
		/// </summary>
		/// <param name="aIsForcedShutdown">When equals to true, shuts down the application without the CanCloseApplication check</param>
		/// <param name="aExitCode">0 - success, -1 - error on exit</param>
		public static void CloseApplication(bool aIsForcedShutdown, int aExitCode)
		{
			EnsureCloseApplicationInterfaceRegistered();
			_iCloseApplication.CloseApplication(aIsForcedShutdown, aExitCode);
		}

		/// <summary>
		/// Gets or sets whether the application can be asynchronously shut down. By default this property should be settable. Depends on the ICloseApplication interface
		/// </summary>
		public static bool CanCloseApplication
		{
			get
			{
				EnsureCloseApplicationInterfaceRegistered();
				return _iCloseApplication.CanCloseApplication;
			}
			set
			{
				EnsureCloseApplicationInterfaceRegistered();
				_iCloseApplication.CanCloseApplication = value;
			}
		}
        
		/// <summary>
		/// Returns an instance of the TaskService class
		/// </summary>
		public static TaskServices Task
		{
			get
			{
				if (_task == null)
				{
					return (_task = new TaskServices());
				}
				return _task;
			}
		}

		/// <summary>
		/// Returns a list of available applications using the information about
		/// the application from the app.settings file
		/// </summary>
		public static AppInfo[] AvailableApplications
		{
			get
			{
				EnsureAppControllerInitialized();
				if (_availableApplications == null)
					return (_availableApplications = AppInfo.AvailableApplications);
				return _availableApplications;
			}
		}

		/// <summary>
		/// Returns information about the startup GUI application using
		/// the information about the application from the app.settings file
		/// </summary>
		public static AppInfo ActiveApplication
		{
			get
			{
				EnsureAppControllerInitialized();
				if (_activeApplication == null)
					return (_activeApplication = new AppInfo(ActiveApplicationId));
				return _activeApplication;
			}
		}

		private static string ActiveApplicationId
		{
			get
			{
				string vActiveAppId = null;
				try
				{
					vActiveAppId = ApplicationToLaunchFromCommandLine;
					if (vActiveAppId == null || Array.IndexOf(AppSettings.AvailableApplications, vActiveAppId) == -1)
						vActiveAppId = null;
					if (vActiveAppId == null)
						vActiveAppId = AppSettings.AvailableApplications[0]; // Default
				}
				catch (Exception exception)
				{
					Log.WriteException(exception);
					vActiveAppId = null;
				}

				return vActiveAppId;
			}
		}

		private static string ApplicationToLaunchFromCommandLine
		{
			get
			{
				string sApp = null;
				string[] args = System.Environment.GetCommandLineArgs();
				for (int i = 1; i < args.Length; i++)
				{
					string s = args[i];
					if (s.ToLower().IndexOf("app=") >= 0)
					{
						if (string.Compare(s.Substring(0, "app=".Length), "app=") == 0)
							sApp = s.Substring("app=".Length);
						else if (string.Compare(s.Substring(0, "app=".Length + 1), "/app=") == 0)
							sApp = s.Substring("app=".Length + 1);
						else if (string.Compare(s.Substring(0, "app=".Length + 1), "-app=") == 0)
							sApp = s.Substring("app=".Length + 1);
					}
					
					if (sApp != null)
						break;
				}
				return sApp;
			}
		}

		/// <summary>
		/// Get type of connection specified in the appSettings section of the app.config file
		/// </summary>
		public static ProviderType ProviderType
		{
			get
			{
				EnsureAppControllerInitialized();
				return DbAccessFactory.GetProviderType();
			}
		}
		
		/// <summary>
		/// Returns ConnectionString based on the DefaultProvider setting in appSettings of the application
		/// configuration file.
		/// </summary>
		public static string ConnectionString()
		{
			EnsureAppControllerInitialized();
			return DbAccessFactory.GetConnectionString();
		}

		public static string ConnectionString(ProviderType aProviderType)
		{
			EnsureAppControllerInitialized();
			return DbAccessFactory.GetConnectionString(aProviderType);
		}

		public static string ConnectionString(string aServerName, string aDatabaseName)
		{
			EnsureAppControllerInitialized();
			return DbAccessFactory.GetConnectionString(aServerName, aDatabaseName);
		}


		public static DbAccessBase CreateDbAccessObject()
		{
			EnsureAppControllerInitialized();
			return DbAccessFactory.CreateDbAccessObject();
		}

		/// <summary>
		/// Creates and instance of DbAccessBase object based on the provider settings defined in the app.config file
		/// </summary>
		/// <param name="aIsAutoCloseConnection">True - closes the database connection after execution of the SQL statement</param>
		/// <returns></returns>
		public static DbAccessBase CreateDbAccessObject(bool aIsAutoCloseConnection)
		{
			EnsureAppControllerInitialized();
			return DbAccessFactory.CreateDbAccessObject(aIsAutoCloseConnection);
		}

		/// <summary>
		/// Creates an instance of DbAccessBase using the connection string created
		/// by the SQL server name and database name arguments. Uses the database
		/// user account credentials as set in the app.config file
		/// </summary>
		/// <param name="aProviderType">Provider type</param>
		/// <param name="aIsAutoCloseConnection">When true closes connection after execution of every SQL statement</param>
		/// <returns>Instance of DbAccessBase class</returns>
		public static DbAccessBase CreateDbAccessObject(ProviderType aProviderType, bool aIsAutoCloseConnection)
		{
			EnsureAppControllerInitialized();
			return DbAccessFactory.CreateDbAccessObject(aProviderType, aIsAutoCloseConnection);
		}

		/// <summary>
		/// Creates an instance of DbAccessBase using the connection string created
		/// by the SQL server name and database name arguments. Uses the database
		/// user account credentials as set in the app.config file
		/// </summary>
		/// <param name="aProviderType">Provider type</param>
		/// <param name="aConnectionString">User connection string</param>
		/// <param name="aIsAutoCloseConnection">When true closes connection after execution of every SQL statement</param>
		/// <returns>Instance of DbAccessBase class</returns>
		public static DbAccessBase CreateDbAccessObject(ProviderType aProviderType, string aConnectionString, bool aIsAutoCloseConnection)
		{
			EnsureAppControllerInitialized();
			return DbAccessFactory.CreateDbAccessObject(aProviderType, aConnectionString, aIsAutoCloseConnection);
		}

		/// <summary>
		/// Creates an instance of DbAccessBase using the connection string created
		/// by the SQL server name and database name arguments. Uses the database
		/// user account credentials as set in the app.config file
		/// </summary>
		/// <param name="aProviderType">Provider type</param>
		/// <param name="aServerName">SQL server name</param>
		/// <param name="aDatabaseName">Database name on the SQL server</param>
		/// <returns>Instance of DbAccessBase class</returns>
		public static DbAccessBase CreateDbAccessObject(ProviderType aProviderType, string aServerName, string aDatabaseName)
		{
			return DbAccessFactory.CreateDbAccessObject(aProviderType, aServerName, aDatabaseName);
		}

		/// <summary>
		/// Creates an instance of DbAccessBase using the server name and the database name
		/// Uses the database user account credentials as set in the app.config file
		/// </summary>
		/// <param name="aProviderType">Provider type</param>
		/// <param name="aServerName">Database server name</param>
		/// <returns>Instance of DbAccessBase class</returns>
		public static DbAccessBase CreateDbAccessObject(ProviderType aProviderType, string aServerName)
		{
			return DbAccessFactory.CreateDbAccessObject(aProviderType, aServerName);
		}

		/// <summary>
		/// Creates an instance of DbAccessBase using the connection string created
		/// by the SQL server name and database name arguments. Uses the database
		/// user account credentials as set in the app.config file
		/// </summary>
		/// <param name="aServerName">SQL server name</param>
		/// <param name="aDatabaseName">Database name on the SQL server</param>
		/// <returns>Instance of DbAccessBase class</returns>
		public static DbAccessBase CreateDbAccessObject(string aServerName, string aDatabaseName)
		{
			return DbAccessFactory.CreateDbAccessObject(aServerName, aDatabaseName);
		}

		/// <summary>
		/// Must be called to intialize the AppController. This version initializes the AppController with
		/// the machine name, user domain name and user name of the current environment.
		/// </summary>
		public static void Initialize(Type aAppSettingsType,
									  Type aUserSettingsType,
									  Type aLogType,
									  Type aSecurityType,
									  Type aRemoteServiceType,
									  Type aTaskSchedulerType,
									  Type aGlobalExceptionHandlerType,
									  Type aMessageBoxType,
									  Type aMessageBoxThreadSafeType)
		{
			Initialize(aAppSettingsType, 
					   aUserSettingsType, 
					   aLogType, 
					   aSecurityType, 
					   aRemoteServiceType, 
					   aTaskSchedulerType, 
					   aGlobalExceptionHandlerType, 
					   aMessageBoxType, 
					   aMessageBoxThreadSafeType,
					   Environment.MachineName,
					   Environment.UserDomainName,
					   Environment.UserName);
		}
		
		/// <summary>
		/// Must be called to intialize the AppController. This version initializes the AppController with
		/// the specified workstation name, user domain name and user name.
		/// </summary>
		public static void Initialize(Type aAppSettingsType,
									  Type aUserSettingsType,
									  Type aLogType,
									  Type aSecurityType,
									  Type aRemoteServiceType,
									  Type aTaskSchedulerType,
									  Type aGlobalExceptionHandlerType,
									  Type aMessageBoxType,
									  Type aMessageBoxThreadSafeType,
									  string aWorkstationName,
									  string aUserDomainName,
									  string aUserName)
		{
			lock (_lockObject)
			{
				// If AppController was already initialized, do nothing
				if (_isInitialized) return;

				CheckClassInheritance(aAppSettingsType, typeof(AppSettingsBase));
				CheckClassInheritance(aUserSettingsType, typeof(AppSettingsBase));
				CheckClassInheritance(aLogType, typeof(LogBase));
				CheckClassInheritance(aSecurityType, typeof(SecurityBase));
				CheckClassInheritance(aRemoteServiceType, typeof(RemotingServiceBase));
				CheckClassInheritance(aTaskSchedulerType, typeof(TaskSchedulerBase));
				CheckClassInheritance(aGlobalExceptionHandlerType, typeof(ExceptionHandlerBase));
				CheckClassInheritance(aMessageBoxType, typeof(MessageBoxBase));
				CheckClassInheritance(aMessageBoxThreadSafeType, typeof(MessageBoxBase));

				_appSettingsType = aAppSettingsType;
				_userSettingsType = aUserSettingsType;
				_logType = aLogType;
				_securityType = aSecurityType;
				_remoteServiceType = aRemoteServiceType;
				_taskSchedulerType = aTaskSchedulerType;
				_globalExceptionHandlerType = aGlobalExceptionHandlerType;
				_messageBoxType = aMessageBoxType;
				_messageBoxThreadSafeType = aMessageBoxThreadSafeType;
				_workstationName = aWorkstationName == null ? null : aWorkstationName.ToUpperInvariant();
				_userDomainName = aUserDomainName == null ? null : aUserDomainName.ToUpperInvariant();
				_userName = aUserName == null ? null : aUserName.ToLowerInvariant();

				_isInitialized = true;

				// Data and system information may be requested in unhandled exception handling logic
				// thus, initialize these classes first
				_applicationData = new ApplicationDataBase();
				_systemInformation = new SystemInformation();
				_systemInformation.Update();

				if (_globalExceptionHandlerType != null)
				{
					_globalExceptionHandler = (ExceptionHandlerBase)Utils.CreateInstance(_globalExceptionHandlerType);
					_globalExceptionHandler.SetupExceptionHandlers();
				}

				// Finally, initialize Log based of app.config settings
				Log.IsEnabled = bool.Parse(AppSettings[AppSettingsBase.QualaLinApplicationsSection, "Log.IsEnabled", true.ToString()]);
			}
		}

		/// <summary>
		/// Must be called to intialize the AppController
		/// </summary>
		public static void InitializeForTest()
		{
			Initialize(typeof(AppSettingsXml),
					   typeof(AppSettingsXml),
					   typeof(LogNull),
					   typeof(SecurityNull),
					   typeof(RemotingServiceNull),
					   typeof(TaskSchedulerNull),
					   typeof(ExceptionHandlerLogException),
					   typeof(MessageBoxThrowExceptionOnShow),
					   typeof(MessageBoxThrowExceptionOnShow));
		}

		/// <summary>
		/// Registers the interface ICloseApplication that the AppController uses when its CloseApplication()
		/// method called
		/// </summary>
		/// <param name="aCloseApplicationInterface">CloseApplicationInterface reference that AppController must hold in order to shutdown a GUI application</param>
		public static void RegisterCloseApplicationInterface(ICloseApplication aCloseApplicationInterface)
		{
			EnsureAppControllerInitialized();
			_iCloseApplication = aCloseApplicationInterface;
		}
		
		/// <summary>
		/// Re-initializes AppController using the original settings. When new user name specified, re-initializes user specific properties.
		/// </summary>
		/// <param name="aNewUserName">If specified, allows to reinitialize AppController for the user</param>
		public static void Reinitialize(string aNewUserName)
		{
			lock (_lockObject)
			{
				Type vAppSettingsType = _appSettingsType;
				Type vUserSettingsType = _userSettingsType;
				Type vLogType = _logType;
				Type vSecurityType = _securityType;
				Type vRemoteServiceType = _remoteServiceType;
				Type vTaskSchedulerType = _taskSchedulerType;
				Type vGlobalExceptionHandlerType = _globalExceptionHandlerType;
				Type vMessageBoxType = _messageBoxType;
				Type vMessageBoxThreadSafeType = _messageBoxThreadSafeType;
				string vWorkstationName = _workstationName;
				string vUserDomainName = _userDomainName;
				string vUserName = string.IsNullOrEmpty(aNewUserName) ? _userName : aNewUserName;
				Reset();
				Initialize(vAppSettingsType,
						   vUserSettingsType,
						   vLogType,
						   vSecurityType,
						   vRemoteServiceType,
						   vTaskSchedulerType,
						   vGlobalExceptionHandlerType,
						   vMessageBoxType,
						   vMessageBoxThreadSafeType,
						   vWorkstationName,
						   vUserDomainName,
						   vUserName);
			}
		}

		private static void Reset()
		{
			lock (_lockObject)
			{
				_isInitialized = false;
				_systemUserName = string.Empty;
				_security = null;
				_remoteService = null;
				_localTaskScheduler = null;
				_appSettings = null;
				_userSettings = null;
				_log = null;
				_globalExceptionHandler = null;
				_messageBoxType = null;
				_messageBoxThreadSafeType = null;
				_availableApplications = null;
				_activeApplication = null;
				_applicationSessionId = Guid.NewGuid();
				_sourceApplicationSessionId = Guid.Empty;
			}
		}

		#endregion
		
		#region TaskServices

		/// <summary>
		/// Returns an instance of the TaskService class
		/// </summary>
		public class TaskServices
		{
			public RemotingServiceBase RemoteService
			{
				get
				{
					AppController.EnsureAppControllerInitialized();
					return _remoteService ?? (_remoteService = (RemotingServiceBase)Utils.CreateInstance(AppController._remoteServiceType));
				}
			}

			public TaskManager LocalTaskManager
			{
				get
				{
					EnsureAppControllerInitialized();
					return _localTaskManager ?? (_localTaskManager = new TaskManager());
				}
			}

			public ITaskManagerRemotable SystemTaskManager
			{
				get
				{
					if (Task.RemoteService.IsSystemTaskManager)
						return LocalTaskManager;
						
					RemotingRegistrationInfo vRegistryInfo = Task.RemoteService.GetSystemTaskManagerRegistrationInfo();
					return RemoteTaskManager(vRegistryInfo.HostAddress);
				}
			}

			public ITaskManagerRemotable RemoteTaskManager(Uri aServerAddress)
			{
				return TaskManager.CreateRemoteTaskManagerProxy(aServerAddress);
			}

			public List<ITaskManagerRemotable> GetAllRemoteTaskManagers()
			{
				return GetRemoteTaskManagers(null);
			}
			
			public List<ITaskManagerRemotable> GetRemoteTaskManagers(string aMachineName)
			{
				return RemoteService.GetRemoteTaskManagers(aMachineName);
			}

			public TaskSchedulerBase LocalTaskScheduler
			{
				get
				{
					EnsureAppControllerInitialized();
					return _localTaskScheduler ?? (_localTaskScheduler = (TaskSchedulerBase)Utils.CreateInstance(_taskSchedulerType));
				}
			}

			public ITaskSchedulerRemotable SystemTaskScheduler
			{
				get
				{
					EnsureAppControllerInitialized();
					if (AppController._systemTaskScheduler == null)
					{
						RemotingRegistrationInfo vRegistryInfo = Task.RemoteService.GetSystemTaskSchedulerRegistrationInfo();
						return (AppController._systemTaskScheduler = RemoteTaskScheduler(vRegistryInfo.HostAddress));
					}
					return AppController._systemTaskScheduler;
				}
			}

			public ITaskSchedulerRemotable RemoteTaskScheduler(Uri aServerAddress)
			{
				return TaskSchedulerBase.CreateRemoteTaskSchedulerProxy(aServerAddress);
			}

			public void StartServices()
			{
				RemoteService.RegisterForRemoteAccess();
				LocalTaskManager.Start();
				if (RemoteService.IsSystemTaskScheduler)
					LocalTaskScheduler.Start(); // Allow only a single (System) task scheduler instance running on a well known port for communication with its task managers
			}

			public void StopServices()
			{
				if (!RemoteService.IsRegisteredForRemoteAccess)
					return;

				if (RemoteService.IsSystemTaskScheduler)
					LocalTaskScheduler.Stop();
					
				RemoteService.UnregisterForRemoteAccess();
			}

		} // class TaskServices
		
		#endregion
	}

}
