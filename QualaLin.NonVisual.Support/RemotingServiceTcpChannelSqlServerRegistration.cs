/*
 * Hosts a .NET Remoting TCP server and records it in a SQL Server registration table so that other
 * processes can find it. DoRegisterServices binds a TCP channel on the first free port in a fixed
 * range and inserts a row describing this machine, port, user and session. It also decides whether
 * this instance becomes the system task manager or scheduler, and checks the registered tasks
 * against the deployed assemblies. All SQL goes through one lazily opened connection and
 * transaction, guarded by _lockObject. UnregisterRemotingServerWithSqlServer tears that connection
 * down, and the next access opens a fresh one. An optional thread-pool timer re-inserts the row if
 * it disappears, and task lookups are forwarded to TaskRegistrationService.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Threading;

using System.Security.Principal;

using System.Runtime;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting.Channels;

using System.Net.Sockets;
using System.Net.NetworkInformation;

using Microsoft.Win32;

namespace QualaLin.NonVisual.Support
{
  using System.Runtime.Remoting.Channels.Tcp;
  using System.Runtime.CompilerServices;

  public class RemotingServiceTcpChannelSqlServerRegistration : RemotingServiceBase
  {
    /// <summary>
    /// Set by RegisterRemotingServerWithSqlServer before any SQL is formatted. These flags fill
    /// placeholders {6} and {7} of the registration statement and are copied into the returned
    /// registration info.
    /// </summary>
    private bool _isRegisterAsSystemTaskManager;
    private bool _isRegisterAsSystemTaskScheduler;

    // Ports above 49151 are considered dynamic ports and will not have collision
    // with other applications so we can use a port in that range for remoting.
    private const int INITIAL_PORT = 53711;

    // A value of 550ms was the longest time os ping time that the local subnet returned
    // over a 24 hour period of monitoring ping response times.
    // For a WAN, 550ms was too long.
    private const int PING_REPORTING_THRESHOLD_MILLISECONDS = 100;
    /// <summary>
    /// Written into the Protocol column and used as the protocol filter when looking up this
    /// server's own row.
    /// </summary>
    private const string PROTOCOL = "tcp";
    private const string REGISTRATION_TABLE_NAME = "[QualaLin.RemotingRegistration]";
    /// <summary>
    /// The column order here must match the ordinals read in GetRegistrationInfoFromDataReader.
    /// ISNULL turns a NULL SessionName into an empty string so that GetString(3) never meets
    /// DBNull.
    /// </summary>
    private const string REGISTRATION_TABLE_FIELDS = "Protocol, MachineName, PortNumber, ISNULL(SessionName, ''), UserName, LastUpdated, Comment, IsSystemTaskManager, IsSystemTaskScheduler";

    // A One minute interval is adequate to detect that we're still registered.
    private const int MONITORING_INTERVAL_SECONDS = 60;

    /// <summary>
    /// Null when no port could be bound. DoUnregisterServices uses this to skip all teardown.
    /// </summary>
    private IChannel _channel;
    /// <summary>
    /// Doubles as the loop counter in CreateChannel, so after a successful bind it holds the bound
    /// port. That port is the value written to and looked up in the registration table.
    /// </summary>
    private int _port;
    /// <summary>
    /// Created on demand by the DbAccessObject getter and reset to null on unregister. Access it
    /// through the property, not directly.
    /// </summary>
    private DbAccessBase _dbAccessObject;
    private Timer _monitoringTimer;
    private System.Net.NetworkInformation.Ping _ping;

    /// <summary>
    /// Serializes creation and disposal of _dbAccessObject, because the monitoring callback runs on
    /// a thread-pool thread.
    /// </summary>
    private object _lockObject = new object();

    /// <summary>
    /// Matches any row flagged as task manager on the configured manager host. A match before this
    /// instance inserts its own row means another manager is already registered.
    /// </summary>
    private string SystemTaskManagerSqlStatement { get { return string.Format("SELECT {0} FROM {1} WHERE MachineName = '{2}' AND IsSystemTaskManager   = 1", REGISTRATION_TABLE_FIELDS, REGISTRATION_TABLE_NAME, EscapeSqlLiteral(SystemTaskManagerHostName)); } }
    private string SystemTaskSchedulerSqlStatement { get { return string.Format("SELECT {0} FROM {1} WHERE MachineName = '{2}' AND IsSystemTaskScheduler = 1", REGISTRATION_TABLE_FIELDS, REGISTRATION_TABLE_NAME, EscapeSqlLiteral(SystemTaskSchedulerHostName)); } }

    private Timer MonitoringTimer
    {
      get
      {
        // Built once with only a callback, so the timer stays idle until Change is called with a
        // due time. Each tick re-checks that the registration row still exists.
        _monitoringTimer = _monitoringTimer ?? (new Timer((stateInfo) =>
          {
            EnsureRegistrationRecordExists();
          }));

        return _monitoringTimer;
      }
    }

    private System.Net.NetworkInformation.Ping Ping
    {
      get
      {
        _ping = _ping ?? new System.Net.NetworkInformation.Ping();

        return _ping;
      }
    }

    /// <summary>
    /// Returns the existing connection wrapper or builds one. Either way, every query in this class
    /// shares the same connection and transaction.
    /// </summary>
    private DbAccessBase DbAccessObject { get { lock (_lockObject) return _dbAccessObject == null ? CreateDbAccessBaseObject() : _dbAccessObject; } }

    private static string EscapeSqlLiteral(string aValue)
    {
      // Doubles single quotes so a value can sit inside a quoted SQL literal. For example, ab'c
      // becomes ab''c. A null value stays null, which string.Format writes as an empty string.
      return aValue == null ? null : aValue.Replace("'", "''");
    }

    /// <summary>
    /// Returns a channel bound to the first free port from 53711 to 53774, or null.
    /// </summary>
    private IChannel CreateChannel()
    {
      // We're going to bind to a port atomically. We catch the error if the port is already
      // in use and try the next port. We try up to 64 ports above the initial port.

      for (_port = RemotingServiceTcpChannelSqlServerRegistration.INITIAL_PORT; _port < RemotingServiceTcpChannelSqlServerRegistration.INITIAL_PORT + 64; _port++)
      {
        try
        {
          // Constructing the channel binds the port immediately. Success ends the search with
          // _port holding that port.
          return new TcpChannel(_port);
        }
        catch (System.Net.Sockets.SocketException ex)
        {
          // Only "address already in use" moves on to the next port. Any other socket error gives
          // up at once and returns null without logging.
          if (ex.SocketErrorCode != System.Net.Sockets.SocketError.AddressAlreadyInUse)
            return null;
        }
      }

      // Reached only after all 64 ports were taken.
      AppController.Log.WriteError("Failed to register remoting server.", "RemotingService", "Registering TCP Channel");

      return null;
    }

		/// <summary>
		/// The order of steps matters. The firewall entry comes first, then the port binding,
		/// because the registration row needs the bound _port. Remotable types are registered after
		/// the row exists, and monitoring starts last so the first tick finds a row to check.
		/// </summary>
		protected override void DoRegisterServices(out RemotingRegistrationInfo aRemotingRegistrationInfo)
		{
		  RegisterWithWindowsFirewallIfNecessary();

			// A null channel leaves nothing registered, and the caller receives
			// RemotingRegistrationInfo.Empty.
			_channel = CreateChannel();

			if (_channel != null)
			{
				// Enables .NET Remoting access o a channel
				ChannelServices.RegisterChannel(_channel, true);

				// May yield null if the insert did not affect exactly one row.
				aRemotingRegistrationInfo = RegisterRemotingServerWithSqlServer();

				RegisterRemotableTypes();

				// Only instances configured for either role check that the registered tasks can be
				// loaded. The check only logs problems.
				if (IsConfiguredToBeASystemTaskManager || IsConfiguredToBeASystemTaskScheduler)

					EnsureRegisteredTasksExistInDeployedAssemblies();

				StartMonitoringRegistrationDatabaseToEnsureRegistrationRecordExists();
			}
			else
				aRemotingRegistrationInfo = RemotingRegistrationInfo.Empty;
	  }

    /// <summary>
    /// Reads the setting, which defaults to "False". Boolean.Parse throws if the setting holds text
    /// other than true or false.
    /// </summary>
    public bool IsAutoRestoreRegistrationRecord { get { return Boolean.Parse(AppController.AppSettings[AppSettingsBase.QualaLinSettingsSection, "Local.TaskManager.IsAutoRestoreRegistrationRecord", bool.FalseString]); } }

    private void StartMonitoringRegistrationDatabaseToEnsureRegistrationRecordExists()
    {
      // When auto-restore is off, the timer is never created or started.
      if (IsAutoRestoreRegistrationRecord)
        MonitoringTimer.Change(
          RemotingServiceTcpChannelSqlServerRegistration.MONITORING_INTERVAL_SECONDS * 1000,
          RemotingServiceTcpChannelSqlServerRegistration.MONITORING_INTERVAL_SECONDS * 1000);
    }

    private void StopMonitoringRegistrationDatabaseToEnsureRegistrationRecordExists()
    {
      // Passing -1 for both due time and period disables the timer without disposing it.
      if (IsAutoRestoreRegistrationRecord)
        MonitoringTimer.Change(-1, -1);
    }

    protected override void DoUnregisterServices()
    {
      if (_channel != null)
      {
        // Monitoring is stopped before the connection is dropped, so a tick does not re-insert the
        // row during teardown.
        StopMonitoringRegistrationDatabaseToEnsureRegistrationRecordExists();

        ChannelServices.UnregisterChannel(_channel);
        UnregisterRemotingServerWithSqlServer();
      }
    }

    /// <summary>
    /// Guards members that read RegistrationInfo, which exists only after registration.
    /// </summary>
    private void CheckIfInitialized()
    {
      if (!IsRegisteredForRemoteAccess)
        throw new System.ApplicationException("You must register for Remote Access by calling AppController.Task.StartServices() before using any Remote Services.");
    }

    protected override bool IsAnyOtherSystemTaskManagersRunning
    {
      get
      {
        // True as soon as one matching row is read. No other column is examined.
        using (IDataReader reader = DbAccessObject.ExecuteReader(CommandType.Text, SystemTaskManagerSqlStatement))

          return reader.Read();
      }
    }

    protected override bool IsAnyOtherSystemTaskSchedulersRunning
    {
      get
      {
        using (IDataReader reader = DbAccessObject.ExecuteReader(CommandType.Text, SystemTaskSchedulerSqlStatement))

          return reader.Read();
      }
    }

    public override bool IsSystemTaskManager
    {
      get
      {
        CheckIfInitialized();

        return RegistrationInfo.IsSystemTaskManager;
      }
    }

    public override bool IsSystemTaskScheduler
    {
      get
      {
        CheckIfInitialized();

        return RegistrationInfo.IsSystemTaskScheduler;
      }
    }

    /// <summary>
    /// Looks for a row matching this server's own machine, protocol and port. Any number above zero
    /// counts as present.
    /// </summary>
    protected override bool IsRegistrationRecordExists
    {
      get
      {
        List<RemotingRegistrationInfo> remotingRegistrationInfoList = DoGetRegistrationInfo(RegistrationInfo.MachineName, RegistrationInfo.Protocol, RegistrationInfo.PortNumber);

        return remotingRegistrationInfoList.Count > 0;
      }
    }

    private void PingRegistrationServer(string aHostName)
    {
      // The notification is configured with the 100 ms threshold and carries the ping description
      // and failure text.
      using (OperationCompletionNotification notification = new OperationCompletionNotification(OperationCompletionAction.NotifyWhenExpectedCompletionTimeExceeded, PING_REPORTING_THRESHOLD_MILLISECONDS, string.Format("Ping {0}", aHostName), string.Format("Exception while pinging {0}", aHostName)))
      {
        PingReply reply = Ping.Send(aHostName);

        // The message is filled in only when a reply comes back. It records the status and the
        // round-trip time.
        if (reply != null)
            notification.NotificationMessage = string.Format("Ping Status: {0}.{2}Roundtrip time as reported by Ping class: {1} msec.", EnumSupport.ConvertEnumToHumanReadable(reply.Status), reply.RoundtripTime, System.Environment.NewLine);
      }
    }

    /// <summary>
    /// This is the timer's periodic work. The ping is followed by a row lookup, and if the row is
    /// gone the connection is rebuilt and the row re-inserted.
    /// </summary>
    protected override void DoEnsureRegistrationRecordExists()
    {
      CheckIfInitialized();

      PingRegistrationServer(RegistrationInfo.MachineName);

      if (!IsRegistrationRecordExists)
      {
        // Rolls back and drops the current connection, so the re-registration runs on a freshly
        // opened one.
        UnregisterRemotingServerWithSqlServer();

        // Re-register and get the latest registration info.

        RegistrationInfo = RegisterRemotingServerWithSqlServer();

        // Logged through the error log, so every restore is visible.
        AppController.Log.WriteError("Re-registered with Sql Server Registration Database.", "RemotingService", "Re-register");
      }
    }

    /// <summary>
    /// Must be called under _lockObject, which the DbAccessObject getter holds. It stores the new
    /// object before opening it, so later calls reuse it.
    /// </summary>
    private DbAccessBase CreateDbAccessBaseObject()
    {
      // The remoting service library doesn't contain a configuration file.
      // However, we're assuming the connection string has been placed in the host
      // configuration file and fetch the connection string from there.

      _dbAccessObject =
        AppController.CreateDbAccessObject(
          ProviderType.SqlClient,
          AppController.AppSettings["AppRegistration.SqlClient.ConnectionString"], false);

     _dbAccessObject.DbConnectionInterface.Open();

      // Every statement issued through this object joins this one ReadUncommitted transaction.
      _dbAccessObject.Transaction = _dbAccessObject.DbConnectionInterface.BeginTransaction(IsolationLevel.ReadUncommitted);

      return _dbAccessObject;
    }

    private RemotingRegistrationInfo RegisterRemotingServerWithSqlServer()
    {
			// Stays empty when no existence guard is needed, so the later concatenation yields a
			// bare INSERT.
			string sqlStatement = string.Empty;

			// The role flags are decided before any formatting, because the guard and the INSERT
			// both embed them.
			_isRegisterAsSystemTaskManager =
					IsConfiguredToBeASystemTaskManager &&
					!IsAnyOtherSystemTaskManagersRunning;

			_isRegisterAsSystemTaskScheduler =
					IsConfiguredToBeASystemTaskScheduler &&
					!IsAnyOtherSystemTaskSchedulersRunning;

			// The IF NOT EXISTS guard is added unless this instance takes both roles. The guard is
			// formatted here, so at the next step only the INSERT's placeholders are left to fill.
			if (!_isRegisterAsSystemTaskManager || !_isRegisterAsSystemTaskScheduler)
				sqlStatement = GetFormattedRegistrationStatement(@"IF NOT EXISTS (SELECT * 
                                                                      FROM {0}
                                                                      WHERE Protocol              = '{1}' 
                                                                        AND MachineName           = '{2}' 
                                                                        AND PortNumber            = {3}
                                                                        AND IsSystemTaskManager   = {6}
                                                                        AND IsSystemTaskScheduler = {7})
                                                      ");

      // For example, with port 53711 and neither role, the INSERT writes 'tcp', the workstation
      // name, 53711, the user, the session, 0 and 0. If the guard finds an identical row, nothing
      // is inserted.
      sqlStatement = GetFormattedRegistrationStatement(sqlStatement + @" INSERT INTO {0} 
                                                                  (Protocol, MachineName, PortNumber, Comment, LastUpdated, UserName, SessionName, IsSystemTaskManager, IsSystemTaskScheduler)
                                                                 VALUES 
                                                                  ('{1}', '{2}', {3}, 'Remoting server', GetDate(), '{4}', '{5}', {6}, {7} )");

      const int expectedAffectedRows = 1;
      // A skipped insert reports 0 rows, which the check below treats as failure.
      int actualAffectedRows = DbAccessObject.ExecuteNonQuery(CommandType.Text, sqlStatement, 3);

      // On success the returned info is built from local values rather than read back from the
      // table.
      if (actualAffectedRows == expectedAffectedRows)
        return new RemotingRegistrationInfo(PROTOCOL, AppController.WorkstationName, _port, AppController.SystemInformation.SessionName, AppController.UserName, System.DateTime.Now, string.Empty, _isRegisterAsSystemTaskManager, _isRegisterAsSystemTaskScheduler);
      else
      {
        AppController.Log.WriteError(string.Format("Error registering remoting server.{0}SQL: {1}{0}Expected affected rows: {2}{0}Actual affected rows: {3}", System.Environment.NewLine, sqlStatement, expectedAffectedRows, actualAffectedRows), "RemotingService", "Register using Sql Server");
        
        // A null result reaches the caller's out parameter, or RegistrationInfo during
        // re-registration.
        return null;
      }
    }

    private void UnregisterRemotingServerWithSqlServer()
    {
      // Held for the whole teardown, so a concurrent DbAccessObject call cannot see a
      // half-disposed object.
      lock (_lockObject)

			  if (_dbAccessObject != null)
				{
				  // Rolls back only when a transaction is still attached to a connection, then
				  // clears it so it is not touched again.
				  if (_dbAccessObject.Transaction != null && _dbAccessObject.Transaction.Connection != null)
					{
					  _dbAccessObject.Transaction.Rollback();
					  _dbAccessObject.Transaction.Dispose();
						_dbAccessObject.Transaction = null;
					}

          // After this the field is null, and the next DbAccessObject access opens a new
          // connection and transaction.
          _dbAccessObject.Dispose();
					_dbAccessObject = null;
			  }
    }

    /// <summary>
    /// Passing null drops the WHERE clause, so every row in the table is returned.
    /// </summary>
    public override List<RemotingRegistrationInfo> GetAllRegistrationInfos()
    {
      return DoGetRegistrationInfo(null);
    }

    public override List<RemotingRegistrationInfo> GetRegistrationInfo(string aMachineName)
    {
      return DoGetRegistrationInfo(aMachineName);
    }

    public override RemotingRegistrationInfo GetRegistrationInfo(Uri aMachineAddress)
    {
      // Uses the URI's host and port with the tcp protocol as the lookup key.
      List<RemotingRegistrationInfo> remotingRegistrationInfoList = DoGetRegistrationInfo(aMachineAddress.Host, PROTOCOL, aMachineAddress.Port);

      // Throws rather than returning null when no row matches. With several matches, only the
      // first is returned.
      if (remotingRegistrationInfoList.Count == 0)
        throw new System.ApplicationException(string.Format("Registration Info for '{0}' is not available for remote access.", aMachineAddress));

      return remotingRegistrationInfoList[0];
    }

    private List<RemotingRegistrationInfo> DoGetRegistrationInfo(string aMachineName)
    {
      return DoGetRegistrationInfo(aMachineName, null, null);
    }

    /// <summary>
    /// The protocol and port clauses begin with AND, so they assume the machine-name WHERE clause
    /// is present. For example, ("HOST1", "tcp", 53711) gives WHERE MachineName = 'HOST1' AND
    /// Protocol = 'tcp' AND PortNumber = 53711.
    /// </summary>
    private List<RemotingRegistrationInfo> DoGetRegistrationInfo(string aMachineName, string aProtocol, int? aPortNumber)
    {
      List<RemotingRegistrationInfo> remotingRegistrationInfoList = new List<RemotingRegistrationInfo>();

      string sqlStatement = string.Format(
        @"SELECT {0}
                                        FROM {1}
                                        {2}{3}{4}",
        REGISTRATION_TABLE_FIELDS,
        REGISTRATION_TABLE_NAME,
        string.IsNullOrEmpty(aMachineName) ? string.Empty : string.Format(" WHERE MachineName = '{0}'", EscapeSqlLiteral(aMachineName)),
        string.IsNullOrEmpty(aProtocol)    ? string.Empty : string.Format(" AND Protocol      = '{0}'", EscapeSqlLiteral(aProtocol)),
        !aPortNumber.HasValue              ? string.Empty : string.Format(" AND PortNumber    =  {0}",  aPortNumber));

      // Each row read becomes one info object. No rows gives an empty list, never null.
      using (IDataReader reader = DbAccessObject.ExecuteReader(CommandType.Text, sqlStatement))

			while (reader.Read())

				remotingRegistrationInfoList.Add(GetRegistrationInfoFromDataReader(reader));

      return remotingRegistrationInfoList;
    }

    /// <summary>
    /// Throws when no manager row exists on the configured host. Callers must handle that exception
    /// rather than a null result.
    /// </summary>
    public override RemotingRegistrationInfo GetSystemTaskManagerRegistrationInfo()
    {
      using (IDataReader reader = DbAccessObject.ExecuteReader(CommandType.Text, SystemTaskManagerSqlStatement))

			if (reader.Read())

				// Only one is expected so return the 1st one found.

				return GetRegistrationInfoFromDataReader(reader);

			else
			
				throw new System.ApplicationException(string.Format("System Task Manager '{0}' is not available for remote access.", SystemTaskManagerHostName));
    }

    public override RemotingRegistrationInfo GetSystemTaskSchedulerRegistrationInfo()
    {
      using (IDataReader reader = DbAccessObject.ExecuteReader(CommandType.Text, SystemTaskSchedulerSqlStatement))

			if (reader.Read())

				// Only one is expected so return the 1st one found.

				return GetRegistrationInfoFromDataReader(reader);

			else
			
				throw new System.ApplicationException(string.Format("System Task Scheduler '{0}' is not available for remote access.", SystemTaskSchedulerHostName));
    }

    /// <summary>
    /// Column ordinals 0 to 8 follow REGISTRATION_TABLE_FIELDS, so any change to that list must be
    /// matched here.
    /// </summary>
    private RemotingRegistrationInfo GetRegistrationInfoFromDataReader(IDataReader aDataReader)
    {
        return new RemotingRegistrationInfo(
          aDataReader.GetString(0),
          aDataReader.GetString(1),
          aDataReader.GetInt32(2),
          aDataReader.GetString(3),
          aDataReader.GetString(4),
          aDataReader.GetDateTime(5),
          aDataReader.GetString(6),
          aDataReader.GetBoolean(7),
          aDataReader.GetBoolean(8));
    }

    /// <summary>
    /// Fills placeholders {0} to {7}: table, protocol, workstation, port, user, session, and the
    /// manager and scheduler flags as 0 or 1. String values are quote-escaped first.
    /// </summary>
    private string GetFormattedRegistrationStatement(string aNonFormattedSqlStatement)
    {
			return string.Format(aNonFormattedSqlStatement,
            REGISTRATION_TABLE_NAME,
            PROTOCOL,
            EscapeSqlLiteral(AppController.WorkstationName),
            _port,
            EscapeSqlLiteral(AppController.UserName),
            EscapeSqlLiteral(AppController.SystemInformation.SessionName),
						Convert.ToInt32(_isRegisterAsSystemTaskManager),
						Convert.ToInt32(_isRegisterAsSystemTaskScheduler));
    }

    /// <summary>
    /// Runs after the channel is registered, so these types are exposed over it.
    /// </summary>
    private void RegisterRemotableTypes()
    {
      TaskManager.RegisterWithRemotingService();
			TaskSchedulerBase.RegisterWithRemotingService();
    }

    /// <summary>
    /// Each registered task is checked in three steps: the assembly loads, the class is found, and
    /// the class derives from TaskBase. Failures are only logged, and the loop continues.
    /// </summary>
    private void EnsureRegisteredTasksExistInDeployedAssemblies()
    {
      foreach (TaskRegistrationInfo registrationInfo in GetAllTaskRegistrationInfos())
      {
        Assembly assembly = Utils.LoadAssemblyFromApplicationCurrentDirectory(registrationInfo.AssemblyPartialFileName);

        if (assembly == null)

            AppController.Log.WriteError(string.Format("Could not locate task {0} because assembly {1} could not be loaded.",
              registrationInfo.FullyQualifiedClassName, registrationInfo.AssemblyPartialFileName), "RemotingService", "Validate Task Existence");

        else
        {
          Type type = assembly.GetType(registrationInfo.FullyQualifiedClassName);

          if (type == null)

              AppController.Log.WriteError(string.Format("Could not locate task {0} from assembly {1} because the type could not be found. Please try re-registering tasks.",
                registrationInfo.FullyQualifiedClassName, registrationInfo.AssemblyPartialFileName), "RemotingService", "Validate Task Existence");

          else if (!typeof(TaskBase).IsAssignableFrom(type))

              AppController.Log.WriteError(string.Format("Task {0} in assembly {1} is not a descendent of TaskBase. Please try re-registering tasks to remove this invalid entry.",
                registrationInfo.FullyQualifiedClassName, registrationInfo.AssemblyPartialFileName), "RemotingService", "Validate Task Existence");
        }
      }
    }

    /// <summary>
    /// Delegates to TaskRegistrationService through its IBootstrapper entry point.
    /// </summary>
    public override void RegisterAllTasks()
    {
      ((IBootstrapper)new TaskRegistrationService()).Execute();
    }

    /// <summary>
    /// Each task query builds a new TaskRegistrationService and forwards the call.
    /// </summary>
    public override List<TaskRegistrationInfo> GetAllTaskRegistrationInfos()
    {
      return new TaskRegistrationService().GetAllRegisteredTasks();
    }

    public override List<TaskRegistrationInfo> GetAllSchedulableTaskRegistrationInfos()
    {
       return new TaskRegistrationService().GetAllScheduableTasks();
    }

    public override List<TaskRegistrationInfo> GetAllSynchronizableTaskRegistrationInfos()
    {
       return new TaskRegistrationService().GetAllSynchronizableTasks();
    }

    public override List<TaskRegistrationInfo> GetTaskRegistrationInfos(List<Guid> aTaskGuidList)
    {
       return new TaskRegistrationService().GetRegisteredTasks(aTaskGuidList);
    }

    public override TaskRegistrationInfo GetTaskRegistrationInfo(Guid aTaskGuid)
    {
       return new TaskRegistrationService().GetTaskRegistrationInfo(aTaskGuid);
    }

    /// <summary>
    /// The TaskMetaData queries pair each registration record with an instance created from its
    /// assembly.
    /// </summary>
    public override List<TaskMetaData> GetAllRegisteredTasks()
    {
      return GetRegisteredTasks(GetAllTaskRegistrationInfos());
    }

    public override List<TaskMetaData> GetRegisteredTasks(List<Guid> aTaskGuidList)
    {
      return GetRegisteredTasks(GetTaskRegistrationInfos(aTaskGuidList));
    }

    public override List<TaskMetaData> GetAllSchedulableTasks()
    {
      return GetRegisteredTasks(GetAllSchedulableTaskRegistrationInfos());
    }

    public override List<TaskMetaData> GetAllSynchronizableTasks()
    {
      return GetRegisteredTasks(GetAllSynchronizableTaskRegistrationInfos());
    }

    public override TaskMetaData GetRegisteredTaskByTaskGuid(Guid aTaskGuid)
    {
      return GetRegisteredTask(GetTaskRegistrationInfo(aTaskGuid));
    }

    /// <summary>
    /// Any exception during instantiation is swallowed. The metadata is still returned, with a null
    /// task.
    /// </summary>
    private TaskMetaData GetRegisteredTask(TaskRegistrationInfo aTaskRegistrationInfo)
    {
      TaskBase task = null;
      try
      {
        task = Utils.CreateInstance<TaskBase>(aTaskRegistrationInfo.AssemblyPartialFileName, aTaskRegistrationInfo.FullyQualifiedClassName);
      }
      catch
      {
      }

      return new TaskMetaData(aTaskRegistrationInfo, task);
    }

    /// <summary>
    /// Keeps the input order, and adds one entry per record even when instantiation fails.
    /// </summary>
    private List<TaskMetaData> GetRegisteredTasks(List<TaskRegistrationInfo> aTaskRegistrationInfos)
    {
      List<TaskMetaData> taskMetaDataList = new List<TaskMetaData>();

      foreach (TaskRegistrationInfo registrationInfo in aTaskRegistrationInfos)

        taskMetaDataList.Add(GetRegisteredTask(registrationInfo));

      return taskMetaDataList;
    }

	  private void RegisterWithWindowsFirewallIfNecessary()
		{
			// Skipped in remote sessions and when the firewall reads as disabled. Otherwise both
			// the domain and standard profile lists get an entry.
			if (!AppController.SystemInformation.IsRemoteSession && IsWindowsFirewallEnabled)
      {
        RegisterWithWindowsFirewall(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\SharedAccess\Parameters\FirewallPolicy\DomainProfile\AuthorizedApplications\List");
				RegisterWithWindowsFirewall(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\SharedAccess\Parameters\FirewallPolicy\StandardProfile\AuthorizedApplications\List");
			}
	  }

    /// <summary>
    /// Reads only the DomainProfile EnableFirewall value. A missing key or value converts to 0 and
    /// reads as disabled.
    /// </summary>
    private bool IsWindowsFirewallEnabled
    {
      get
      {
        try
        {
          string aRegistryKeyName = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\SharedAccess\Parameters\FirewallPolicy\DomainProfile";
          return System.Convert.ToInt32(Microsoft.Win32.Registry.GetValue(aRegistryKeyName, "EnableFirewall", 0)) == 1;
        }
        catch (System.Exception aException)
        {
          // When the registry cannot be read, the firewall is assumed enabled, so registration is
          // still attempted.
          AppController.Log.WriteException(aException);
          return true;
        }
      }
    }

    private void RegisterWithWindowsFirewall(string aRegistryKeyName)
    {
      try
      {
        string applicationFullPath = AppController.ApplicationFullPath;
        // The entry has the form "path:*:Enabled:name", keyed by the application's full path.
        string desiredValue = string.Format("{0}:*:Enabled:{1}", AppController.ApplicationFullPath, AppController.ActiveApplication.Name);
        // The write is skipped when the existing value already matches. Any failure, such as
        // missing rights, is logged and swallowed, so startup continues.
        object actualValue = Microsoft.Win32.Registry.GetValue(aRegistryKeyName, applicationFullPath, null);

        // Only set the Registry if it isn't already set correctly. This is to avoid
        // Requiring administrator access in cases where Microsoft.Win32.Registry.SetValue()
        // would normally fail with a security exception due to normal appliations
        // lacking administrator rights.

        if (actualValue == null || actualValue.ToString() != desiredValue)
          Microsoft.Win32.Registry.SetValue(aRegistryKeyName, applicationFullPath, desiredValue);
      }
      catch (System.Exception aException)
      {
        AppController.Log.WriteException(aException);
      }
    }
  }
}
