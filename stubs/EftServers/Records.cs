// Stand-in: selection of merchant structures and RAF messages for the replacement FibuSync and
// Aduno servers, from the request's root merchant id and sequence number.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace EftServers
{
    public static class Records
    {
        /// <summary>The structure with only the merchants whose MctID starts with rootMerchantId (all if empty).</summary>
        public static XElement MerchantStructure(XElement structure, string rootMerchantId)
        {
            var result = new XElement(structure);
            if (string.IsNullOrEmpty(rootMerchantId))
                return result;

            var merchants = result.Elements().Where(e => MctId(e) != null).ToList();
            var others = merchants.Where(m => !MctId(m).StartsWith(rootMerchantId)).ToList();
            if (others.Count == merchants.Count)
                throw new InvalidOperationException("InvalidRootMerchantIdException: root merchant id '" + rootMerchantId + "' is not assigned to this user");
            others.ForEach(m => m.Remove());
            return result;
        }

        /// <summary>
        /// The financial data with only the rafrsp elements of the root merchant whose ExportSeq is
        /// at least sequenceNr, at most maxBlocNumber of them; containers left empty are dropped.
        /// </summary>
        public static XElement FinancialData(XElement financialData, string rootMerchantId, int sequenceNr, int maxBlocNumber)
        {
            var result = new XElement(financialData);
            var rafs = result.Descendants().Where(e => e.Name.LocalName == "rafrsp").ToList();
            var keep = rafs
                .Where(r => ExportSeq(r) >= sequenceNr)
                .Where(r => string.IsNullOrEmpty(rootMerchantId) || MctId(r.Elements().First(e => e.Name.LocalName == "RAFHead")).StartsWith(rootMerchantId))
                .OrderBy(ExportSeq)
                .Take(maxBlocNumber)
                .ToList();
            foreach (var raf in rafs.Except(keep))
            {
                var parent = raf.Parent;
                raf.Remove();
                if (parent != result && !parent.Elements().Any(e => e.Name.LocalName == "rafrsp"))
                    parent.Remove();
            }
            return result;
        }

        private static long ExportSeq(XElement raf) =>
            long.Parse(raf.Attributes().First(a => a.Name.LocalName == "ExportSeq").Value);

        private static string MctId(XElement element) =>
            element.Elements().FirstOrDefault(e => e.Name.LocalName == "MctID")?.Value;
    }

    /// <summary>Sessions of a replacement SOAP server: a new UniqueID per successful login.</summary>
    public class Sessions
    {
        private readonly HashSet<string> ids = new HashSet<string>();

        /// <summary>A new UniqueID when a User element of data has this id and password, else null.</summary>
        public string Login(XElement data, string userId, string password)
        {
            if (!data.Elements("User").Any(u => (string)u.Attribute("id") == userId && (string)u.Attribute("password") == password))
                return null;
            string uniqueId = Guid.NewGuid().ToString();
            lock (ids)
                ids.Add(uniqueId);
            return uniqueId;
        }

        public void Check(string uniqueId)
        {
            lock (ids)
                if (uniqueId == null || !ids.Contains(uniqueId))
                    throw new InvalidOperationException("InvalidUniqueIdException: session '" + uniqueId + "' is unknown or expired");
        }
    }
}
