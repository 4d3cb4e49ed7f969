// Stand-in for the SharePoint server object model (Microsoft.SharePoint.dll): the enumerations the SPEM parts use.
using System;

namespace Microsoft.SharePoint
{
    [Flags]
    public enum SPBasePermissions : ulong
    {
        EmptyMask = 0x0,
        ViewListItems = 0x1,
        AddListItems = 0x2,
        EditListItems = 0x4,
        DeleteListItems = 0x8,
        ApproveItems = 0x10,
        OpenItems = 0x20,
        ViewVersions = 0x40,
        DeleteVersions = 0x80,
        CancelCheckout = 0x100,
        ManagePersonalViews = 0x200,
        ManageLists = 0x800,
        ViewFormPages = 0x1000,
        AnonymousSearchAccessList = 0x2000,
        Open = 0x10000,
        ViewPages = 0x20000,
        AddAndCustomizePages = 0x40000,
        ApplyThemeAndBorder = 0x80000,
        ApplyStyleSheets = 0x100000,
        ViewUsageData = 0x200000,
        CreateSSCSite = 0x400000,
        ManageSubwebs = 0x800000,
        CreateGroups = 0x1000000,
        ManagePermissions = 0x2000000,
        BrowseDirectories = 0x4000000,
        BrowseUserInfo = 0x8000000,
        AddDelPrivateWebParts = 0x10000000,
        UpdatePersonalWebParts = 0x20000000,
        ManageWeb = 0x40000000,
        AnonymousSearchAccessWebLists = 0x80000000,
        UseClientIntegration = 0x1000000000,
        UseRemoteAPIs = 0x2000000000,
        ManageAlerts = 0x4000000000,
        CreateAlerts = 0x8000000000,
        EditMyUserInfo = 0x10000000000,
        EnumeratePermissions = 0x4000000000000000,
        FullMask = 0x7FFFFFFFFFFFFFFF
    }

    public enum SPRoleType
    {
        None = 0,
        Guest = 1,
        Reader = 2,
        Contributor = 3,
        WebDesigner = 4,
        Administrator = 5,
        Editor = 6
    }

    public enum SPFeatureScope
    {
        ScopeInvalid = 0,
        Farm = 1,
        WebApplication = 2,
        Site = 3,
        Web = 4
    }

    public enum SPBaseType
    {
        UnspecifiedBaseType = -1,
        GenericList = 0,
        DocumentLibrary = 1,
        Unused = 2,
        DiscussionBoard = 3,
        Survey = 4,
        Issue = 5
    }

    /// <summary>
    /// Declares only some of the library's list template types, with the library's numbers. The
    /// farm loader parses template names with Enum.Parse, so any other template name throws here.
    /// </summary>
    public enum SPListTemplateType
    {
        InvalidType = -1,
        NoListTemplate = 0,
        GenericList = 100,
        DocumentLibrary = 101,
        Survey = 102,
        Links = 103,
        Announcements = 104,
        Contacts = 105,
        Events = 106,
        Tasks = 107,
        DiscussionBoard = 108,
        PictureLibrary = 109,
        XMLForm = 115,
        WebPageLibrary = 119,
        IssueTracking = 1100
    }

    public enum SPFileSystemObjectType
    {
        Invalid = -1,
        File = 0,
        Folder = 1,
        Web = 2
    }

    /// <summary>
    /// Declares fewer members than the library's PAGETYPE.
    /// </summary>
    public enum PAGETYPE
    {
        PAGE_INVALID = -1,
        PAGE_DEFAULTVIEW = 0,
        PAGE_NORMALVIEW = 1,
        PAGE_DIALOGVIEW = 2,
        PAGE_VIEW = 3,
        PAGE_DISPLAYFORM = 4,
        PAGE_EDITFORM = 6,
        PAGE_NEWFORM = 8
    }
}

namespace Microsoft.SharePoint.Administration
{
    public enum SPUrlZone
    {
        Default = 0,
        Intranet = 1,
        Internet = 2,
        Custom = 3,
        Extranet = 4
    }

    public enum SPObjectStatus
    {
        Online = 0,
        Disabled = 1,
        Offline = 2,
        Unprovisioning = 3,
        Provisioning = 4,
        Upgrading = 5
    }

    public enum SPPrefixType
    {
        WildcardInclusion = 0,
        ExplicitInclusion = 1
    }

    public enum SPPolicyRoleType
    {
        None = 0,
        FullRead = 1,
        FullControl = 2,
        DenyWrite = 3,
        DenyAll = 4
    }

    public enum SPJobLockType
    {
        None = 0,
        ContentDatabase = 1,
        Job = 2
    }

    public enum TraceSeverity
    {
        None = 0,
        Unexpected = 10,
        Monitorable = 15,
        High = 20,
        Medium = 50,
        Verbose = 100,
        VerboseEx = 200
    }

    public enum EventSeverity
    {
        None = 0,
        ErrorCritical = 1,
        Error = 10,
        Warning = 50,
        Information = 80,
        Verbose = 100
    }
}
