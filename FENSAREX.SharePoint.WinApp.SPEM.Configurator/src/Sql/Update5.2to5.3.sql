-- SharePoint enterprise manager repository: update from schema 5.2 to 5.3.
-- 5.3 adds Snapshot and Revert Permissions (FeatureID 34, added by StaticData.sql) beside
-- Security Snapshot (FeatureID 33), whose page 5.3 still has: its row, users and schedules stay.

IF EXISTS (SELECT * FROM dbo.Properties WHERE PropKey = N'SchemaVersion')
    UPDATE dbo.Properties SET PropValue = N'5.3' WHERE PropKey = N'SchemaVersion'
ELSE
    INSERT INTO dbo.Properties (PropKey, PropValue) VALUES (N'SchemaVersion', N'5.3')
GO
