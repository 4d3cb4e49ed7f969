// Example for FENSAREX.SharePoint.Core.SPEM (010) on the SharePoint and directory stand-ins:
//   spem-core hierarchy | compare | snapshot | account [DOMAIN\name] | schedule | reports
using System;
using System.Linq;
using System.Xml;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Data.Schedule;
using FENSAREX.SharePoint.Core.SPEM.Reports;
using FENSAREX.SharePoint.Core.SPEM.Security;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

internal static class Program
{
    private static readonly Guid IntranetApp = new Guid("2c9d8e7f-2222-4b3c-9d4e-5f6071829304");
    private static readonly Guid IntranetSite = new Guid("5a000000-0000-4000-8000-000000000001");
    private static readonly Guid RootWeb = new Guid("5b000000-0000-4000-8000-000000000001");
    private static readonly Guid HrWeb = new Guid("5b000000-0000-4000-8000-000000000002");
    private const string SnapshotLibrary = "http://intranet.contoso.local/Snapshots";

    /// <summary>
    /// Exits with 0 after any known job and with 1 after printing usage. A missing first argument
    /// becomes the empty string, which falls to the usage branch.
    /// </summary>
    private static int Main(string[] args)
    {
        string job = args.Length > 0 ? args[0] : "";
        switch (job)
        {
            case "hierarchy": Hierarchy(); break;
            case "compare": Compare(); break;
            case "snapshot": Snapshot(); break;
            // Without a second argument the account job looks up a fixed default account name.
            case "account": Account(args.Length > 1 ? args[1] : @"CONTOSO\alice"); break;
            case "schedule": Schedules(); break;
            case "reports": Reports(); break;
            default:
                Console.WriteLine("usage: spem-core hierarchy | compare | snapshot | account [DOMAIN\\name] | schedule | reports");
                return 1;
        }
        return 0;
    }

    private static void Hierarchy()
    {
        ApplicationManager manager = new ApplicationManager();
        // The same UserFeature, with FullExecute set, is passed to every manager call in this job.
        UserFeature everything = new UserFeature { FullExecute = true };
        Print(manager.GetFarmHierarchyWebApps(everything), 0);

        // Site collections and webs are read from the content databases; a web application whose
        // databases cannot be verified is left out of the tree.
        manager.InitDatabaseManager(true, everything);
        Console.WriteLine("Web applications with unverified content databases: {0}", manager.NonVerifiedWebApps.Count);
        // A failure while reading site collections is printed rather than thrown, so the job still
        // exits with 0.
        try
        {
            Print(manager.GetFarmHierarchySites(everything), 0);
        }
        catch (Exception ex)
        {
            Console.WriteLine("Site collections need SQL Server: {0}", ex.Message);
        }
    }

    /// <summary>
    /// Prints the tree depth-first with two spaces of indent per level. For example, a node at
    /// depth 2 is indented four spaces, and its children are printed at depth 3 before the next
    /// sibling.
    /// </summary>
    private static void Print(NodeDataCollection nodes, int depth)
    {
        foreach (NodeData node in nodes)
        {
            Console.WriteLine("{0}{1} [{2}]", new string(' ', depth * 2), node.Title, node.Type);
            Print(node.Children, depth + 1);
        }
    }

    /// <summary>
    /// Builds the permission data for one web of the intranet site collection with every Include
    /// flag turned on. It calls Process before returning, so callers get an already processed set.
    /// </summary>
    private static PermissionSet WebPermissions(Guid webGuid)
    {
        PermissionSet set = new PermissionSet
        {
            ObjectType = ObjectType.Web, SiteGuid = IntranetSite, WebGuid = webGuid,
            IncludeWebAppPolicyRoles = true, IncludeWebAppPolicies = true, IncludeSiteAdministrators = true,
            IncludeRoleDefinitions = true, IncludeUsers = true, IncludeGroups = true, IncludeRoleAssignments = true
        };
        set.Process();
        return set;
    }

    private static void Compare()
    {
        // The root web is the first argument and the HR web the second, which is why the printed
        // rows show the root side on the left and the HR side on the right.
        PermissionCompare compare = new PermissionCompare(WebPermissions(RootWeb), WebPermissions(HrWeb));
        compare.Process();
        Console.WriteLine("Role assignment differences: {0}", compare.RoleAssignmentDifferenceCount);
        // Only rows flagged IsDifferent are listed; the counts printed afterwards come from the
        // compare object itself.
        foreach (RoleAssignmentCompareData row in compare.RoleAssignments.Where(r => r.IsDifferent))
        {
            // A row missing one side prints "-" in that side's column, and an empty permission
            // text when the source side is absent.
            Console.WriteLine("  {0,-18} {1,-22} | {2}", row.HasSource ? row.SourceRoleAssignment.MemberName : "-",
                row.HasSource ? row.SourceRoleAssignment.Permissions : "", row.HasTarget ? row.TargetRoleAssignment.MemberName + " " + row.TargetRoleAssignment.Permissions : "-");
        }
        Console.WriteLine("Role definition differences: {0}, user differences: {1}, group differences: {2}",
            compare.RoleDefinitionDifferenceCount, compare.UserDifferenceCount, compare.GroupDifferenceCount);
    }

    /// <summary>
    /// Formats every role assignment of the HR web as member=role, with several roles joined by "+"
    /// and assignments joined by ", ". For example, one member bound to Read and Contribute gives
    /// "member=Read+Contribute".
    /// </summary>
    private static string HrAssignments()
    {
        using (SPSite site = new SPSite(IntranetSite))
        {
            SPWeb web = site.OpenWeb(HrWeb);
            return string.Join(", ", web.RoleAssignments.Select(a => a.Member.Name + "=" + string.Join("+", a.RoleDefinitionBindings.Select(d => d.Name))));
        }
    }

    /// <summary>
    /// Takes a snapshot of the HR web, changes two of its role assignments, then reverts from the
    /// snapshot. It prints the assignments after each step so the three states can be compared.
    /// </summary>
    private static void Snapshot()
    {
        NodeData source = new NodeData(Guid.Empty, IntranetApp, IntranetSite, HrWeb, "Human Resources", "/hr", NodeDataType.Web);
        PermissionsSnapshotData.CreateSnapshot(SnapshotLibrary, "hr.xml", source, "Intranet > Human Resources", true, true);
        Console.WriteLine("Snapshot taken:  {0}", HrAssignments());

        using (SPSite site = new SPSite(IntranetSite))
        {
            SPWeb web = site.OpenWeb(HrWeb);
            SPUser bob = web.SiteUsers[@"CONTOSO\bob"];
            // Two changes are made: one user's assignment is removed, and another's bindings are
            // replaced by Full Control. This gives the revert both a missing assignment and a
            // changed one to restore.
            web.RoleAssignments.Remove(bob);
            SPRoleAssignment carol = web.RoleAssignments.GetAssignmentByPrincipal(web.SiteUsers[@"CONTOSO\carol"]);
            carol.RoleDefinitionBindings.RemoveAll();
            carol.RoleDefinitionBindings.Add(web.RoleDefinitions["Full Control"]);
            // The binding changes on the role assignment are only applied when Update is called.
            carol.Update();
        }
        Console.WriteLine("Changed:         {0}", HrAssignments());

        int reverted, failed;
        // The snapshot is read back from the library URL plus "/hr.xml", the same file name given
        // to CreateSnapshot. The counts of reverted and failed objects come back through the out
        // parameters.
        string report = PermissionsSnapshotData.RevertCompareSnapshot(SnapshotLibrary + "/hr.xml", SnapshotLibrary, source, false, true, false, true, out reverted, out failed);
        Console.WriteLine("Reverted:        {0}", HrAssignments());
        Console.WriteLine("Objects reverted: {0}, failed: {1}, report: {2}", reverted, failed, report);
    }

    private static void Account(string name)
    {
        SecurityMember member = new SecurityManager((XmlDocument)null).GetMember(name, true);
        // GetType().Name shows which concrete SecurityMember type the lookup returned.
        Console.WriteLine("{0}: found={1} type={2} name={3} display={4}", name, member.IsFound, member.GetType().Name, member.Name, member.DisplayName);
        if (member.HasError) Console.WriteLine("  error: {0}", member.ErrorMessage);
        foreach (SecurityGroup group in member.Groups) Console.WriteLine("  member of {0}", group.Login);
        foreach (SecurityUser user in member.Users) Console.WriteLine("  has member {0}", user.Login);
    }

    /// <summary>
    /// Every schedule is asked for its next run from the same fixed moment, so the printed results
    /// can be compared against each other.
    /// </summary>
    private static void Schedules()
    {
        DateTime from = new DateTime(2024, 1, 31, 10, 20, 0);
        DailyFrequency once = DailyFrequency.BuildDailyFrequency(DailyFrequencyType.Once, 0, new TimeSpan(8, 30, 0), TimeSpan.Zero);
        // Built with type Minutes, interval 15, and the two times 10:00 and 18:00.
        DailyFrequency every15 = DailyFrequency.BuildDailyFrequency(DailyFrequencyType.Minutes, 15, new TimeSpan(10, 0, 0), new TimeSpan(18, 0, 0));
        DateTime start = new DateTime(2024, 1, 1);
        ScheduleBase[] schedules =
        {
            new OneTimeSchedule(new DateTime(2024, 2, 14, 9, 0, 0)),
            new DailySchedule(2, every15, start, null),
            new WeeklySchedule(1, once, start, null, new[] { DayOfWeek.Monday, DayOfWeek.Friday }),
            new MonthlySchedule(1, 15, once, start, null),
            new MonthlySchedule(1, MonthlyFrequencyEnum.Last, MonthlyFrequencyDayOfWeek.WeekDay, once, start, null)
        };
        Console.WriteLine("From {0:yyyy-MM-dd HH:mm} ({0:dddd})", from);
        foreach (ScheduleBase schedule in schedules)
        {
            // The long description is left-aligned in 70 characters so the next-run column lines
            // up.
            Console.WriteLine("  {0,-70} next {1:yyyy-MM-dd HH:mm}", schedule.ScheduleTypeDescriptionLong, schedule.NextRunDate(from));
        }
    }

    /// <summary>
    /// The overview uses only values read by DatabaseManager. Each of the other three reports is
    /// wrapped in a lambda so it runs inside its own try, and one failing report does not stop the
    /// rest.
    /// </summary>
    private static void Reports()
    {
        DatabaseManager databases = new DatabaseManager(true, 5, SPFarm.Local, null);
        FarmEnvOverview overview = new FarmEnvOverview
        {
            DatabaseCount = databases.ContentDatabasesCount,
            FarmAge = databases.FarmAge,
            FarmBirth = databases.FarmBirth,
            ManagedPathCount = databases.ManagedPathCount,
            WebApplicationCount = databases.WebApplicationsCount
        };
        Console.WriteLine(overview.GetXmlDocument().OuterXml);
        Func<XmlDocument>[] sqlReports =
        {
            () => new FarmDocSizes(databases).GetXmlDocument(),
            () => new FarmDatabaseSizes(5).GetXmlDocument(),
            () => new FarmWebAppsOverview(5).GetXmlDocument()
        };
        foreach (Func<XmlDocument> report in sqlReports)
        {
            try
            {
                Console.WriteLine(report().OuterXml);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Report needs SQL Server: {0}", ex.Message);
            }
        }
    }
}
