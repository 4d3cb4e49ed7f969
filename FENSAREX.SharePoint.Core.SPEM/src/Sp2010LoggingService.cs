/*
 * Writes module messages to the SharePoint trace log through a diagnostics service created on the
 * local farm. ProvideAreas declares one area holding a single General category, and
 * WriteToTraceLog looks that category up once by the same names, appends any exception text to the
 * message and calls WriteTrace with event id 0.
 */
namespace FENSAREX.SharePoint.Core.SPEM
{
    using Microsoft.SharePoint.Administration;
    using System;
    using System.Collections.Generic;

    internal class Sp2010LoggingService : 
        SPDiagnosticsServiceBase, ILoggingService
    {
        private static readonly object synclock = new object();
        private SPDiagnosticsCategory categoryGeneral;

        public Sp2010LoggingService() : 
            base("SharePoint enterprise manager Logging Service", SPFarm.Local)
        {
        }

        protected override IEnumerable<SPDiagnosticsArea> ProvideAreas()
        {
            List<SPDiagnosticsCategory> categories = new List<SPDiagnosticsCategory>()
            {
                new SPDiagnosticsCategory("General", TraceSeverity.Verbose, EventSeverity.Error)
            };
            SPDiagnosticsArea item = new SPDiagnosticsArea("SharePoint enterprise manager", categories);
            return new List<SPDiagnosticsArea>() { item };
        }

        public void WriteToTraceLog(TraceSeverity severity, string message, Exception ex)
        {
            // Double-checked lookup under the static synclock; the area and category names here
            // have to match the strings given in ProvideAreas.
            if (this.categoryGeneral == null)
            {
                lock (synclock)
                {
                    if (this.categoryGeneral == null)
                    {
                        this.categoryGeneral=base.Areas["SharePoint enterprise manager"].Categories["General"];
                    }
                }
            }
            if (ex != null)
            {
				message = message + Environment.NewLine + "Exception details: " + ex.ToString();
			}
			base.WriteTrace(0U, this.categoryGeneral, severity, message, new object[0]);
        }

        public void Register()
        {
        }
    }
}
