-- SharePoint enterprise manager repository: update from schema 5.1 to 5.2.
-- 5.2 keeps the pages' view state with the session.

IF COL_LENGTH(N'dbo.Sessions', N'PriViewStateDate') IS NULL
    ALTER TABLE [dbo].[Sessions] ADD [PriViewStateDate] DATETIME NULL
GO

IF COL_LENGTH(N'dbo.Sessions', N'PriViewStateSize') IS NULL
    ALTER TABLE [dbo].[Sessions] ADD [PriViewStateSize] BIGINT NULL
GO

IF COL_LENGTH(N'dbo.Sessions', N'PriViewStateData') IS NULL
    ALTER TABLE [dbo].[Sessions] ADD [PriViewStateData] IMAGE NULL
GO

IF COL_LENGTH(N'dbo.Sessions', N'AltViewStateDate') IS NULL
    ALTER TABLE [dbo].[Sessions] ADD [AltViewStateDate] DATETIME NULL
GO

IF COL_LENGTH(N'dbo.Sessions', N'AltViewStateSize') IS NULL
    ALTER TABLE [dbo].[Sessions] ADD [AltViewStateSize] BIGINT NULL
GO

IF COL_LENGTH(N'dbo.Sessions', N'AltViewStateData') IS NULL
    ALTER TABLE [dbo].[Sessions] ADD [AltViewStateData] IMAGE NULL
GO

IF OBJECT_ID(N'[dbo].[spem_UpdateAltViewState]', N'P') IS NOT NULL DROP PROCEDURE [dbo].[spem_UpdateAltViewState]
GO
CREATE PROCEDURE [dbo].[spem_UpdateAltViewState]
    @Login NVARCHAR(250), @ViewStateDate DATETIME, @ViewStateSize BIGINT, @ViewStateData IMAGE
AS
    IF EXISTS (SELECT * FROM dbo.Sessions WHERE Login = @Login)
        UPDATE dbo.Sessions SET AltViewStateDate = @ViewStateDate, AltViewStateSize = @ViewStateSize, AltViewStateData = @ViewStateData WHERE Login = @Login
    ELSE
        INSERT INTO dbo.Sessions (Login, AltViewStateDate, AltViewStateSize, AltViewStateData) VALUES (@Login, @ViewStateDate, @ViewStateSize, @ViewStateData)
GO

IF OBJECT_ID(N'[dbo].[CreateScheduleSessionFromExistingSession]', N'P') IS NOT NULL DROP PROCEDURE [dbo].[CreateScheduleSessionFromExistingSession]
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

IF EXISTS (SELECT * FROM dbo.Properties WHERE PropKey = N'SchemaVersion')
    UPDATE dbo.Properties SET PropValue = N'5.2' WHERE PropKey = N'SchemaVersion'
ELSE
    INSERT INTO dbo.Properties (PropKey, PropValue) VALUES (N'SchemaVersion', N'5.2')
GO
