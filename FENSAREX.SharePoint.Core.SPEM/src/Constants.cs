/*
 * Declares the shared enumerations for feature schedule state, audit report item filtering, report
 * export formats, schedule kinds, scheduled report outcomes and SharePoint object kinds.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FENSAREX.SharePoint.Core.SPEM
{
    #region FeatureScheduleStatus - This is used throughout the application
    public enum FeatureScheduleStatus
    {
        Idle,
        Running
    }
    #endregion

    #region AuditFilterType - This is used throughout the application
    public enum SecurityAuditReportListItemFilterType
    {
        None = 0,
        Unique,
        Inherited
    }
    #endregion

    #region ReportExportFormat - This is used throughout the application
    /// <summary>
    /// The values are distinct bits, so several formats can be combined with bitwise OR (CSV | PDF
    /// = 3). ExportAll is a separate bit, 16, not the union of the other four, which is 15.
    /// </summary>
    [Flags]
    public enum ReportExportFormat
    {
        None = 0,
        CSV = 1,
        PDF = 2,
        RTF = 4,
        XLS = 8,
        ExportAll = 16
    } 
    #endregion

    #region ScheduleType - This is used throughout the application
    public enum ScheduleType
    {
        /// <summary>
        /// Numbering starts at 1, so an unset ScheduleType value, 0, matches no named member.
        /// </summary>
        OneTime = 1,
        Daily = 2,
        Weekly = 3,
        Monthly = 4,
        Adhoc = 5
    } 
    #endregion

    #region ScheduledReportOutcome - This is used throughout the application
    public enum ScheduledReportOutcome
    {
        Success = 0,
        Failed = 1
    }
    #endregion

    #region Permission Type - This is used throughout the application
    public enum SharePointObjectType
    {
        List,
        Item,
        SPWeb
    }
    #endregion
}
