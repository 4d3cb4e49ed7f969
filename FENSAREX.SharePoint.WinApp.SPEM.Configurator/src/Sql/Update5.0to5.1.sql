-- SharePoint enterprise manager repository: update from schema 5.0 to 5.1.
-- 5.1 added the quick links of the features.

IF COL_LENGTH(N'dbo.Features', N'QuickLinkUrl') IS NULL
    ALTER TABLE [dbo].[Features] ADD [QuickLinkUrl] NVARCHAR(250) NULL
GO

IF COL_LENGTH(N'dbo.Features', N'QuickLinkOrderNumber') IS NULL
    ALTER TABLE [dbo].[Features] ADD [QuickLinkOrderNumber] INT NULL
GO

IF EXISTS (SELECT * FROM dbo.Properties WHERE PropKey = N'SchemaVersion')
    UPDATE dbo.Properties SET PropValue = N'5.1' WHERE PropKey = N'SchemaVersion'
ELSE
    INSERT INTO dbo.Properties (PropKey, PropValue) VALUES (N'SchemaVersion', N'5.1')
GO
