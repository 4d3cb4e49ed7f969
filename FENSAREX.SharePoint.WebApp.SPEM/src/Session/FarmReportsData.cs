/*
 * Session state for farm reports: the chosen report's name, title and control, plus one untyped
 * object holding its current data.
 */
using System;
using System.Web;
using FENSAREX.SharePoint.Core.SPEM;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session {
    [Serializable()]
    public class FarmReportsData : BaseSessionData {
        protected internal string ReportName { get; set; }
        protected internal string ReportTitle { get; set; }
        protected internal string ControlName { get; set; }
        protected internal object CurrentDataObject { get; set; }
    }
}
