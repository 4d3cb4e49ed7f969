/*
 * Shared helpers for the SPEM tests. Reset reloads the sample farm from farm.xml and the sample
 * directory from directory.xml in the test output folder, and the Guid fields name the web
 * application, site collection and webs of that farm. Web and Assignments open a web of the
 * intranet site and render its role assignments as sorted text.
 */
using System;
using System.IO;
using System.Linq;
using System.DirectoryServices.AccountManagement;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Xunit;

// The stand-in farm is process-wide, so the tests run one after another, each on a fresh copy.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FENSAREX.SharePoint.Core.SPEM.Tests
{
    internal static class Farm
    {
        /// <summary>
        /// These ids must match those in farm.xml, because the tests look objects up by them.
        /// </summary>
        public static readonly Guid IntranetApp = new Guid("2c9d8e7f-2222-4b3c-9d4e-5f6071829304");
        public static readonly Guid IntranetSite = new Guid("5a000000-0000-4000-8000-000000000001");
        public static readonly Guid RootWeb = new Guid("5b000000-0000-4000-8000-000000000001");
        public static readonly Guid HrWeb = new Guid("5b000000-0000-4000-8000-000000000002");
        public static readonly Guid FinanceWeb = new Guid("5b000000-0000-4000-8000-000000000003");

        /// <summary>Reloads the sample farm and directory, dropping changes earlier tests made.</summary>
        public static void Reset()
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            SPFarm.Reload(Path.Combine(baseDir, "farm.xml"));
            PrincipalContext.ReloadDirectory(Path.Combine(baseDir, "directory.xml"));
        }

        public static SPWeb Web(Guid webGuid)
        {
            return new SPSite(IntranetSite).OpenWeb(webGuid);
        }

        public static string Assignments(Guid webGuid)
        {
            // For example, "Bob Brown" bound to Contribute and Read gives "Bob
            // Brown=Contribute+Read". Entries are sorted, but bindings keep their stored order.
            return string.Join(", ", Web(webGuid).RoleAssignments
                .Select(a => a.Member.Name + "=" + string.Join("+", a.RoleDefinitionBindings.Select(d => d.Name)))
                .OrderBy(s => s));
        }
    }
}
