namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    #region ObjectType - This is used throughout the application
    /// <summary>
    /// These are the object types used for permissions and for any
    /// object that can be reported upon.
    /// </summary>
    public enum ObjectType
    {
        /// <summary>
        /// No object type has been assigned.
        /// </summary>
        Unknown,

        /// <summary>
        /// A site.  This can be either a top level site or
        /// a site collection.
        /// </summary>
        Site,

        /// <summary>
        /// A SharePoint web or subweb.  This includes both collaboration
        /// sites and library sites.
        /// </summary>
        Web,

        /// <summary>
        /// A custom or library list.  System lists are not included.
        /// </summary>
        List,

        /// <summary>
        /// Any list item or file.
        /// </summary>
        Item,

        /// <summary>
        /// A SharePoint group that has been granted or has inherited
        /// permissions on another object.
        /// </summary>
        AssociatedGroup,

        /// <summary>
        /// A SharePoint group that has been granted visitor permissions
        /// on another SharePoint object.
        /// </summary>
        AssociatedVisitorGroup,

        /// <summary>
        /// A SharePoint group that has been granted member permissions
        /// on another SharePoint object.
        /// </summary>
        AssociatedMemberGroup,

        /// <summary>
        /// A SharePoint group that has been granted owner permissions
        /// on another SharePoint object.
        /// </summary>
        AssociatedOwnerGroup,

        /// <summary>
        /// An Active Directory group.
        /// </summary>
        Group,


        /// <summary>
        /// An Active Directory user.
        /// </summary>
        User,

        /// <summary>
        /// A generated snapshot used for security and permissions
        /// time variance and comparison reporting.
        /// </summary>
        Snapshot
    }
    #endregion

    #region SnapshotActionType - This is used throughout the application
    /// <summary>
    /// These are the snapshot action types.
    /// </summary>
    public enum SnapshotActionType
    {
        /// <summary>
        /// Unknown is last here, unlike ObjectType where it is first, so a default
        /// SnapshotActionType is CreateSnapshot.
        /// </summary>
        CreateSnapshot, 
        LoadSnapshot, 
        CompareSnapshot, 
        RevertSnapshot, 
        Unknown,
        Create,
        Compare,
        Revert,
        RevertAll,
        None
    }
    #endregion

    #region SourceType - This is used throughout the application
    /// <summary>
    /// These are the source types used to determine from
    /// where the list items should be retrieved.
    /// </summary>
    public enum SourceType
    {
        /// <summary>
        /// The default value is File, not Unknown.
        /// </summary>
        File,
        Selection,
        Unknown,
        ViewFile,
        Tree,
        Sites,
        CurrentEnvironment,
        AuditFile
    }
    #endregion

    #region ActionType - This is used throughout the application
    public enum ActionType
    {
        /// <summary>
        /// The default value is Activate, so an unset action is not None.
        /// </summary>
        Activate,
        Deactivate,
        None
    }
    #endregion

    #region EventReceiverType - This is used throughout the application
    public enum EventReceiverType
    {
        /// <summary>
        /// These values mirror the SharePoint event receiver numbering. Synchronous "-ing" events
        /// sit below 10000 and the matching asynchronous "-ed" event adds 10000, so ItemAdding 1
        /// pairs with ItemAdded 10001.
        /// </summary>
        ItemAdding = 1,
        ItemUpdating = 2,
        ItemDeleting = 3,
        ItemCheckingIn = 4,
        ItemCheckingOut = 5,
        ItemUncheckingOut = 6,
        ItemAttachmentAdding = 7,
        ItemAttachmentDeleting = 8,
        ItemFileMoving = 9,
        ItemAdded = 10001,
        ItemUpdated = 10002,
        ItemDeleted = 10003,
        ItemCheckedIn = 10004,
        ItemCheckedOut = 10005,
        ItemUncheckedOut = 10006,
        ItemAttachmentAdded = 10007,
        ItemAttachmentDeleted = 10008,
        ItemFileMoved = 10009,
        ItemFileConverted = 10010,
        /// <summary>
        /// Field events use the 100 range and the 10100 range for the after event, so FieldAdding
        /// 101 pairs with FieldAdded 10101.
        /// </summary>
        FieldAdding = 101,
        FieldUpdating = 102,
        FieldDeleting = 103,
        FieldAdded = 10101,
        FieldUpdated = 10102,
        FieldDeleted = 10103,
        /// <summary>
        /// Web events use the 200 range. Unlike the order of the lines, SiteDeleting takes 201 and
        /// WebDeleting takes 202.
        /// </summary>
        WebDeleting = 202,
        WebMoving = 203,
        WebDeleted = 10202,
        WebMoved = 10203,
        SiteDeleting = 201,
        SiteDeleted = 10201,
        /// <summary>
        /// EmailReceived and ContextEvent have no before and after pair.
        /// </summary>
        EmailReceived = 20000,
        ContextEvent = 32766,
        /// <summary>
        /// -1 marks a receiver that matches no known event, and it does not clash with any positive
        /// code.
        /// </summary>
        InvalidReceiver = -1
    }
    #endregion

    #region EventHostType    - This is used throughout the application
    public enum EventHostType
    {
        Site,
        Web,
        List,
        ListItem,
        ContentType,
        Workflow,
        Feature,
        /// <summary>
        /// Invalid is pinned to -1 so that adding new hosts never shifts its value; the other
        /// members count up from 0.
        /// </summary>
        Invalid = -1
    }
    #endregion

    #region NodeDataType - This is used throughout the application
    public enum NodeDataType
    {
        /// <summary>
        /// Farm is the first member and so the default value, not None.
        /// </summary>
        Farm,
        None,
        Prefix,
        Site,
        Web,
        WebApplication,
        List,
        DocLib,
        Folder,
        Item,
        Unknown,
        SiteCollection,
        SubSite,
        WebApp,
        ManagedPath,
        RootFarm,
        LibraryFolder,
        WebClassic,
        LibraryRootFolder,
        LibraryItem,
        Root,
        Library,
        SubWeb,
        ListDocumentLibrary,
        ListItem,
        Sites,
        Permissions
    }
    #endregion

    #region MemberType - This is used throughout the application
    public enum MemberType
    {
        SharePointGroup,
        SecurityGroup,
        SecurityUser,
        Unknown
    }
    #endregion

    #region PermissionsType - This is used throughout the application
    public enum PermissionsType
    {
        /// <summary>
        /// The default value is Inherit.
        /// </summary>
        Inherit,
        Unique,
        Unknown,
        Reset
    }
    #endregion

    #region SnapshotObjectAction - This is used throughout the application
    public enum SnapshotObjectAction
    {
        /// <summary>
        /// Nothing is first, so an unset object action does nothing.
        /// </summary>
        Nothing,
        Revert,
        Compare
    }
    #endregion
}
