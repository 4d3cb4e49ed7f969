/*
 * Shows the timing of processing stages. A caller passes each stage's clock time and, except for
 * the start, its duration. Each setter writes the time with ToLongTimeString in the current
 * culture and the duration as minutes:seconds:milliseconds.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using Microsoft.SharePoint;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxMenu;
using DevExpress.Web.ASPxRoundPanel;


using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

using FENSAREX.SharePoint.WebApp.SPEM.Assets;
using FENSAREX.SharePoint.Core.SPEM.Security;

namespace FENSAREX.SharePoint.WebApp.SPEM.Controls
{
    public class CtrlProcessTimeTable : BaseControl
    {
        // Controls
        protected ASPxLabel DxLabelStartTime;
        protected ASPxLabel DxLabelSessionTime;
        protected ASPxLabel DxLabelRibbonTime;
        protected ASPxLabel DxLabelSetupTime;
        protected ASPxLabel DxLabelTotalTime;
        protected ASPxLabel DxTextStartTime;
        protected ASPxLabel DxTextSessionTime;
        protected ASPxLabel DxTextRibbonTime;
        protected ASPxLabel DxTextSetupTime;
        protected ASPxLabel DxTextEndTime;
        protected ASPxLabel DxTextStartTimeSpan;
        protected ASPxLabel DxTextSessionTimeSpan;
        protected ASPxLabel DxTextRibbonTimeSpan;
        protected ASPxLabel DxTextSetupTimeSpan;
        protected ASPxLabel DxTextEndTimeSpan;

        /// <summary>
        /// Empty, so the labels are filled only by the SetTime methods.
        /// </summary>
        public override void BaseControlLoad()
        {
        }

        /// <summary>
        /// The start records only a clock time; no duration is written for it.
        /// </summary>
        protected internal void SetTimeStart(DateTime dateTime)
        {
            DxTextStartTime.Text = dateTime.ToLongTimeString();
        }

        protected internal void SetTimeSession(DateTime dateTime, TimeSpan timeSpan)
        {
            DxTextSessionTime.Text = dateTime.ToLongTimeString();
            // Only the minute, second and millisecond components are printed, so hours are
            // dropped: 1 h 2 min 3.045 s shows as 02:03:045.
            DxTextSessionTimeSpan.Text = String.Format("{0}:{1}:{2}", timeSpan.Minutes.ToString("00"), timeSpan.Seconds.ToString("00"), timeSpan.Milliseconds.ToString("000"));
        }

        protected internal void SetTimeRibbon(DateTime dateTime, TimeSpan timeSpan)
        {
            DxTextRibbonTime.Text = dateTime.ToLongTimeString();
            DxTextRibbonTimeSpan.Text = String.Format("{0}:{1}:{2}", timeSpan.Minutes.ToString("00"), timeSpan.Seconds.ToString("00"), timeSpan.Milliseconds.ToString("000"));
        }

        protected internal void SetTimeSetup(DateTime dateTime, TimeSpan timeSpan)
        {
            DxTextSetupTime.Text = dateTime.ToLongTimeString();
            DxTextSetupTimeSpan.Text = String.Format("{0}:{1}:{2}", timeSpan.Minutes.ToString("00"), timeSpan.Seconds.ToString("00"), timeSpan.Milliseconds.ToString("000"));
        }

        /// <summary>
        /// The end uses the same format; for example, a span of 45.5 s shows as 00:45:500.
        /// </summary>
        protected internal void SetTimeEnd(DateTime dateTime, TimeSpan timeSpan)
        {
            DxTextEndTime.Text = dateTime.ToLongTimeString();
            DxTextEndTimeSpan.Text = String.Format("{0}:{1}:{2}", timeSpan.Minutes.ToString("00"), timeSpan.Seconds.ToString("00"), timeSpan.Milliseconds.ToString("000"));
        }
    }
}
