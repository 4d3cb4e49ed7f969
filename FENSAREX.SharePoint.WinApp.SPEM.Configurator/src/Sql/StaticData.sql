-- SharePoint enterprise manager repository: static data of schema 5.3.
-- Run after Script.sql on a new database and after the Update*.sql scripts on an upgrade, so it
-- may run more than once: settings are added only when missing, features and categories are
-- added or brought up to date.

-- Settings (Properties) with their defaults.
DECLARE @P TABLE (PropKey NVARCHAR(250), PropValue NVARCHAR(250))
INSERT INTO @P (PropKey, PropValue) VALUES
    (N'ShowAllMySites', N'False'),
    (N'ShowCentralAdminSite', N'False'),
    (N'ShowMySiteHostSite', N'False'),
    (N'ShowSSPSite', N'False'),
    (N'ShowFeatureMapping', N'True'),
    (N'DefaultTreeExpandLevel', N'0'),
    (N'DefaultTreeViewPageSize', N'100'),
    (N'MaxRecordCount', N'5000'),
    (N'SqlCommandTimeout', N'600'),
    (N'FeatureScheduleTimeoutMinutes', N'180'),
    (N'ObjectPermissionManualTimeoutMinutes', N'30'),
    (N'DefaultObjectPermissionsReportTimeout', N'180'),
    (N'GroomingDaysToRetain', N'90'),
    (N'DefaultSnapshotLocation', N'')
INSERT INTO dbo.Properties (PropKey, PropValue)
SELECT p.PropKey, p.PropValue FROM @P p
WHERE NOT EXISTS (SELECT * FROM dbo.Properties x WHERE x.PropKey = p.PropKey)
GO

IF EXISTS (SELECT * FROM dbo.Properties WHERE PropKey = N'SchemaVersion')
    UPDATE dbo.Properties SET PropValue = N'5.3' WHERE PropKey = N'SchemaVersion'
ELSE
    INSERT INTO dbo.Properties (PropKey, PropValue) VALUES (N'SchemaVersion', N'5.3')
GO

-- Categories: 1 holds every feature (not shown on the home page), 2-4 are the home page groups.
DECLARE @C TABLE (CategoryID INT, ParentCategoryID INT, Title NVARCHAR(100), Description NVARCHAR(1000), ImageUrl NVARCHAR(250), DisplayOrder INT)
INSERT INTO @C VALUES
    (1, 0, N'All Features', N'Every feature you have access to.', N'Images/CategoryAllBlue.png', 1),
    (2, 0, N'Reports', N'Reports on permissions, sites, storage and usage across the farm.', N'Images/CategoryReportsBlue.png', 2),
    (3, 0, N'Security Management', N'Add, copy, remove and reset permissions across the farm.', N'Images/CategoryManagementBlue.png', 3),
    (4, 0, N'Administration', N'Users, settings, logs and the licence of SharePoint enterprise manager.', N'Images/CategoryAdminBlue.png', 4)
UPDATE c SET ParentCategoryID = s.ParentCategoryID, Title = s.Title, Description = s.Description, ImageUrl = s.ImageUrl,
    DisplayOrder = s.DisplayOrder, DateModified = GETDATE()
FROM dbo.Categories c INNER JOIN @C s ON c.CategoryID = s.CategoryID
INSERT INTO dbo.Categories (CategoryID, ParentCategoryID, Title, Description, ImageUrl, DisplayOrder, DateCreated, DateModified)
SELECT s.CategoryID, s.ParentCategoryID, s.Title, s.Description, s.ImageUrl, s.DisplayOrder, GETDATE(), GETDATE()
FROM @C s WHERE NOT EXISTS (SELECT * FROM dbo.Categories c WHERE c.CategoryID = s.CategoryID)
GO

-- Features: one per page of the application (FeatureKey is the page's key). CategoryID 0 means
-- the feature is in no category (pages every user reaches).
DECLARE @F TABLE (FeatureID INT, FeatureKey NVARCHAR(50), Title NVARCHAR(50), Description NVARCHAR(1000), Url NVARCHAR(250), FeatureType NVARCHAR(50), CategoryID INT, DisplayOrder INT)
INSERT INTO @F VALUES
    (1, N'AccountSecurity', N'Account Security', N'Shows the permissions of an account on every site, list and item.', N'AccountSecurity.aspx', N'Reporting', 2, 1),
    (2, N'AccountAccess', N'Account Access', N'Shows the sites an account can reach.', N'AccountAccess.aspx', N'Reporting', 2, 2),
    (3, N'PermSearch', N'Permission Search', N'Finds the objects that carry a given permission level.', N'PermSearch.aspx', N'Reporting', 2, 3),
    (4, N'UserSearch', N'User Search', N'Finds users across the site collections.', N'UserSearch.aspx', N'Reporting', 2, 4),
    (5, N'SiteSearch', N'Site Search', N'Finds sites by title, address or template.', N'SiteSearch.aspx', N'Reporting', 2, 5),
    (6, N'ListSearch', N'List Search', N'Finds lists and libraries across the farm.', N'ListSearch.aspx', N'Reporting', 2, 6),
    (7, N'DocSearch', N'Document Search', N'Finds documents across the farm.', N'DocSearch.aspx', N'Reporting', 2, 7),
    (8, N'SecurityAudit', N'Security Audit', N'Reports the permissions granted on the selected sites.', N'SecurityAudit.aspx', N'Reporting', 2, 8),
    (9, N'SecurityCompare', N'Security Compare', N'Compares the permissions of two sites.', N'SecurityCompare.aspx', N'Reporting', 2, 9),
    (10, N'FarmReports', N'Farm Reports', N'Reports on the web applications, databases and sites of the farm.', N'FarmReports.aspx', N'Reporting', 2, 10),
    (11, N'SiteReports', N'Site Reports', N'Reports on the selected site collections.', N'SiteReports.aspx', N'Reporting', 2, 11),
    (12, N'StorageReports', N'Storage Reports', N'Reports the storage used by sites, lists and documents.', N'StorageReports.aspx', N'Reporting', 2, 12),
    (13, N'UsageReports', N'Usage Reports', N'Reports the usage of the selected sites.', N'UsageReports.aspx', N'Reporting', 2, 13),
    (14, N'ActivityReports', N'Activity Reports', N'Reports the recent activity on the selected sites.', N'ActivityReports.aspx', N'Reporting', 2, 14),
    (15, N'SiteCollectionAdmins', N'Site Collection Administrators', N'Lists the administrators of every site collection.', N'SiteCollectionAdmins.aspx', N'Reporting', 2, 15),
    (16, N'SecurityInheritance', N'Security Inheritance', N'Shows where permission inheritance is broken.', N'SecurityInheritance.aspx', N'Reporting', 2, 16),
    (17, N'PermLevelAccess', N'Permission Level Access', N'Shows who holds a permission level.', N'PermLevelAccess.aspx', N'Reporting', 2, 17),
    (18, N'ObjectPermissions', N'Object Permissions', N'Shows the permissions on a site, list or item.', N'ObjectPermissions.aspx', N'Reporting', 2, 18),
    (19, N'AddAccount', N'Add Account', N'Adds an account to many sites at once.', N'AddAccount.aspx', N'Management', 3, 1),
    (20, N'RemoveAccount', N'Remove Account', N'Removes an account from many sites at once.', N'RemoveAccount.aspx', N'Management', 3, 2),
    (21, N'CloneAccount', N'Clone Account', N'Gives an account the permissions of another.', N'CloneAccount.aspx', N'Management', 3, 3),
    (22, N'AccountSync', N'Account Sync', N'Brings the permissions of two accounts in line.', N'AccountSync.aspx', N'Management', 3, 4),
    (23, N'AccountCleaner', N'Account Cleaner', N'Removes accounts that no longer exist in the directory.', N'AccountCleaner.aspx', N'Management', 3, 5),
    (24, N'PermReplicator', N'Permission Replicator', N'Copies permissions from one site to others.', N'PermReplicator.aspx', N'Management', 3, 6),
    (25, N'SitePermReplicator', N'Site Permission Replicator', N'Copies the permissions of a site.', N'SitePermReplicator.aspx', N'Management', 3, 7),
    (26, N'ListPermReplicator', N'List Permission Replicator', N'Copies the permissions of a list.', N'ListPermReplicator.aspx', N'Management', 3, 8),
    (27, N'ItemPermReplicator', N'Item Permission Replicator', N'Copies the permissions of an item.', N'ItemPermReplicator.aspx', N'Management', 3, 9),
    (28, N'PermRemover', N'Permission Remover', N'Removes permissions from many objects at once.', N'PermRemover.aspx', N'Management', 3, 10),
    (29, N'SiteSecurityReset', N'Site Security Reset', N'Makes sites inherit their permissions again.', N'SiteSecurityReset.aspx', N'Management', 3, 11),
    (30, N'ListSecurityReset', N'List Security Reset', N'Makes lists inherit their permissions again.', N'ListSecurityReset.aspx', N'Management', 3, 12),
    (31, N'ItemSecurityReset', N'Item Security Reset', N'Makes items inherit their permissions again.', N'ItemSecurityReset.aspx', N'Management', 3, 13),
    (32, N'SiteManager', N'Site Manager', N'Manages the site collections of the farm.', N'SiteManager.aspx', N'Management', 3, 14),
    (33, N'SecuritySnapshot', N'Security Snapshot', N'Takes a snapshot of the permissions of a site, list or item.', N'SecuritySnapshot.aspx', N'Management', 3, 15),
    (34, N'PermissionsSnapshot', N'Snapshot and Revert Permissions', N'Takes snapshots of permissions and puts them back.', N'PermissionsSnapshot.aspx', N'Management', 3, 16),
    (35, N'SPGroupSearch', N'SharePoint Group Search', N'Finds SharePoint groups by name and number of members.', N'SPGroupSearch.aspx', N'Reporting', 2, 19),
    (40, N'UserManager', N'User Manager', N'Manages the users of SharePoint enterprise manager and their features.', N'Admin/UserManager.aspx', N'Admin', 4, 1),
    (41, N'AddUser', N'Add User', N'Adds a user to SharePoint enterprise manager.', N'Admin/AddUser.aspx', N'Admin', 4, 2),
    (42, N'AuditLog', N'Audit Log', N'Shows what the users have changed.', N'Admin/AuditLog.aspx', N'Admin', 4, 3),
    (43, N'ErrorLog', N'Error Log', N'Shows the errors the application has logged.', N'Admin/ErrorLog.aspx', N'Admin', 4, 4),
    (44, N'GeneralConfig', N'General Settings', N'Changes the settings of the application.', N'Admin/GeneralConfig.aspx', N'Admin', 4, 5),
    (45, N'SecurityConfig', N'Security Settings', N'Sets the directory domains the application searches.', N'Admin/SecurityConfig.aspx', N'Admin', 4, 6),
    (46, N'LicenseManager', N'License Manager', N'Shows and changes the licence.', N'Admin/LicenseManager.aspx', N'Admin', 4, 7),
    (47, N'EnvInfo', N'Environment Information', N'Shows the farm and its servers.', N'Admin/EnvInfo.aspx', N'Admin', 4, 8),
    (48, N'DatabaseAnalyzer', N'Database Analyzer', N'Shows the content databases and their sizes.', N'Admin/DatabaseAnalyzer.aspx', N'Admin', 4, 9),
    (49, N'ScheduleManager', N'Schedule Manager', N'Manages the scheduled reports of all users.', N'Admin/ScheduleManager.aspx', N'Admin', 4, 10),
    (50, N'SiteLookup', N'Site Lookup', N'Finds a site by its identifier.', N'Admin/SiteLookup.aspx', N'Admin', 4, 11),
    (51, N'AdminNoAccess', N'No Access', N'Shown when an administration page is refused.', N'Admin/NoAccess.aspx', N'General', 0, 0),
    (60, N'Default', N'Home', N'The home page of SharePoint enterprise manager.', N'Default.aspx', N'General', 0, 0),
    (61, N'Features', N'My Features', N'Lists the features you can use.', N'MyFeatures.aspx', N'General', 0, 0),
    (62, N'FeatureMapping', N'Feature Help', N'Describes every feature.', N'FeatureHelp.aspx', N'General', 0, 0),
    (63, N'MySchedules', N'My Schedules', N'Lists your scheduled reports.', N'MySchedules.aspx', N'General', 0, 0),
    (64, N'Profile', N'My Profile', N'Changes your own settings.', N'Profile.aspx', N'General', 0, 0),
    (65, N'Error', N'Error', N'Shown when a page fails.', N'Error.aspx', N'General', 0, 0),
    (66, N'FeatureError', N'Feature Error', N'Shown when a feature fails.', N'FeatureError.aspx', N'General', 0, 0),
    (67, N'Invalid', N'Invalid License', N'Shown when the licence is not valid.', N'Invalid.aspx', N'General', 0, 0),
    (68, N'Expired', N'License Expired', N'Shown when the licence has expired.', N'Expired.aspx', N'General', 0, 0),
    (69, N'NoAccess', N'No Access', N'Shown when a page is refused.', N'NoAccess.aspx', N'General', 0, 0),
    (70, N'TestSPEMPeoplePicker', N'People Picker Test', N'Tries the people picker.', N'TestSPEMPeoplePicker.aspx', N'General', 0, 0)
UPDATE f SET FeatureKey = s.FeatureKey, Title = s.Title, HoverText = s.Description, Description = s.Description,
    Url = s.Url, FeatureType = s.FeatureType, DateModified = GETDATE()
FROM dbo.Features f INNER JOIN @F s ON f.FeatureID = s.FeatureID
INSERT INTO dbo.Features (FeatureID, FeatureKey, Title, HoverText, Description, Compatibility, Url, FeatureType, DateCreated, DateModified)
SELECT s.FeatureID, s.FeatureKey, s.Title, s.Description, s.Description, N'SharePoint 2010', s.Url, s.FeatureType, GETDATE(), GETDATE()
FROM @F s WHERE NOT EXISTS (SELECT * FROM dbo.Features f WHERE f.FeatureID = s.FeatureID)
DELETE FROM dbo.FeatureCategories WHERE FeatureID IN (SELECT FeatureID FROM @F)
INSERT INTO dbo.FeatureCategories (CategoryID, FeatureID, DisplayOrder)
SELECT s.CategoryID, s.FeatureID, s.DisplayOrder FROM @F s WHERE s.CategoryID > 0
UNION ALL
SELECT 1, s.FeatureID, s.FeatureID FROM @F s WHERE s.CategoryID > 0
GO
