/*
 * Plain options passed to the connector's MT940 download: account, delta flag, date range and
 * connector Guid.
 */
using System;

namespace FIBUExport.Configuration.ConnectivityFolder
{
    public class ReceivingOptions
    {
        public string AccountNo { get; set; }

        public bool ReceiveDelta { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }
        
        public Guid ConnectorId { get; set; }
    }
}
