/*
 * Enumerations for the module: audit scopes numbered from 0, daily frequency kinds numbered from
 * 1, and schedule destinations as combinable [Flags] bits.
 */
namespace FENSAREX.SharePoint.Core.SPEM
{
    using System;

    public enum AuditTypes
    {
        Farm,
        WebApplication,
        ManagedPath,
        Site,
        Web,
        List,
        Folder,
        Item,
        WebSite
    }

    public enum DailyFrequencyType
    {
        Once = 1,
        Minutes = 2,
        Hourly = 3,
    }

    [Flags]
    public enum FeatureScheduleDestinationType
    {
        None = 0,
        DocumentLibrary = 1,
        Email = 2,
    }
}
