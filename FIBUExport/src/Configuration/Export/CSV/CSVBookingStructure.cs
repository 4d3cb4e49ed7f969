using System.Collections.Generic;
using System.Xml.Serialization;
using FIBUExport.Common;

namespace FIBUExport.Configuration.Export.CSV
{
    /// <summary>
    /// The CSV booking rules of csvstructure.xml; each rule names the CSV configuration it
    /// applies to.
    /// </summary>
    [XmlRoot("CSVBookingStructure")]
    public class CSVBookingStructure
    {
        private List<CSVBookingRule> bookingRules;

        public CSVBookingStructure()
        {
            this.bookingRules = new List<CSVBookingRule>();
        }

        [XmlElement("CSVBookingRule", Type = typeof(CSVBookingRule))]
        public List<CSVBookingRule> BookingRules
        {
            get { return this.bookingRules; }
            set { this.bookingRules = value; }
        }

        public void CheckIntegrity(ref List<MessageObject> messages)
        {
            foreach (CSVBookingRule bookingRule in bookingRules)
            {
                bookingRule.checkIntegrity(ref messages);
            }
        }
    }
}
