// Stand-in for the smaller DevExpress namespaces 012 uses: DevExpress.XtraCharts(.Web) (a chart whose series are
// kept in ViewState and rendered as a table of bars), DevExpress.Data (sort order), DevExpress.Data.Filtering.Helpers
// (filter clause types), DevExpress.XtraScheduler (week days) and DevExpress.Web.ASPxScheduler.Controls (the
// recurrence form's week-day check boxes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;
using DevExpress.XtraCharts;
using DevExpress.XtraScheduler;

namespace DevExpress.Data
{
    /// <summary>
    /// Imitates a few small DevExpress enums and two web controls: a chart that keeps its series in
    /// ViewState and draws them as bars, and a recurrence form whose posted week-day check boxes
    /// are OR-ed into one WeekDays mask.
    /// </summary>
    public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.Data.Filtering.Helpers
{
    public enum ClauseType { Equals, DoesNotEqual, Greater, GreaterOrEqual, Less, LessOrEqual, Between, NotBetween, Contains, DoesNotContain, BeginsWith, EndsWith, Like, NotLike, IsNull, IsNotNull, AnyOf, NoneOf }
}

namespace DevExpress.XtraCharts
{
    public enum ViewType { Bar, StackedBar, Line, Pie, Area, Point }

    public class SeriesPoint
    {
        public SeriesPoint(object argument, params double[] values)
        {
            Argument = Convert.ToString(argument, CultureInfo.InvariantCulture);
            Values = values;
        }

        public string Argument { get; private set; }
        public double[] Values { get; private set; }
    }

    public class SeriesPointCollection : List<SeriesPoint>
    {
    }

    public class Series
    {
        public Series() : this("", ViewType.Bar) { }

        public Series(string name, ViewType viewType)
        {
            Name = name;
            ViewType = viewType;
        }

        public string Name { get; set; }
        public ViewType ViewType { get; set; }
        public SeriesPointCollection Points { get; } = new SeriesPointCollection();
    }

    public class SeriesCollection : List<Series>
    {
    }
}

namespace DevExpress.XtraCharts.Web
{
    // A chart whose series survive postbacks in ViewState; rendered as one row of bars per series.
    public class WebChartControl : ASPxWebControl
    {
        public WebChartControl() : base(HtmlTextWriterTag.Div) { }

        public SeriesCollection Series { get; } = new SeriesCollection();

        protected override object SaveViewState()
        {
            ArrayList saved = new ArrayList();
            foreach (Series series in Series)
            {
                ArrayList points = new ArrayList();
                foreach (SeriesPoint point in series.Points) points.Add(new Pair(point.Argument, point.Values));
                saved.Add(new Triplet(series.Name, series.ViewType, points));
            }
            return new Pair(base.SaveViewState(), saved);
        }

        protected override void LoadViewState(object savedState)
        {
            Pair pair = (Pair)savedState;
            base.LoadViewState(pair.First);
            Series.Clear();
            foreach (Triplet item in (ArrayList)pair.Second)
            {
                Series series = new Series((string)item.First, (ViewType)item.Second);
                foreach (Pair point in (ArrayList)item.Third) series.Points.Add(new SeriesPoint(point.First, (double[])point.Second));
                Series.Add(series);
            }
        }

        /// <summary>
        /// Unlike the real chart, which draws each series by its ViewType (lines, pies, areas and
        /// so on), this stub ignores ViewType and every value after the first, drawing one bar per
        /// point scaled so the largest first value is 300px wide; with a maximum of 50, a value of
        /// 25 gives a 150px bar.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            double max = 0;
            foreach (Series series in Series)
                foreach (SeriesPoint point in series.Points)
                    if (point.Values.Length > 0) max = Math.Max(max, point.Values[0]);
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            foreach (Series series in Series)
            {
                foreach (SeriesPoint point in series.Points)
                {
                    double value = point.Values.Length > 0 ? point.Values[0] : 0;
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.WriteEncodedText(series.Name + " - " + point.Argument);
                    writer.RenderEndTag();
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("<div style=\"background:#4f81bd;height:12px;width:{0}px\"></div>", max > 0 ? (int)(300 * value / max) : 0);
                    writer.RenderEndTag();
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.WriteEncodedText(value.ToString(CultureInfo.CurrentCulture));
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                }
            }
            writer.RenderEndTag();
        }
    }
}

namespace DevExpress.XtraScheduler
{
    [Flags]
    public enum WeekDays
    {
        Sunday = 1, Monday = 2, Tuesday = 4, Wednesday = 8, Thursday = 16, Friday = 32, Saturday = 64,
        WeekendDays = Sunday | Saturday,
        WorkDays = Monday | Tuesday | Wednesday | Thursday | Friday,
        EveryDay = WeekendDays | WorkDays
    }
}

namespace DevExpress.Web.ASPxScheduler.Controls
{
    // The week-day part of the scheduler's recurrence form: one check box per day, kept in ViewState.
    public class AppointmentRecurrenceForm : ASPxWebControl, IPostBackDataHandler
    {
        public AppointmentRecurrenceForm() : base(HtmlTextWriterTag.Div) { }

        public WeekDays ClientWeekDays { get { return Get("ClientWeekDays", (WeekDays)0); } set { Set("ClientWeekDays", value); } }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null) Page.RegisterRequiresPostBack(this);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<input type=\"hidden\" name=\"{0}$shown\" value=\"1\"/>", UniqueID);
            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
            {
                WeekDays flag = (WeekDays)(1 << (int)day);
                writer.Write("<label><input type=\"checkbox\" name=\"{0}$day\" value=\"{1}\"{2}/>{3}</label> ", UniqueID, (int)flag,
                    (ClientWeekDays & flag) != 0 ? " checked=\"checked\"" : "", CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(day));
            }
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            if (postCollection[UniqueID + "$shown"] == null) return false;
            WeekDays days = 0;
            foreach (string value in postCollection.GetValues(UniqueID + "$day") ?? new string[0])
                days |= (WeekDays)int.Parse(value, CultureInfo.InvariantCulture);
            ClientWeekDays = days;
            return false;
        }

        public void RaisePostDataChangedEvent() { }
    }
}
