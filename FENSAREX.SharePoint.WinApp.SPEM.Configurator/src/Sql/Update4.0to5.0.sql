-- SharePoint enterprise manager repository: update from schema 4.0 to 5.0.
-- 5.0 added the scheduled reports: schedules, their history and the procedures of the scheduler.

IF OBJECT_ID(N'[dbo].[FeatureSchedules]', N'U') IS NULL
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

IF OBJECT_ID(N'[dbo].[ScheduleHistory]', N'U') IS NULL
CREATE TABLE [dbo].[ScheduleHistory] (
    [ScheduleHistoryId] INT IDENTITY(1,1) NOT NULL CONSTRAINT [PK_ScheduleHistory] PRIMARY KEY,
    [ScheduleId] INT NOT NULL,
    [ExecutionDate] DATETIME NOT NULL,
    [Outcome] INT NOT NULL,
    [Duration] INT NOT NULL,
    [Message] VARCHAR(MAX) NOT NULL
)
GO

IF OBJECT_ID(N'[dbo].[SaveFeatureSchedule]', N'P') IS NOT NULL DROP PROCEDURE [dbo].[SaveFeatureSchedule]
GO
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

IF OBJECT_ID(N'[dbo].[DeleteFeatureSchedule]', N'P') IS NOT NULL DROP PROCEDURE [dbo].[DeleteFeatureSchedule]
GO
CREATE PROCEDURE [dbo].[DeleteFeatureSchedule] @ScheduleId INT
AS
    DELETE FROM dbo.FeatureSchedules WHERE ScheduleId = @ScheduleId
GO

IF OBJECT_ID(N'[dbo].[SaveScheduleHistory]', N'P') IS NOT NULL DROP PROCEDURE [dbo].[SaveScheduleHistory]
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

IF OBJECT_ID(N'[dbo].[DeleteScheduleHistory]', N'P') IS NOT NULL DROP PROCEDURE [dbo].[DeleteScheduleHistory]
GO
CREATE PROCEDURE [dbo].[DeleteScheduleHistory] @ScheduleHistoryId INT
AS
    DELETE FROM dbo.ScheduleHistory WHERE ScheduleHistoryId = @ScheduleHistoryId
GO

IF OBJECT_ID(N'[dbo].[CreateScheduleSessionFromExistingSession]', N'P') IS NOT NULL DROP PROCEDURE [dbo].[CreateScheduleSessionFromExistingSession]
GO
-- Copies the user's saved report session into a new row that belongs to a schedule (no login)
-- and returns its SessionId.
CREATE PROCEDURE [dbo].[CreateScheduleSessionFromExistingSession] @Login NVARCHAR(250)
AS
BEGIN
    SET NOCOUNT ON
    INSERT INTO dbo.Sessions (Login, PriSessionDate, PriSessionSize, PriSessionData,
        AltSessionDate, AltSessionSize, AltSessionData)
    SELECT TOP 1 NULL, PriSessionDate, PriSessionSize, PriSessionData,
        AltSessionDate, AltSessionSize, AltSessionData
    FROM dbo.Sessions WHERE Login = @Login
    SELECT CAST(SCOPE_IDENTITY() AS INT) AS Column1
END
GO

IF EXISTS (SELECT * FROM dbo.Properties WHERE PropKey = N'SchemaVersion')
    UPDATE dbo.Properties SET PropValue = N'5.0' WHERE PropKey = N'SchemaVersion'
ELSE
    INSERT INTO dbo.Properties (PropKey, PropValue) VALUES (N'SchemaVersion', N'5.0')
GO
