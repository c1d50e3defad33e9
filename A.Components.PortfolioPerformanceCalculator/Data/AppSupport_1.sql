-- Schema of Data\AppSupport_1.sdf (a SQLite file; see stubs/SqlServerCe), made by Databases.targets.
-- The framework's tables, reached through the AppSupport connection (LogSqlClient by the database
-- name AppSupport.SqlServerCe.Database; the system plugin's AppSupportSession by
-- AppSupport.SqlServerCe.ConnectionString).

-- The application log (009 LogSqlClient writes and purges it, 013 PucLogViewer shows it,
-- 008 TaskPurgeExpiredLogData purges it).
CREATE TABLE [QualaLin.LogData] (
	[Id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[WorkstationName] NVARCHAR(100),
	[UserName] NVARCHAR(100),
	[ApplicationName] NVARCHAR(100),
	[ApplicationVersion] NVARCHAR(50),
	[Category1] NVARCHAR(255),
	[Category2] NVARCHAR(255),
	[Category3] NVARCHAR(255),
	[CategoryDateTime] DATETIME,
	[SystemDateTime] DATETIME,
	[IsError] BIT,
	[Message] NTEXT,
	[ExpirationDateTime] DATETIME,
	[ApplicationSessionId] UNIQUEIDENTIFIER,
	[SourceApplicationSessionId] UNIQUEIDENTIFIER,
	[ThreadName] NVARCHAR(255),
	[ThreadId] INT
);

-- Per-user settings; the favorites of the start page are the rows of subsection "favorites"
-- (006 Favorite, FavoriteService; 013 PucStartPage, PucAppSettings).
CREATE TABLE [QualaLin.AppSetting] (
	[Id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[UserLoginName] NVARCHAR(100),
	[SettingSection] NVARCHAR(100),
	[SettingSubsection] NVARCHAR(100),
	[SettingKey] NVARCHAR(50),
	[SettingValue] NTEXT,
	[Comment] NTEXT,
	[LastUpdated] DATETIME,
	[LastUpdatedBy] NVARCHAR(50)
);

-- Scheduled jobs (009 TaskSchedulerSqlClient; 006 JobSchedule, JobScheduleService; 013 ucScheduledTasks).
CREATE TABLE [QualaLin.JobSchedule] (
	[Id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[JobCategoryId] INT,
	[JobName] NVARCHAR(100),
	[JobGuid] UNIQUEIDENTIFIER,
	[PeriodicityId] INT,
	[IsEnabled] BIT,
	[StartDate] DATETIME,
	[OneTimeEventStartTimeTicks] BIGINT,
	[TimeRangeEventStartTicks] BIGINT,
	[TimeRangeEventFinishTicks] BIGINT,
	[TimeRangeEventIntervalSeconds] INT,
	[DailyEventEnabledDaysOfWeek] INT,
	[ScheduleDescription] NTEXT,
	[LastRunDateTime] DATETIME,
	[LastRunStatus] NVARCHAR(50),
	[LastRunErrorDescription] NTEXT,
	[NotificationToAdministratorTypeId] INT,
	[NotificationToCustomEmailAddressTypeId] INT,
	[ErrorNotificationCustomEmailAddress] NVARCHAR(255),
	[Comments] NTEXT,
	[LastUpdated] DATETIME,
	[LastUpdatedBy] NVARCHAR(50)
);

-- One row per task run (009 TaskRunStatusService; 006 TaskRunStatusHistory, TaskRunStatusManager;
-- 008 TaskPurgeExpiredTaskRunStatus; 013 ucRegisteredTasks, ucScheduledTasks).
CREATE TABLE [QualaLin.TaskRunStatus] (
	[Id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[TaskGuid] UNIQUEIDENTIFIER,
	[LastRunOnDateTime] DATETIME,
	[LastRunOnWorkstation] NVARCHAR(100),
	[LastRunByUser] NVARCHAR(100),
	[RequestedByUser] NVARCHAR(100),
	[RequestedFromWorkstation] NVARCHAR(100),
	[EstimatedCompletionTimeSeconds] DECIMAL(18, 3),
	[ActualCompletionTimeSeconds] DECIMAL(18, 3),
	[TaskStatus] INT,
	[ErrorDescription] NTEXT
);

-- The tasks found in the application's assemblies (009 TaskRegistrationService).
CREATE TABLE [QualaLin.TaskRegistration] (
	[Guid] UNIQUEIDENTIFIER PRIMARY KEY,
	[AssemblyPartialFileName] NVARCHAR(255),
	[FullyQualifiedClassName] NVARCHAR(255),
	[Name] NVARCHAR(255),
	[Description] NTEXT,
	[TargetMachine] NVARCHAR(100),
	[IsSchedulable] BIT,
	[IsSynchronizable] BIT
);

-- The data a synchronizable task last synchronized (009 TaskSynchronizationSqlClient).
CREATE TABLE [QualaLin.TaskSynchronizationStatus] (
	[TaskGuid] UNIQUEIDENTIFIER PRIMARY KEY,
	[LastUpdatedOn] DATETIME,
	[LastUpdatedBy] NVARCHAR(100),
	[SynchronizationData] NTEXT
);
