/*
 * XML-mapped definitions of banks and the bankware products they use, with BankPool finding a bank
 * by id. A Bank looks up its Bankware lazily in the global configuration and builds a connector
 * object from the class name that the bankware gives.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using FIBUExport.Configuration.ConnectivityFolder;
using FIBUExport.Connectivity;
using FIBUExport.Transformation.Import;

namespace FIBUExport.Configuration.ConnectivityFolder
{
    public class Bank
    {
        private Bankware bankware;

        [XmlAttribute("Id")]
        public string Id { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("BankwareId")]
        public string BankwareId { get; set; }

        public Bankware Bankware
        {
            get
            {
                // A failed lookup stays null and is tried again on the next read; a Bankware that
                // is found is cached for the life of the bank.
                if (bankware == null)
                {
                    bankware = FibuSyncConfiguration.Instance.BankwarePool.GetBankware(BankwareId);
                }
                return bankware;
            }
        }

        public IConnector Connector
        {
            get
            {
                // Builds a new instance on every read from a type in FIBUExport.Connectivity. An
                // unknown name makes Type.GetType return null and Activator throw, and a type that
                // does not implement IConnector yields null.
                return Activator.CreateInstance(Type.GetType("FIBUExport.Connectivity." + Bankware.IConnector)) as IConnector;
            }
        }
    }

    public class BankPool
    {
        [XmlElement("Bank", typeof(Bank))]
        public List<Bank> Banks { get; set; }

        public Bank GetBank(string bankId)
        {
            // Returns null when no bank has the id.
            return Banks.FirstOrDefault(x => x.Id == bankId);
        }
    }
}

namespace FIBUExport.Configuration.ConnectivityFolder
{
    public class Bankware
    {
        [XmlAttribute("Id")]
        public string Id { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("IConnector")]
        public string IConnector { get; set; }

        [XmlAttribute("IKeyPage")]
        public string IKeyPage { get; set; }

        [XmlAttribute("MT940")]
        public bool MT940 { get; set; }

        [XmlAttribute("MT940Ext")]
        public string MT940FileExtension { get; set; }

        [XmlAttribute("eDocs")]
        public bool eDocs { get; set; }

        [XmlAttribute("WebInfo")]
        public string WebInfo { get; set; }
    }
}
