using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace FIBUExport.Configuration.ProductFolder
{
    /// <summary>
    /// Parameterless constructor is needed for XML deserialization.
    /// </summary>
    public class Acquirer
    {
        public Acquirer() { }

        /// <summary>
        /// The Acquirer Id used in Ep2 files
        /// </summary>
        [XmlAttribute("Ep2AcqID")]
        public string Ep2AcqID { get; set; }

        /// <summary>
        /// The Acquirer name
        /// </summary>
        [XmlAttribute("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Additional aquirerId
        /// </summary>
        [XmlAttribute("AcquirerId")]
        public string AcquirerId { get; set; }
    }

    public class AcquirerPool
    {
        //Get by Ep2AcqID
        public Acquirer getAcquirerByEp2AcqID(string ep2AcqID)
            => Acquirers.FirstOrDefault(x => x.Ep2AcqID == ep2AcqID);

        /// <summary>
        /// The Acquierer List
        /// </summary>
        [XmlElement("Acquirer", Type = typeof(Acquirer))]
        public List<Acquirer> Acquirers { get; set; }
    }
}
