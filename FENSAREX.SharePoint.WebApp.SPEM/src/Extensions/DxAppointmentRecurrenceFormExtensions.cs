/*
 * Turns the recurrence form's client week-day selection into an array of DayOfWeek values. It
 * works from the text form of the WeekDays value rather than its bits, matching each
 * comma-separated name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Web.ASPxScheduler.Controls;
using DevExpress.XtraScheduler;

namespace FENSAREX.SharePoint.WebApp.SPEM.Extensions
{
    public static class DxAppointmentRecurrenceFormExtensions
    {
        public static DayOfWeek[] GetDaysOfWeek(this AppointmentRecurrenceForm control)
        {
            WeekDays weekDays = control.ClientWeekDays;

            List<DayOfWeek> daysOfWeek = new List<DayOfWeek>(0);

            // The enum text is split on commas and each token trimmed, so "Monday, Friday" becomes
            // "Monday" and "Friday" before matching.
            string weekDaysString = weekDays.ToString();
            String[] parsedWeekDaysString = weekDaysString.Split(new Char[] { ',' });

            List<string> weekDaysList = new List<string>(0);

            foreach (var token in parsedWeekDaysString)
            {
                weekDaysList.Add(token.Trim());
            }

            // Matching is exact and case-sensitive. Group names add all their days, and no day is
            // removed when it is added twice, so tokens "WeekendDays" and "Sunday" together give
            // Sunday, Saturday, Sunday.
            if (weekDaysList.Contains("EveryDay"))
            {
                daysOfWeek.Add(DayOfWeek.Sunday);
                daysOfWeek.Add(DayOfWeek.Monday);
                daysOfWeek.Add(DayOfWeek.Tuesday);
                daysOfWeek.Add(DayOfWeek.Wednesday);
                daysOfWeek.Add(DayOfWeek.Thursday);
                daysOfWeek.Add(DayOfWeek.Friday);
                daysOfWeek.Add(DayOfWeek.Saturday);
            }
            if (weekDaysList.Contains("WeekendDays"))
            {
                daysOfWeek.Add(DayOfWeek.Sunday);
                daysOfWeek.Add(DayOfWeek.Saturday);
            }
            if (weekDaysList.Contains("WorkDays"))
            {
                daysOfWeek.Add(DayOfWeek.Monday);
                daysOfWeek.Add(DayOfWeek.Tuesday);
                daysOfWeek.Add(DayOfWeek.Wednesday);
                daysOfWeek.Add(DayOfWeek.Thursday);
                daysOfWeek.Add(DayOfWeek.Friday);
            }
            if (weekDaysList.Contains("Sunday"))
            {
                daysOfWeek.Add(DayOfWeek.Sunday);
            }
            if (weekDaysList.Contains("Monday"))
            {
                daysOfWeek.Add(DayOfWeek.Monday);
            }
            if (weekDaysList.Contains("Tuesday"))
            {
                daysOfWeek.Add(DayOfWeek.Tuesday);
            }
            if (weekDaysList.Contains("Wednesday"))
            {
                daysOfWeek.Add(DayOfWeek.Wednesday);
            }
            if (weekDaysList.Contains("Thursday"))
            {
                daysOfWeek.Add(DayOfWeek.Thursday);
            }
            if (weekDaysList.Contains("Friday"))
            {
                daysOfWeek.Add(DayOfWeek.Friday);
            }
            if (weekDaysList.Contains("Saturday"))
            {
                daysOfWeek.Add(DayOfWeek.Saturday);
            }

            // The order follows these checks rather than calendar order. For example,
            // "WeekendDays, Monday" gives Sunday, Saturday, Monday. A text with no recognised name
            // gives an empty array.
            return daysOfWeek.ToArray();
        }
    }
}
