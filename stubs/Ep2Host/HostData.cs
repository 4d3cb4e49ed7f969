// Stand-in for the ep2 acquirer / service-centre host: its data file (acquirer, service centre,
// terminals, PMS, merchants, authorisation rule, configuration objects) and its store of
// submissions and configuration received by COI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Ep2Host
{
    public class HostData
    {
        public static readonly XNamespace Ep2 = "http://www.eftpos2000.ch";

        private readonly XElement root;
        private readonly string storeDirectory;
        private readonly object storeLock = new object();

        public HostData(string dataFile, string storeDirectory)
        {
            root = XElement.Load(dataFile);
            this.storeDirectory = storeDirectory;
            Directory.CreateDirectory(storeDirectory);
        }

        public long AcquirerId => (long)root.Attribute("acquirerId");

        public long ServiceCenterId => (long)root.Attribute("serviceCenterId");

        public string PrivateKeyFile => (string)root.Attribute("privateKey");

        /// <summary>
        /// Public key (ep2 format 1) that the clients encrypt their session keys with.
        /// </summary>
        public byte[] PublicKey => Convert.FromBase64String((string)root.Attribute("publicKey"));

        /// <summary>
        /// Amounts above this (minor units) are declined.
        /// </summary>
        public long MaxAmount => (long)root.Element("authorisation").Attribute("maxAmount");

        public IEnumerable<string> BlockedPans => root.Element("authorisation").Elements("blockedCard").Select(e => (string)e.Attribute("pan"));

        public XElement Terminal(string terminalId) => root.Elements("terminal").FirstOrDefault(t => SameId((string)t.Attribute("id"), terminalId));

        public IEnumerable<string> MerchantTerminals(string merchantId) =>
            root.Elements("terminal").Where(t => (string)t.Attribute("merchantId") == merchantId).Select(t => (string)t.Attribute("id"));

        /// <summary>
        /// Brand id (hex) of an application, for the reconciliation files; 0000 for one unknown.
        /// </summary>
        public string BrandId(string aid) =>
            (string)root.Elements("terminal").Elements("application").FirstOrDefault(a => string.Equals((string)a.Attribute("aid"), aid, StringComparison.OrdinalIgnoreCase))?.Attribute("brandId") ?? "0000";

        public XElement Pms(string pmsId) => root.Elements("pms").FirstOrDefault(t => SameId((string)t.Attribute("id"), pmsId));

        public IEnumerable<XElement> ConfigObjects(string name) => root.Element("config").Elements(Ep2 + name);

        /// <summary>
        /// Component secret of a known sender (terminal, PMS or the service centre), by the
        /// identifier in the header; null for an unknown one.
        /// </summary>
        public byte[] GetComponentSecret(string headerSenderIdentifier)
        {
            var sender = new[] { root.Element("serviceCenter") }.Concat(root.Elements("terminal")).Concat(root.Elements("pms"))
                .FirstOrDefault(e => SameId((string)e.Attribute("id"), headerSenderIdentifier));
            return sender == null ? null : Convert.FromBase64String((string)sender.Attribute("componentSecret"));
        }

        /// <summary>
        /// Terminal configuration (tcd) last sent by COI for the terminal, else the data file's.
        /// </summary>
        public XElement TerminalConfigData(string terminalId)
        {
            var stored = Path.Combine(storeDirectory, $"tcd-{terminalId}.xml");
            lock (storeLock)
            {
                if (File.Exists(stored))
                    return XElement.Load(stored);
            }
            return ConfigObjects("tcd").FirstOrDefault(t => (string)t.Element(Ep2 + "TrmID") == terminalId);
        }

        public void StoreTerminalConfigData(XElement tcd)
        {
            lock (storeLock)
            {
                tcd.Save(Path.Combine(storeDirectory, $"tcd-{(string)tcd.Element(Ep2 + "TrmID")}.xml"));
            }
        }

        public void StoreSubmission(XDocument dsf)
        {
            lock (storeLock)
            {
                dsf.Save(Path.Combine(storeDirectory, $"dsf-{DateTime.Now:yyyyMMddHHmmssfff}-{Guid.NewGuid():N}.xml"));
            }
        }

        public IEnumerable<XDocument> Submissions()
        {
            lock (storeLock)
            {
                return Directory.GetFiles(storeDirectory, "dsf-*.xml").OrderBy(f => f).Select(XDocument.Load).ToList();
            }
        }

        private static bool SameId(string a, string b) => a != null && b != null && a.TrimStart('0') == b.TrimStart('0');
    }
}
