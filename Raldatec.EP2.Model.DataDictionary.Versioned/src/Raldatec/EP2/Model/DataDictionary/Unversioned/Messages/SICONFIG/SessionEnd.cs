/*
 * A session end message for an SCId and terminal. LocalDate and LocalTime are separate: date as
 * DateTime, time of day as TimeSpan.
 */
using System;
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG
{
    public class SessionEnd : Message
    {
        public long SCId { get; set; }
        public string TerminalId { get; set; }
        public DateTime LocalDate { get; set; }
        public TimeSpan LocalTime { get; set; }

        public const string Name = "sessend";
    }
}
