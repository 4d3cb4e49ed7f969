/*
 * Holds one reimbursement with its settlements and writes it out as CSV lines. It is built either
 * from an XML element, whose attributes give ids, dates and counts and whose settlement children
 * become Settlement objects, or from a ReconciliationAdvice, whose batches are grouped by
 * settlement id. In both cases the valuta date is fixed in the constructor, and GetValutaByRule
 * can later shift it by a product offset. GetCSVLines emits the reimbursement's own record when
 * its flag is enabled, followed by the lines of each settlement.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using FIBUExport.Common;
using FIBUExport.Configuration.ProductFolder;
using FIBUExport.Configuration;
using FIBUExport.Configuration.Export.EFT;
using System.Linq;

namespace FIBUExport.Transformation.Import
{
    public class Reimbursement : ICSVExport
    {
        private string reimbursementId;
        private string reimbursementRN;
        private int settlementCount;
        private long reimbursementExportSeq;
        private DateTime reimbursementDate;
        private DateTime valutaDate;
        public string POSType { get; set; }
        public string AccountingPeriod { get; set; }
        public DateTime AccountingMonth { get; set; }
        public string AccountingCompany { get; set; }
        /// <summary>
        /// Distinct products of the settlements, filled only by the XML constructor; it stays empty
        /// for a reconciliation advice.
        /// </summary>
        private List<Product> productList = new List<Product>();
        private List<Settlement> settlements = new List<Settlement>();

        /// <summary>
        /// ReimbursementId, ReimbursementRN, ReimbursementDate, SettlementCount and
        /// ReimbursementExportSeq are required: a missing attribute makes the indexer return null
        /// and the constructor throw.
        /// </summary>
        public Reimbursement(XmlNode remibursementNode)
        {
            reimbursementId = remibursementNode.Attributes["ReimbursementId"].Value;
            reimbursementRN = remibursementNode.Attributes["ReimbursementRN"].Value;
            // ParseExact with a null provider uses the current culture; the dots in the pattern
            // are literal separators.
            reimbursementDate = DateTime.ParseExact(remibursementNode.Attributes["ReimbursementDate"].Value, "dd.MM.yyyy", null);
            // ValutaDate is optional: if it is missing or not in dd.MM.yyyy form, the
            // reimbursement date is used instead.
            try
            {
                valutaDate = DateTime.ParseExact(remibursementNode.Attributes["ValutaDate"].Value, "dd.MM.yyyy", null);
            }
            catch (Exception)
            {
                valutaDate = reimbursementDate;
            }
            // The NKTU offset is applied before the weekend check, so an offset that lands on a
            // weekend is still moved.
            if (FibuSyncConfiguration.Instance.Settings.IsNKTU)
            {
                valutaDate = valutaDate.AddDays(FibuSyncConfiguration.Instance.Settings.NKTUValutaOffset);
            }
            // Weekend dates move to the following Monday: Saturday plus two days, Sunday plus one.
            if (valutaDate.DayOfWeek == DayOfWeek.Saturday)
            {
                valutaDate = valutaDate.AddDays(2);
            }
            else if (valutaDate.DayOfWeek == DayOfWeek.Sunday)
            {
                valutaDate = valutaDate.AddDays(1);
            }

            POSType = parseIfAvailable(remibursementNode, "POSType");
            AccountingPeriod = parseIfAvailable(remibursementNode, "AccountingPeriod");
            // A yyyyMM period becomes the last day of that month by adding one month to its first
            // day and stepping back a day; a February period in a leap year yields the 29th. Any
            // other length, including the empty string for a missing attribute, leaves
            // AccountingMonth at DateTime.MinValue.
            if (AccountingPeriod.Length == 6)
            {
                DateTime accMonth = DateTime.ParseExact(AccountingPeriod, "yyyyMM", null);
                accMonth = accMonth.AddMonths(1);
                AccountingMonth = accMonth.AddDays(-1);
            }
            AccountingCompany = parseIfAvailable(remibursementNode, "AccountingCompany");

            // The count comes from the attribute, not from the number of settlement elements
            // below.
            settlementCount = int.Parse(remibursementNode.Attributes["SettlementCount"].Value);
            reimbursementExportSeq = long.Parse(remibursementNode.Attributes["ReimbursementExportSeq"].Value);

            // The POS type, accounting period, month and company are set before this loop, because
            // each Settlement receives this reimbursement while it is being built.
            foreach (XmlNode settlementNode in remibursementNode.SelectNodes("settlement"))
            {
                Settlement settlement = new Settlement(settlementNode, this);
                // Contains uses Product's equality, so each product appears once in ProductList,
                // in order of first appearance.
                if (!productList.Contains(settlement.Product))
                {
                    productList.Add(settlement.Product);
                }
                settlements.Add(settlement);
            }
        }

        /// <summary>
        /// Builds the reimbursement from a reconciliation advice and derives its ids from the
        /// advice's fields; ExportSeq 42, for example, is padded to 00000042 in both
        /// ReimbursementId and ReimbursementRN.
        /// </summary>
        public Reimbursement(ReconciliationAdvice reconAdvice)
        {
            reimbursementId = string.Format("{0}-{1}-{2:D8}",
                reconAdvice.AcquirerId, reconAdvice.MerchantId, reconAdvice.ExportSeq);
            reimbursementRN = string.Format("{0:yyyyMMdd}-{1:D8}",
                reconAdvice.PeriodEndDate, reconAdvice.ExportSeq);
            reimbursementDate = reconAdvice.PeriodEndDate;
            // Here AccountingMonth is the period end date itself, not the end of its month.
            AccountingMonth = reimbursementDate;
            reimbursementExportSeq = reconAdvice.ExportSeq;
            AccountingCompany = reconAdvice.MerchantId;
            AccountingPeriod = string.Format("{0:yyyyMM}", reconAdvice.PeriodEndDate);

            // All batches must share exactly one AcquirerPaymentDate, which becomes the valuta
            // date as it is, with no NKTU offset and no weekend shift.
            var paymentDates = reconAdvice.ReconciliationBatches.GroupBy(x => x.AcquirerPaymentDate);
            if (paymentDates.Count() < 1)
            {
                throw new Exception("No payment dates in a RAFDet container.");
            }
            if (paymentDates.Count() > 1)
            {
                throw new Exception("Multiple payment dates in a RAFDet container.");
            }
            valutaDate = paymentDates.First().Key;

            // One Settlement per distinct SettlementId; valutaDate is already set when they are
            // created.
            var batchPerSettlementId = reconAdvice.ReconciliationBatches.GroupBy(x => x.SettlementId);
            foreach (var batchesPerSettlement in batchPerSettlementId)
            {
                settlements.Add(
                    new Settlement(
                        batchesPerSettlement,
                        this, batchesPerSettlement.Key));
            }
            // The count is the number of distinct settlement ids.
            settlementCount = settlements.Count;
        }

        public string ReimbursementId
        {
            get { return reimbursementId; }
        }
        public string RemibursementRN
        {
            get { return reimbursementRN; }
        }
        public int SettlementCount
        {
            get { return settlementCount; }
        }
        public long ReimbursementExportSeq
        {
            get { return reimbursementExportSeq; }
        }
        public List<Settlement> Settlements
        {
            get { return settlements; }
        }
        public DateTime ReimbursementDate
        {
            get { return reimbursementDate; }
        }

        /// <summary>
        /// Shifts the valuta date by the ValutaOffset shared by all products of the rule. Offsets 2
        /// and 2 give the valuta date plus two days, offsets 0 and 2 throw, and a rule without
        /// products or with offset 0 returns the valuta date unchanged. The shifted date is not
        /// moved off weekends.
        /// </summary>
        public DateTime GetValutaByRule(EFTBookingRule rule)
        {
            IEnumerable<IGrouping<int, Product>> xxx = rule.Products.GroupBy(x => x.ValutaOffset);
            if (xxx.Count() > 1)
            {
                throw new ApplicationException(string.Format("Multiple values for 'ValutaOffset' found in the products of rule '{0}'. Please change either the rules product list or the 'ValutaOffset'.", rule.Description));
            }
            else if (xxx.Count() == 1 && xxx.First().Key != 0)
            {
                return valutaDate.AddDays(rule.Products.First().ValutaOffset);
            }
            else
            {
                return valutaDate;
            }
        }

        public DateTime ValutaDate
        {
            get { return valutaDate; }
        }
        public Product[] ProductList
        {
            get { return productList.ToArray(); }
        }
        public string Currency
        {
            // First throws when there are no settlements; otherwise the first settlement's
            // currency stands for the whole reimbursement.
            get { return settlements.First().Currency; }
        }
        /// <summary>
        /// Returns the attribute value, or an empty string when the node lacks the attribute, so
        /// callers can test Length without a null check.
        /// </summary>
        public string parseIfAvailable(XmlNode node, string attribute)
        {
            XmlAttribute attNode;
            if ((attNode = node.Attributes[attribute]) != null)
            {
                return attNode.Value;
            }
            else
            {
                return string.Empty;
            }
        }

        #region ICSVExport Members

        /// <summary>
        /// Writes one semicolon-separated reimbursement record only when its record flag is
        /// enabled, then appends the lines of every settlement regardless of that flag. The field
        /// order is record type number, id, RN, settlement count, export sequence, then the
        /// reimbursement and valuta dates as dd.MM.yyyy.
        /// </summary>
        public string GetCSVLines()
        {
            StringBuilder sb = new StringBuilder();
            EFT2CSVRecordType recordType = EFT2CSVRecordType.Reimbursement;
            if (Util.IsRecordFlagEnabled(recordType))
            {
                sb.Append((int)recordType);
                sb.Append(';');
                sb.Append(this.ReimbursementId);
                sb.Append(';');
                sb.Append(this.RemibursementRN);
                sb.Append(';');
                sb.Append(this.SettlementCount);
                sb.Append(';');
                sb.Append(this.ReimbursementExportSeq);
                sb.Append(';');
                sb.Append(this.ReimbursementDate.ToString("dd.MM.yyyy"));
                sb.Append(';');
                sb.Append(this.ValutaDate.ToString("dd.MM.yyyy"));
                // AppendLine ends the record with Environment.NewLine.
                sb.AppendLine();
            }
            foreach (Settlement settlement in this.Settlements)
            {
                sb.Append(settlement.GetCSVLines());
            }
            return sb.ToString();
        }

        #endregion
    }
}
