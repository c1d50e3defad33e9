-- Schema of Data\ApplicationData_1.sdf (a SQLite file; see stubs/SqlServerCe), made by Databases.targets.
-- This is the database of the application's default connection (DbAccess.SqlServerCe.ConnectionString),
-- which the plugins' DatabaseSession uses: the portfolio tables, and the layout tables the grids read
-- their layout definitions from through that same session.

-- The accounts (002 Account, AccountService).
CREATE TABLE [Account] (
	[Id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[Name] NVARCHAR(50),
	[Number] NVARCHAR(50),
	[PerformanceTrackingId] INT,
	[Category] NVARCHAR(50),
	[Description] NVARCHAR(200),
	[LastUpdated] DATETIME,
	[LastUpdatedBy] NVARCHAR(50)
);

-- An account's month-end market values (002 MarketValue, MarketValueService).
CREATE TABLE [MarketValue] (
	[Id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[AccountId] INT,
	[AsOfDate] DATETIME,
	[Amount] MONEY,
	[LastUpdated] DATETIME,
	[LastUpdatedBy] NVARCHAR(50)
);

-- An account's cash flows (002 Transaction, TransactionService).
CREATE TABLE [Transaction] (
	[Id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[AccountId] INT,
	[AsOfDate] DATETIME,
	[Amount] MONEY,
	[Description] NVARCHAR(200),
	[LastUpdated] DATETIME,
	[LastUpdatedBy] NVARCHAR(50)
);

-- Grid layout definitions, found by Name (a grid's BindingName) and ApplicationName
-- (006 LayoutDefinition, LayoutDefinitionManager.GetLayoutDefinitionForApplication).
CREATE TABLE [QualaLin.Layout.Definition] (
	[Id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[Name] NVARCHAR(100),
	[ApplicationName] NVARCHAR(100),
	[QueryStatement] NTEXT,
	[LayoutVersion] NVARCHAR(10),
	[LastDeployed] DATETIME,
	[LastDeployedBy] NVARCHAR(50),
	[LastUpdated] DATETIME,
	[LastUpdatedBy] NVARCHAR(50)
);

-- A layout definition's saved presentations (006 LayoutPresentation, LayoutPresentationService).
CREATE TABLE [QualaLin.Layout.Presentation] (
	[Id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[LayoutDefinitionId] INT,
	[Name] NVARCHAR(100),
	[Description] NVARCHAR(200),
	[LayoutCategoryId] INT,
	[PresentationXml] NTEXT,
	[Tag] NTEXT,
	[LastUpdated] DATETIME,
	[LastUpdatedBy] NVARCHAR(50)
);

-- A grid whose presentation comes from its binding (the default) stops with "Layout Definition
-- [...] does not exist" without its definition: one per grid the portfolio screens (004) and the
-- log viewer (013) show. ApplicationName is the application's Name setting. With no presentation
-- saved yet, a grid keeps the layout its designer gave it.
INSERT INTO [QualaLin.Layout.Definition] ([Name], [ApplicationName], [LayoutVersion], [LastUpdated], [LastUpdatedBy]) VALUES
	('Accounts', 'Portfolio Performance Calculator', '2.0', datetime('now'), 'Setup'),
	('Account.MarketValue', 'Portfolio Performance Calculator', '2.0', datetime('now'), 'Setup'),
	('Account.Transactions', 'Portfolio Performance Calculator', '2.0', datetime('now'), 'Setup'),
	('Account.Performance.CashFlows', 'Portfolio Performance Calculator', '2.0', datetime('now'), 'Setup'),
	('AccountPerformanceMatrix', 'Portfolio Performance Calculator', '2.0', datetime('now'), 'Setup'),
	('Account.Category.Dropdown', 'Portfolio Performance Calculator', '2.0', datetime('now'), 'Setup'),
	('System.LogViewer', 'Portfolio Performance Calculator', '2.0', datetime('now'), 'Setup');
