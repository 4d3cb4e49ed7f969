-- SharePoint enterprise manager repository, schema 5.3.
-- Run by the configurator (ScriptExecutor) in the database it has just created; StaticData.sql
-- follows with the properties, features and categories.

CREATE TABLE [dbo].[Properties] (
    [PropKey] NVARCHAR(250) NOT NULL CONSTRAINT [PK_Properties] PRIMARY KEY,
    [PropValue] NTEXT NULL
)
GO

CREATE TABLE [dbo].[LicenseData] (
    [LicenseID] INT IDENTITY(1,1) NOT NULL CONSTRAINT [PK_LicenseData] PRIMARY KEY,
    [LicenseKey] NTEXT NOT NULL,
    [DateCreated] DATETIME NOT NULL,
    [DateModified] DATETIME NOT NULL
)
GO

CREATE TABLE [dbo].[Users] (
    [UserID] INT IDENTITY(1,1) NOT NULL CONSTRAINT [PK_Users] PRIMARY KEY,
    [Login] NVARCHAR(250) NOT NULL,
    [DisplayName] NVARCHAR(250) NULL,
    [Admin] BIT NOT NULL CONSTRAINT [DF_Users_Admin] DEFAULT (0),
    [Active] BIT NOT NULL CONSTRAINT [DF_Users_Active] DEFAULT (1),
    [Deleted] BIT NOT NULL CONSTRAINT [DF_Users_Deleted] DEFAULT (0),
    [DefaultTreeExpandLevel] INT NOT NULL CONSTRAINT [DF_Users_DefaultTreeExpandLevel] DEFAULT (0),
    [DefaultGridRowsPerPage] INT NOT NULL CONSTRAINT [DF_Users_DefaultGridRowsPerPage] DEFAULT (25),
    [DateCreated] DATETIME NOT NULL,
    [DateModified] DATETIME NOT NULL
)
GO

CREATE TABLE [dbo].[Features] (
    [FeatureID] INT NOT NULL CONSTRAINT [PK_Features] PRIMARY KEY,
    [FeatureKey] NVARCHAR(50) NULL,
    [Title] NVARCHAR(50) NOT NULL,
    [HoverText] NVARCHAR(500) NULL,
    [Description] TEXT NOT NULL,
    [Compatibility] NVARCHAR(50) NOT NULL,
    [Url] NVARCHAR(250) NOT NULL,
    [ReportUrl] NVARCHAR(250) NULL,
    [HelpUrl] NVARCHAR(1000) NULL,
    [FeatureType] NVARCHAR(50) NULL,
    [QuickLinkUrl] NVARCHAR(250) NULL,
    [QuickLinkOrderNumber] INT NULL,
    [DateCreated] DATETIME NOT NULL,
    [DateModified] DATETIME NOT NULL
)
GO

CREATE TABLE [dbo].[UserFeatures] (
    [UserFeatureID] INT IDENTITY(1,1) NOT NULL CONSTRAINT [PK_UserFeatures] PRIMARY KEY,
    [UserID] INT NOT NULL,
    [FeatureID] INT NOT NULL,
    [FullExecute] BIT NOT NULL CONSTRAINT [DF_UserFeatures_FullExecute] DEFAULT (1),
    [ExecuteXml] NVARCHAR(MAX) NULL,
    [DateCreated] DATETIME NOT NULL,
    [DateModified] DATETIME NOT NULL
)
GO

CREATE TABLE [dbo].[Categories] (
    [CategoryID] INT NOT NULL CONSTRAINT [PK_Categories] PRIMARY KEY,
    [ParentCategoryID] INT NOT NULL CONSTRAINT [DF_Categories_ParentCategoryID] DEFAULT (0),
    [Title] NVARCHAR(100) NOT NULL,
    [Description] NVARCHAR(1000) NULL,
    [ImageUrl] NVARCHAR(250) NULL,
    [DisplayOrder] INT NOT NULL CONSTRAINT [DF_Categories_DisplayOrder] DEFAULT (0),
    [DateCreated] DATETIME NOT NULL,
    [DateModified] DATETIME NOT NULL
)
GO

CREATE TABLE [dbo].[FeatureCategories] (
    [CategoryID] INT NOT NULL,
    [FeatureID] INT NOT NULL,
    [DisplayOrder] INT NOT NULL CONSTRAINT [DF_FeatureCategories_DisplayOrder] DEFAULT (0),
    CONSTRAINT [PK_FeatureCategories] PRIMARY KEY ([CategoryID], [FeatureID])
)
GO

CREATE TABLE [dbo].[Sessions] (
    [SessionId] INT IDENTITY(1,1) NOT NULL CONSTRAINT [PK_Sessions] PRIMARY KEY,
    [Login] NVARCHAR(250) NULL,
    [PriSessionDate] DATETIME NULL,
    [PriSessionSize] BIGINT NULL,
    [PriSessionData] IMAGE NULL,
    [PriViewStateDate] DATETIME NULL,
    [PriViewStateSize] BIGINT NULL,
    [PriViewStateData] IMAGE NULL,
    [AltSessionDate] DATETIME NULL,
    [AltSessionSize] BIGINT NULL,
    [AltSessionData] IMAGE NULL,
    [AltViewStateDate] DATETIME NULL,
    [AltViewStateSize] BIGINT NULL,
    [AltViewStateData] IMAGE NULL
)
GO

CREATE TABLE [dbo].[FeatureSchedules] (
    [ScheduleId] INT IDENTITY(1,1) NOT NULL CONSTRAINT [PK_FeatureSchedules] PRIMARY KEY,
    [FeatureId] INT NOT NULL,
    [OwnerUserId] INT NOT NULL,
    [Enabled] BIT NOT NULL,
    [Name] VARCHAR(50) NOT NULL,
    [Description] VARCHAR(250) NOT NULL,
    [FreqType] INT NOT NULL,
    [FreqInterval] INT NOT NULL,
    [FreqSubdayType] INT NOT NULL,
    [FreqSubdayInterval] INT NOT NULL,
    [FreqRelativeInterval] INT NOT NULL,
    [FreqRecurrenceFactor] INT NOT NULL,
    [ActiveStartDate] DATETIME NOT NULL,
    [ActiveEndDate] DATETIME NULL,
    [ActiveStartTime] INT NOT NULL,
    [ActiveEndTime] INT NOT NULL,
    [DateCreated] DATETIME NOT NULL,
    [DateModified] DATETIME NOT NULL,
    [ReportRelativeUrl] VARCHAR(2048) NULL,
    [ReportFormat] INT NOT NULL,
    [ReportSessionId] INT NOT NULL,
    [DestinationType] INT NOT NULL,
    [DestinationAddress] VARCHAR(MAX) NOT NULL,
    [Status] INT NOT NULL,
    [LastRunOutcome] INT NULL,
    [LastRun] DATETIME NULL,
    [NextRun] DATETIME NULL
)
GO

CREATE TABLE [dbo].[ScheduleHistory] (
    [ScheduleHistoryId] INT IDENTITY(1,1) NOT NULL CONSTRAINT [PK_ScheduleHistory] PRIMARY KEY,
    [ScheduleId] INT NOT NULL,
    [ExecutionDate] DATETIME NOT NULL,
    [Outcome] INT NOT NULL,
    [Duration] INT NOT NULL,
    [Message] VARCHAR(MAX) NOT NULL
)
GO

CREATE TABLE [dbo].[Errors] (
    [ErrorID] INT IDENTITY(1,1) NOT NULL CONSTRAINT [PK_Errors] PRIMARY KEY,
    [UserID] INT NULL,
    [Source] NVARCHAR(MAX) NULL,
    [Message] NVARCHAR(MAX) NULL,
    [StackTrace] NVARCHAR(MAX) NULL,
    [DateCreated] DATETIME NOT NULL
)
GO

CREATE TABLE [dbo].[AuditLog] (
    [AuditLogID] INT IDENTITY(1,1) NOT NULL CONSTRAINT [PK_AuditLog] PRIMARY KEY,
    [UserID] INT NOT NULL,
    [FeatureID] INT NOT NULL,
    [AuditData] NVARCHAR(MAX) NULL,
    [DateCreated] DATETIME NOT NULL
)
GO

-- Views read by SPEMDatabaseManager.

CREATE VIEW [dbo].[vw_AllUsers] AS
SELECT UserID, Login, DisplayName, [Admin], Active, Deleted, DefaultTreeExpandLevel, DefaultGridRowsPerPage, DateCreated, DateModified
FROM dbo.Users
WHERE Deleted = 0
GO

-- AuditLog rows are read by ErrorID as well as AuditLogID.
CREATE VIEW [dbo].[vw_Audits] AS
SELECT a.AuditLogID, a.AuditLogID AS ErrorID, a.UserID, u.Login, a.FeatureID, f.Title, a.AuditData, a.DateCreated
FROM dbo.AuditLog a
LEFT OUTER JOIN dbo.Users u ON a.UserID = u.UserID
LEFT OUTER JOIN dbo.Features f ON a.FeatureID = f.FeatureID
GO

CREATE VIEW [dbo].[vw_DistinctAuditLogFeatures] AS
SELECT DISTINCT a.FeatureID, f.Title
FROM dbo.AuditLog a INNER JOIN dbo.Features f ON a.FeatureID = f.FeatureID
GO

CREATE VIEW [dbo].[vw_DistinctAuditLogUsers] AS
SELECT DISTINCT a.UserID, u.Login
FROM dbo.AuditLog a INNER JOIN dbo.Users u ON a.UserID = u.UserID
GO

CREATE VIEW [dbo].[vw_Errors] AS
SELECT e.ErrorID, e.UserID, u.Login, e.Source, e.Message, e.StackTrace, e.DateCreated
FROM dbo.Errors e LEFT OUTER JOIN dbo.Users u ON e.UserID = u.UserID
GO

-- Procedures called by SPEMDatabaseManager and the configurator.

CREATE PROCEDURE [dbo].[spem_InsertUser]
    @Login NVARCHAR(250), @DisplayName NVARCHAR(250), @Admin BIT, @Active BIT,
    @DefaultTreeExpandLevel INT, @DefaultGridRowsPerPage INT, @DateCreated DATETIME, @DateModified DATETIME,
    @UserID INT OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    INSERT INTO dbo.Users (Login, DisplayName, [Admin], Active, Deleted, DefaultTreeExpandLevel, DefaultGridRowsPerPage, DateCreated, DateModified)
    VALUES (@Login, @DisplayName, @Admin, @Active, 0, @DefaultTreeExpandLevel, @DefaultGridRowsPerPage, @DateCreated, @DateModified)
    SET @UserID = SCOPE_IDENTITY()
END
GO

CREATE PROCEDURE [dbo].[spem_DeactivateUser] @UserID INT
AS
    UPDATE dbo.Users SET Active = 0, DateModified = GETDATE() WHERE UserID = @UserID
GO

-- A deleted user keeps its row (for the audit log and error log) but loses its features.
CREATE PROCEDURE [dbo].[spem_DeleteUser] @UserID INT
AS
BEGIN
    DELETE FROM dbo.UserFeatures WHERE UserID = @UserID
    UPDATE dbo.Users SET Active = 0, Deleted = 1, DateModified = GETDATE() WHERE UserID = @UserID
END
GO

-- Gives the user every feature it does not have yet, with full execute rights.
CREATE PROCEDURE [dbo].[spem_AssignAllFeatures] @UserID INT, @DateCreated DATETIME, @DateModified DATETIME
AS
    INSERT INTO dbo.UserFeatures (UserID, FeatureID, FullExecute, ExecuteXml, DateCreated, DateModified)
    SELECT @UserID, f.FeatureID, 1, NULL, @DateCreated, @DateModified
    FROM dbo.Features f
    WHERE NOT EXISTS (SELECT * FROM dbo.UserFeatures uf WHERE uf.UserID = @UserID AND uf.FeatureID = f.FeatureID)
GO

CREATE PROCEDURE [dbo].[spem_UnassignAllFeatures] @UserID INT
AS
    DELETE FROM dbo.UserFeatures WHERE UserID = @UserID
GO

CREATE PROCEDURE [dbo].[spem_InsertUserFeature]
    @UserID INT, @FeatureID INT, @FullExecute BIT, @ExecuteXml NVARCHAR(MAX), @DateCreated DATETIME, @DateModified DATETIME,
    @UserFeatureID INT OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    INSERT INTO dbo.UserFeatures (UserID, FeatureID, FullExecute, ExecuteXml, DateCreated, DateModified)
    VALUES (@UserID, @FeatureID, @FullExecute, @ExecuteXml, @DateCreated, @DateModified)
    SET @UserFeatureID = SCOPE_IDENTITY()
END
GO

CREATE PROCEDURE [dbo].[spem_DeleteUserFeature] @UserFeatureID INT
AS
    DELETE FROM dbo.UserFeatures WHERE UserFeatureID = @UserFeatureID
GO

CREATE PROCEDURE [dbo].[spem_InsertError]
    @UserID INT, @Source NVARCHAR(MAX), @Message NVARCHAR(MAX), @StackTrace NVARCHAR(MAX), @DateCreated DATETIME,
    @ErrorID INT OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    INSERT INTO dbo.Errors (UserID, Source, Message, StackTrace, DateCreated)
    VALUES (@UserID, @Source, @Message, @StackTrace, @DateCreated)
    SET @ErrorID = SCOPE_IDENTITY()
END
GO

CREATE PROCEDURE [dbo].[spem_DeleteAllErrors]
AS
    DELETE FROM dbo.Errors
GO

CREATE PROCEDURE [dbo].[spem_InsertAuditLog]
    @UserID INT, @FeatureID INT, @AuditData NVARCHAR(MAX), @DateCreated DATETIME,
    @AuditLogID INT OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    INSERT INTO dbo.AuditLog (UserID, FeatureID, AuditData, DateCreated)
    VALUES (@UserID, @FeatureID, @AuditData, @DateCreated)
    SET @AuditLogID = SCOPE_IDENTITY()
END
GO

CREATE PROCEDURE [dbo].[spem_UpdateAltViewState]
    @Login NVARCHAR(250), @ViewStateDate DATETIME, @ViewStateSize BIGINT, @ViewStateData IMAGE
AS
    IF EXISTS (SELECT * FROM dbo.Sessions WHERE Login = @Login)
        UPDATE dbo.Sessions SET AltViewStateDate = @ViewStateDate, AltViewStateSize = @ViewStateSize, AltViewStateData = @ViewStateData WHERE Login = @Login
    ELSE
        INSERT INTO dbo.Sessions (Login, AltViewStateDate, AltViewStateSize, AltViewStateData) VALUES (@Login, @ViewStateDate, @ViewStateSize, @ViewStateData)
GO

-- The repository holds one licence; a new key replaces it.
CREATE PROCEDURE [dbo].[spem_UpdateLicenseData]
    @LicenseKey NVARCHAR(MAX), @DateCreated DATETIME, @DateModified DATETIME
AS
    IF EXISTS (SELECT * FROM dbo.LicenseData)
        UPDATE dbo.LicenseData SET LicenseKey = @LicenseKey, DateModified = @DateModified
    ELSE
        INSERT INTO dbo.LicenseData (LicenseKey, DateCreated, DateModified) VALUES (@LicenseKey, @DateCreated, @DateModified)
GO

-- Procedures the scheduled reports (LINQ to SQL context of FENSAREX.SharePoint.Core.SPEM) call.

CREATE PROCEDURE [dbo].[SaveFeatureSchedule]
    @ScheduleId INT, @FeatureId INT, @OwnerUserId INT, @Enabled BIT, @Name VARCHAR(50), @Description VARCHAR(250),
    @FreqType INT, @FreqInterval INT, @FreqSubdayType INT, @FreqSubdayInterval INT, @FreqRelativeInterval INT, @FreqRecurrenceFactor INT,
    @ActiveStartDate DATETIME, @ActiveEndDate DATETIME, @ActiveStartTime INT, @ActiveEndTime INT,
    @DateCreated DATETIME, @DateModified DATETIME, @ReportRelativeUrl VARCHAR(2048), @ReportFormat INT, @ReportSessionId INT,
    @DestinationType INT, @DestinationAddress VARCHAR(MAX), @Status INT, @LastRunOutcome INT, @LastRun DATETIME, @NextRun DATETIME
AS
BEGIN
    SET NOCOUNT ON
    IF ISNULL(@ScheduleId, 0) = 0
    BEGIN
        INSERT INTO dbo.FeatureSchedules (FeatureId, OwnerUserId, Enabled, Name, Description, FreqType, FreqInterval, FreqSubdayType,
            FreqSubdayInterval, FreqRelativeInterval, FreqRecurrenceFactor, ActiveStartDate, ActiveEndDate, ActiveStartTime, ActiveEndTime,
            DateCreated, DateModified, ReportRelativeUrl, ReportFormat, ReportSessionId, DestinationType, DestinationAddress, Status,
            LastRunOutcome, LastRun, NextRun)
        VALUES (@FeatureId, @OwnerUserId, @Enabled, @Name, @Description, @FreqType, @FreqInterval, @FreqSubdayType,
            @FreqSubdayInterval, @FreqRelativeInterval, @FreqRecurrenceFactor, @ActiveStartDate, @ActiveEndDate, @ActiveStartTime, @ActiveEndTime,
            @DateCreated, @DateModified, @ReportRelativeUrl, @ReportFormat, @ReportSessionId, @DestinationType, @DestinationAddress, @Status,
            @LastRunOutcome, @LastRun, @NextRun)
        RETURN SCOPE_IDENTITY()
    END
    UPDATE dbo.FeatureSchedules SET FeatureId = @FeatureId, OwnerUserId = @OwnerUserId, Enabled = @Enabled, Name = @Name,
        Description = @Description, FreqType = @FreqType, FreqInterval = @FreqInterval, FreqSubdayType = @FreqSubdayType,
        FreqSubdayInterval = @FreqSubdayInterval, FreqRelativeInterval = @FreqRelativeInterval, FreqRecurrenceFactor = @FreqRecurrenceFactor,
        ActiveStartDate = @ActiveStartDate, ActiveEndDate = @ActiveEndDate, ActiveStartTime = @ActiveStartTime, ActiveEndTime = @ActiveEndTime,
        DateCreated = @DateCreated, DateModified = @DateModified, ReportRelativeUrl = @ReportRelativeUrl, ReportFormat = @ReportFormat,
        ReportSessionId = @ReportSessionId, DestinationType = @DestinationType, DestinationAddress = @DestinationAddress, Status = @Status,
        LastRunOutcome = @LastRunOutcome, LastRun = @LastRun, NextRun = @NextRun
    WHERE ScheduleId = @ScheduleId
    RETURN @ScheduleId
END
GO

CREATE PROCEDURE [dbo].[DeleteFeatureSchedule] @ScheduleId INT
AS
    DELETE FROM dbo.FeatureSchedules WHERE ScheduleId = @ScheduleId
GO

CREATE PROCEDURE [dbo].[SaveScheduleHistory]
    @ScheduleHistoryId INT, @ScheduleId INT, @ExecutionDate DATETIME, @Outcome INT, @Duration INT, @Message VARCHAR(MAX)
AS
BEGIN
    SET NOCOUNT ON
    IF ISNULL(@ScheduleHistoryId, 0) = 0
    BEGIN
        INSERT INTO dbo.ScheduleHistory (ScheduleId, ExecutionDate, Outcome, Duration, Message)
        VALUES (@ScheduleId, @ExecutionDate, @Outcome, @Duration, @Message)
        RETURN SCOPE_IDENTITY()
    END
    UPDATE dbo.ScheduleHistory SET ScheduleId = @ScheduleId, ExecutionDate = @ExecutionDate, Outcome = @Outcome,
        Duration = @Duration, Message = @Message
    WHERE ScheduleHistoryId = @ScheduleHistoryId
    RETURN @ScheduleHistoryId
END
GO

CREATE PROCEDURE [dbo].[DeleteScheduleHistory] @ScheduleHistoryId INT
AS
    DELETE FROM dbo.ScheduleHistory WHERE ScheduleHistoryId = @ScheduleHistoryId
GO

-- Copies the user's saved report session into a new row that belongs to a schedule (no login)
-- and returns its SessionId.
CREATE PROCEDURE [dbo].[CreateScheduleSessionFromExistingSession] @Login NVARCHAR(250)
AS
BEGIN
    SET NOCOUNT ON
    INSERT INTO dbo.Sessions (Login, PriSessionDate, PriSessionSize, PriSessionData, PriViewStateDate, PriViewStateSize, PriViewStateData,
        AltSessionDate, AltSessionSize, AltSessionData, AltViewStateDate, AltViewStateSize, AltViewStateData)
    SELECT TOP 1 NULL, PriSessionDate, PriSessionSize, PriSessionData, PriViewStateDate, PriViewStateSize, PriViewStateData,
        AltSessionDate, AltSessionSize, AltSessionData, AltViewStateDate, AltViewStateSize, AltViewStateData
    FROM dbo.Sessions WHERE Login = @Login
    SELECT CAST(SCOPE_IDENTITY() AS INT) AS Column1
END
GO
