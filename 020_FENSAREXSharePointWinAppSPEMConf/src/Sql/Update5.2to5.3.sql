-- SharePoint enterprise manager repository: update from schema 5.2 to 5.3.
-- 5.3 drops the Security Snapshot feature (FeatureID 33); Snapshot and Revert Permissions
-- (FeatureID 34, added by StaticData.sql) takes its place. Its schedules go with it.

DELETE FROM dbo.ScheduleHistory WHERE ScheduleId IN (SELECT ScheduleId FROM dbo.FeatureSchedules WHERE FeatureId = 33)
DELETE FROM dbo.Sessions WHERE SessionId IN (SELECT ReportSessionId FROM dbo.FeatureSchedules WHERE FeatureId = 33)
DELETE FROM dbo.FeatureSchedules WHERE FeatureId = 33
DELETE FROM dbo.UserFeatures WHERE FeatureID = 33
DELETE FROM dbo.FeatureCategories WHERE FeatureID = 33
DELETE FROM dbo.Features WHERE FeatureID = 33
GO

IF EXISTS (SELECT * FROM dbo.Properties WHERE PropKey = N'SchemaVersion')
    UPDATE dbo.Properties SET PropValue = N'5.3' WHERE PropKey = N'SchemaVersion'
ELSE
    INSERT INTO dbo.Properties (PropKey, PropValue) VALUES (N'SchemaVersion', N'5.3')
GO
