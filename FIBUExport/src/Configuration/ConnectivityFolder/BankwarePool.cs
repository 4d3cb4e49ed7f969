/*
 * List of bankware definitions read from repeated Bankware elements; GetBankware returns the first
 * one with a matching id, or null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using FIBUExport.Configuration.ConnectivityFolder;

namespace FIBUExport.Configuration.ConnectivityFolder
{
    public class BankwarePool
    {
        [XmlElement("Bankware", typeof(Bankware))]
        public List<Bankware> Bankwares { get; set; }

        public Bankware GetBankware(string bankwareId)
        {
            return Bankwares.FirstOrDefault(x => x.Id == bankwareId);
        }
    }
}
