-- The layout tables (as in ApplicationData_1.sql), made by LayoutSchemaValidator in a SQL Server database without them.
CREATE TABLE [QualaLin.Layout.Definition] (
	[Id] INT IDENTITY PRIMARY KEY,
	[Name] NVARCHAR(100),
	[ApplicationName] NVARCHAR(100),
	[QueryStatement] NTEXT,
	[LayoutVersion] NVARCHAR(10),
	[LastDeployed] DATETIME,
	[LastDeployedBy] NVARCHAR(50),
	[LastUpdated] DATETIME,
	[LastUpdatedBy] NVARCHAR(50)
);

CREATE TABLE [QualaLin.Layout.Presentation] (
	[Id] INT IDENTITY PRIMARY KEY,
	[LayoutDefinitionId] INT,
	[Name] NVARCHAR(100),
	[Description] NVARCHAR(200),
	[LayoutCategoryId] INT,
	[PresentationXml] NTEXT,
	[Tag] NTEXT,
	[LastUpdated] DATETIME,
	[LastUpdatedBy] NVARCHAR(50)
);
