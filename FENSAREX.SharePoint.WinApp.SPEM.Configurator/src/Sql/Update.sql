-- SharePoint enterprise manager repository: update of a 3.x database to schema 4.0.
-- 4.0 added the user defaults, the feature types and the audit log.

IF COL_LENGTH(N'dbo.Users', N'Deleted') IS NULL
    ALTER TABLE [dbo].[Users] ADD [Deleted] BIT NOT NULL CONSTRAINT [DF_Users_Deleted] DEFAULT (0)
GO

IF COL_LENGTH(N'dbo.Users', N'DefaultTreeExpandLevel') IS NULL
    ALTER TABLE [dbo].[Users] ADD [DefaultTreeExpandLevel] INT NOT NULL CONSTRAINT [DF_Users_DefaultTreeExpandLevel] DEFAULT (0)
GO

IF COL_LENGTH(N'dbo.Users', N'DefaultGridRowsPerPage') IS NULL
    ALTER TABLE [dbo].[Users] ADD [DefaultGridRowsPerPage] INT NOT NULL CONSTRAINT [DF_Users_DefaultGridRowsPerPage] DEFAULT (25)
GO

IF COL_LENGTH(N'dbo.Features', N'FeatureType') IS NULL
    ALTER TABLE [dbo].[Features] ADD [FeatureType] NVARCHAR(50) NULL
GO

IF OBJECT_ID(N'[dbo].[AuditLog]', N'U') IS NULL
CREATE TABLE [dbo].[AuditLog] (
    [AuditLogID] INT IDENTITY(1,1) NOT NULL CONSTRAINT [PK_AuditLog] PRIMARY KEY,
    [UserID] INT NOT NULL,
    [FeatureID] INT NOT NULL,
    [AuditData] NVARCHAR(MAX) NULL,
    [DateCreated] DATETIME NOT NULL
)
GO

IF OBJECT_ID(N'[dbo].[vw_AllUsers]', N'V') IS NOT NULL DROP VIEW [dbo].[vw_AllUsers]
GO
CREATE VIEW [dbo].[vw_AllUsers] AS
SELECT UserID, Login, DisplayName, [Admin], Active, Deleted, DefaultTreeExpandLevel, DefaultGridRowsPerPage, DateCreated, DateModified
FROM dbo.Users
WHERE Deleted = 0
GO

IF OBJECT_ID(N'[dbo].[vw_Audits]', N'V') IS NOT NULL DROP VIEW [dbo].[vw_Audits]
GO
-- AuditLog rows are read by ErrorID as well as AuditLogID.
CREATE VIEW [dbo].[vw_Audits] AS
SELECT a.AuditLogID, a.AuditLogID AS ErrorID, a.UserID, u.Login, a.FeatureID, f.Title, a.AuditData, a.DateCreated
FROM dbo.AuditLog a
LEFT OUTER JOIN dbo.Users u ON a.UserID = u.UserID
LEFT OUTER JOIN dbo.Features f ON a.FeatureID = f.FeatureID
GO

IF OBJECT_ID(N'[dbo].[vw_DistinctAuditLogFeatures]', N'V') IS NOT NULL DROP VIEW [dbo].[vw_DistinctAuditLogFeatures]
GO
CREATE VIEW [dbo].[vw_DistinctAuditLogFeatures] AS
SELECT DISTINCT a.FeatureID, f.Title
FROM dbo.AuditLog a INNER JOIN dbo.Features f ON a.FeatureID = f.FeatureID
GO

IF OBJECT_ID(N'[dbo].[vw_DistinctAuditLogUsers]', N'V') IS NOT NULL DROP VIEW [dbo].[vw_DistinctAuditLogUsers]
GO
CREATE VIEW [dbo].[vw_DistinctAuditLogUsers] AS
SELECT DISTINCT a.UserID, u.Login
FROM dbo.AuditLog a INNER JOIN dbo.Users u ON a.UserID = u.UserID
GO

IF OBJECT_ID(N'[dbo].[vw_Errors]', N'V') IS NOT NULL DROP VIEW [dbo].[vw_Errors]
GO
CREATE VIEW [dbo].[vw_Errors] AS
SELECT e.ErrorID, e.UserID, u.Login, e.Source, e.Message, e.StackTrace, e.DateCreated
FROM dbo.Errors e LEFT OUTER JOIN dbo.Users u ON e.UserID = u.UserID
GO

IF OBJECT_ID(N'[dbo].[spem_InsertUser]', N'P') IS NOT NULL DROP PROCEDURE [dbo].[spem_InsertUser]
GO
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

IF OBJECT_ID(N'[dbo].[spem_DeleteUser]', N'P') IS NOT NULL DROP PROCEDURE [dbo].[spem_DeleteUser]
GO
-- A deleted user keeps its row (for the audit log and error log) but loses its features.
CREATE PROCEDURE [dbo].[spem_DeleteUser] @UserID INT
AS
BEGIN
    DELETE FROM dbo.UserFeatures WHERE UserID = @UserID
    UPDATE dbo.Users SET Active = 0, Deleted = 1, DateModified = GETDATE() WHERE UserID = @UserID
END
GO

IF OBJECT_ID(N'[dbo].[spem_InsertAuditLog]', N'P') IS NOT NULL DROP PROCEDURE [dbo].[spem_InsertAuditLog]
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

IF EXISTS (SELECT * FROM dbo.Properties WHERE PropKey = N'SchemaVersion')
    UPDATE dbo.Properties SET PropValue = N'4.0' WHERE PropKey = N'SchemaVersion'
ELSE
    INSERT INTO dbo.Properties (PropKey, PropValue) VALUES (N'SchemaVersion', N'4.0')
GO
