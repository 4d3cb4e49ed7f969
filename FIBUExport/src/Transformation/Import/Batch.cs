/*
 * Models one settlement batch for CSV export. It can be built from an XML batch element, where
 * attributes are parsed at once and transaction elements only on first access. It can also be
 * built from reconciliation records, where the amounts are summed and each record becomes a
 * transaction immediately. The XML path keeps batchNode and leaves ReconciliationBatches null, and
 * the reconciliation path does the opposite; several properties branch on which of the two is set.
 * isValid lets callers test an element before constructing. GetCSVLines writes the batch line,
 * then the lines of every transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using FIBUExport.Common;
using FIBUExport.Configuration;
namespace FIBUExport.Transformation.Import
{
    public class Batch : ICSVExport
    {
        private string batchId;
        private string terminalId;
        private string extTerminalId;
        private string bookingPeriod;
        private int transactionCount;
        private long originalAmount;
        private long grossAmount;
        private long netAmount;
        private long commissionAmount;
        private long errorAmount;
        private string batchRN;
        private string batchText;
        private string merchantId;
        private string originalCurrency;
        private DateTime batchDate;
        private Settlement settlement;

        /// <summary>
        /// Filled by the reconciliation constructor; for XML batches it stays null until the
        /// Transactions getter builds it once from batchNode.
        /// </summary>
        private List<Transaction> transactions;
        /// <summary>
        /// Null for batches built from reconciliation records, which sends Transactions and
        /// TransactionIDs down their non-XML branches.
        /// </summary>
        private XmlNode batchNode;
        /// <summary>
        /// Null for XML batches, which makes Ep2ContractPNo and Ep2SettleID return an empty string.
        /// </summary>
        public List<ReconciliationBatchData> ReconciliationBatches { get; private set; }
        /// <summary>
        /// Zero when the BatchDCCKickbackAmount attribute is missing or empty.
        /// </summary>
        public long DCCKickbackAmount { get; private set; }

        /// <summary>
        /// An absent mandatory attribute makes the attribute indexer return null, so reading Value
        /// throws. That error, like any parse error, is caught below and rethrown with the batch
        /// data attached.
        /// </summary>
        public Batch(XmlNode batchNode, Settlement settlement)
        {
            this.batchNode = batchNode;
            this.settlement = settlement;

            try
            {
                batchId = batchNode.Attributes["BatchId"].Value;
                terminalId = batchNode.Attributes["TerminalId"].Value;
                bookingPeriod = batchNode.Attributes["BookingPeriod"].Value;
                // Count and original amount must hold parseable numbers; an empty value throws
                // here, unlike the four amounts below, which read empty as 0.
                transactionCount = Int32.Parse(batchNode.Attributes["BatchTransactionCount"].Value);
                originalAmount = Int64.Parse(batchNode.Attributes["BatchOriginalAmount"].Value);
                originalCurrency = batchNode.Attributes["BatchOriginalCurrency"].Value;
                // The time must match exactly: two-digit day and month, four-digit year, then a
                // 24-hour time with seconds, separated by dots, a space and colons.
                batchDate = DateTime.ParseExact(batchNode.Attributes["BatchTime"].Value, "dd.MM.yyyy HH:mm:ss", null);
                grossAmount = getLongFromString(batchNode.Attributes["BatchGrossAmount"].Value);
                netAmount = getLongFromString(batchNode.Attributes["BatchNetAmount"].Value);
                commissionAmount = getLongFromString(batchNode.Attributes["BatchCommissionAmount"].Value);
                errorAmount = getLongFromString(batchNode.Attributes["BatchErrorAmount"].Value);
                batchRN = batchNode.Attributes["BatchRN"].Value;
                batchText = batchNode.Attributes["BatchText"].Value;
                // ExternTerminalId is required only when IsNKTU is false; otherwise extTerminalId
                // stays null and GetCSVLines falls back to TerminalId.
                if (!FibuSyncConfiguration.Instance.Settings.IsNKTU)
                    extTerminalId = batchNode.Attributes["ExternTerminalId"].Value;
                merchantId = getOptionalStringValue(batchNode.Attributes["EP2MerchantId"]);
                DCCKickbackAmount = getOptionalLongValue(batchNode.Attributes["BatchDCCKickbackAmount"]);
            }
            catch (Exception e)
            {
                // A shallow clone keeps the element's attributes but drops its child transaction
                // elements, so the message shows just the batch header.
                XmlNode cutted = batchNode.CloneNode(false);
                throw new Exception("Error while reading Batch data: " + e.Message + "." + Environment.NewLine + "Data:'" + cutted.OuterXml + "'", e);
            }
        }

        /// <summary>
        /// With an empty sequence only ReconciliationBatches and settlement are set; the amounts
        /// stay 0, the strings stay null and transactions stays null.
        /// </summary>
        public Batch(IEnumerable<ReconciliationBatchData> reconBatches, Settlement settlement, DateTime trxBatchDate)
        {
            ReconciliationBatches = new List<ReconciliationBatchData>(reconBatches);
            this.settlement = settlement;
            var firstBatch = reconBatches.FirstOrDefault();
            if (firstBatch != null)
            {
                batchDate = trxBatchDate;
                terminalId = firstBatch.TerminalId;
                // The id joins the yyyyMMdd batch date, the terminal id and the settlement id with
                // hyphens, e.g. terminal T1 in settlement 7 gives "<date>-T1-7".
                batchId = string.Format("{0:yyyyMMdd}-{1}-{2}", batchDate, terminalId, settlement.SettlementId);
                bookingPeriod = settlement.Reimbursement.AccountingPeriod;
                merchantId = firstBatch.ReconciliationAdvice.MerchantId;
                // One transaction is created per reconciliation record, so the count equals the
                // number of records.
                transactionCount = reconBatches.Count();
                originalCurrency = firstBatch.TrxCurrency.CurrencyCode;
                transactionCount = reconBatches.Count();
                batchRN = string.Empty;
                batchText = string.Empty;
                transactions = new List<Transaction>();
                var reconBatchList = reconBatches.ToList();

                for (int i = 0; i < reconBatchList.Count; i++)
                {
                    var reconBatch = reconBatchList[i];
                    grossAmount += reconBatch.GrossAmount;
                    netAmount += reconBatch.NetAmount;
                    commissionAmount += reconBatch.CommissionAmount;
                    originalAmount += reconBatch.OriginalAmount;
                    errorAmount += 0;
                    // The index passed on is the record's position in the list.
                    transactions.Add(new Transaction(reconBatch, this, i));
                }
            }
        }

        private static string getOptionalStringValue(XmlAttribute attribute)
        {
            if (attribute != null)
                return attribute.Value;
            else
                return string.Empty;
        }

        private static long getOptionalLongValue(XmlAttribute attribute)
        {
            if (attribute != null)
                return getLongFromString(attribute.Value);
            else
                return 0;
        }

        /// <summary>
        /// An empty string yields 0, while any other text must parse as a whole number: "1250"
        /// gives 1250, and "12.50" or " " throws.
        /// </summary>
        private static long getLongFromString(string text)
        {
            if (text != String.Empty)
                return Int64.Parse(text);
            else
                return 0;
        }

        /// <summary>
        /// Returns the contract partner number only when every reconciliation record carries the
        /// same one: records A, A give "A"; A, B, a shared null or an XML batch give an empty
        /// string.
        /// </summary>
        public string Ep2ContractPNo
        {
            get
            {
                if (ReconciliationBatches != null)
                {
                    var ContractPartnerGroup = ReconciliationBatches.GroupBy(x => { return x.ContractPartnerNo; });

                    if (ContractPartnerGroup.Count() == 1)
                    {
                        string contractPNo = ContractPartnerGroup.First().Key;
                        if (contractPNo != null)
                            return contractPNo;
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Same rule as Ep2ContractPNo, applied to SettleID.
        /// </summary>
        public string Ep2SettleID
        {
            get
            {
                if (ReconciliationBatches != null)
                {
                    var SettleIDGroup = ReconciliationBatches.GroupBy(x => { return x.SettleID; });

                    if (SettleIDGroup.Count() == 1)
                    {
                        string settleID = SettleIDGroup.First().Key;
                        if (settleID != null)
                            return SettleIDGroup.First().Key;
                    }
                }

                return string.Empty;
            }
        }

        public Settlement Settlement
        {
            get
            {
                return settlement;
            }
        }

        public string BatchId { get { return batchId; } }

        public string TerminalId { get { return terminalId; } }

        public string BookingPeriod { get { return bookingPeriod; } }

        public long OriginalAmount { get { return originalAmount; } }

        public string ExtTerminalId { get { return extTerminalId; } }

        public long GrossAmount { get { return grossAmount; } }

        public long NetAmount { get { return netAmount; } }

        public long CommissionAmount { get { return commissionAmount; } }

        public long ErrorAmount { get { return errorAmount; } }

        public string OriginalCurrency { get { return originalCurrency; } }

        /// <summary>
        /// A nonzero count forces Transactions to load, so this getter can throw for missing
        /// transaction elements. Two or more different commission currencies throw as well. With a
        /// count of 0, or no transactions loaded, the settlement currency is used.
        /// </summary>
        public string CommissionCurrency
        {
            get
            {
                if (transactionCount > 0)
                {
                    var commissionCurrency = this.Transactions.GroupBy(x => { return x.CommissionCurrency; });

                    if (commissionCurrency.Count() > 1)
                    {
                        throw new ApplicationException("Multiple Commission Currencies in Batch " + this.BatchId);
                    }

                    if (commissionCurrency.Any())
                        return commissionCurrency.First().Key;
                }

                return Currency;
            }
        }

        public DateTime BatchDate { get { return batchDate; } }

        public int TransactionCount { get { return transactionCount; } }

        public string EP2MerchantId { get { return merchantId; } }

        /// <summary>
        /// Gross, net, commission and error amounts are formatted with this settlement currency;
        /// only the original amount uses OriginalCurrency.
        /// </summary>
        public string Currency
        {
            get
            {
                return this.Settlement.Currency;
            }
        }

        /// <summary>
        /// For a CASH product the first transaction element found causes an exception that hints at
        /// excluding the product from the listed rules. Transactions with an empty id are dropped.
        /// Fewer kept transactions than the declared count throws unless an error amount is
        /// present: declared 3 with 2 kept throws when errorAmount is 0, but is accepted when it is
        /// 500.
        /// </summary>
        public IEnumerable<Transaction> Transactions
        {
            get
            {
                if (transactions == null && batchNode != null)
                {
                    transactions = new List<Transaction>();
                    foreach (XmlNode trxNode in batchNode.SelectNodes("transaction"))
                    {
                        Transaction transaction = new Transaction(trxNode, this);

                        if (settlement.Product.ProductId == (int)ProductConstants.ProductID.CASH)
                        {
                            throw new Exception(
                                string.Format("Missing transaction nodes in batch with Id {0}. ", this.BatchId) +
                                                "Tip: You might need to exclude the CASH Product from rules with source type 'Transactions per day' or 'Single transactions'.");
                        }

                        if (transaction.TransactionId.Length > 0)
                            transactions.Add(transaction);
                    }
                    if (transactions.Count < TransactionCount && errorAmount == 0 && settlement.Product.ProductId != (int)ProductConstants.ProductID.CASH)
                    {
                        throw new Exception(
                                string.Format("Missing transaction nodes in batch with Id {0}. ", this.BatchId));
                    }
                }
                return transactions;
            }
        }

        /// <summary>
        /// Reads ids straight from the XML without building Transaction objects, so it does not
        /// fill the transactions list. Unlike Transactions, it replaces an empty id with the batch
        /// id instead of dropping it.
        /// </summary>
        public IEnumerable<string> TransactionIDs
        {
            get
            {
                List<string> ids = new List<string>();
                if (batchNode != null)
                {
                    foreach (XmlNode trxNode in batchNode.SelectNodes("transaction"))
                    {
                        // A transaction element lacking the TransactionId attribute makes this
                        // line throw.
                        string trxId = trxNode.Attributes["TransactionId"].Value;
                        if (string.IsNullOrEmpty(trxId))
                        {
                            if (settlement.Product.ProductId == (int)ProductConstants.ProductID.CASH)
                            {
                                trxId = batchId;
                            }
                            else if (errorAmount != 0)
                            {
                                trxId = batchId;
                            }
                            else
                            {
                                throw new ApplicationException(string.Format("Missing transaction Id attribute in batch with Id {0}. ", this.BatchId));
                            }
                        }
                        ids.Add(trxId);
                    }
                }
                else if (transactions != null)
                {
                    // A batch with neither XML nor transactions returns the empty list created
                    // above.
                    ids = transactions.Select(x => x.TransactionId).ToList();
                }
                return ids;
            }
        }

        /// <summary>
        /// Checks the same mandatory attributes as the XML constructor, but not the four amounts,
        /// BatchRN or BatchText, which the constructor also reads. A true result therefore does not
        /// rule out a constructor exception.
        /// </summary>
        public static bool isValid(XmlNode batchNode)
        {
            try
            {
                // Value is read only to trigger an exception when the attribute is absent; the
                // results are discarded.
                batchNode.Attributes["BatchId"].Value.ToString();
                batchNode.Attributes["TerminalId"].Value.ToString();
                batchNode.Attributes["BookingPeriod"].Value.ToString();
                Int32.Parse(batchNode.Attributes["BatchTransactionCount"].Value);
                Int64.Parse(batchNode.Attributes["BatchOriginalAmount"].Value);
                batchNode.Attributes["BatchOriginalCurrency"].Value.ToString();
                DateTime.ParseExact(batchNode.Attributes["BatchTime"].Value, "dd.MM.yyyy HH:mm:ss",
                    null);
                if (!FibuSyncConfiguration.Instance.Settings.IsNKTU)
                    batchNode.Attributes["ExternTerminalId"].Value.ToString();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Fields are separated by semicolons in a fixed order. The batch line is written only when
        /// its record flag is enabled, but the transaction lines are appended in either case.
        /// Reading Transactions here can throw as described on that property.
        /// </summary>
        public string GetCSVLines()
        {
            StringBuilder sb = new StringBuilder();
            EFT2CSVRecordType recordType = EFT2CSVRecordType.Batch;

            if (Util.IsRecordFlagEnabled(recordType))
            {
                sb.Append((int)recordType);
                sb.Append(';');
                sb.Append(BatchId);
                sb.Append(';');

                // The external terminal id is preferred. The internal one is used only when the
                // external id is null or an empty string.
                if (String.IsNullOrEmpty(extTerminalId))
                    sb.Append(TerminalId);
                else
                    sb.Append(extTerminalId);

                sb.Append(';');
                sb.Append(BookingPeriod);
                sb.Append(';');

                sb.Append(Currency);
                sb.Append(';');
                sb.Append(Util.FormatAmount(GrossAmount, Currency));

                sb.Append(';');
                sb.Append(Util.FormatAmount(NetAmount, Currency));
                sb.Append(';');
                sb.Append(Util.FormatAmount(CommissionAmount, Currency));
                sb.Append(';');
                sb.Append(Util.FormatAmount(ErrorAmount, Currency));
                sb.Append(';');
                sb.Append(OriginalCurrency);
                sb.Append(';');
                sb.Append(Util.FormatAmount(OriginalAmount, OriginalCurrency));
                sb.Append(';');
                // Date and time of the batch go into two separate columns.
                sb.Append(BatchDate.ToString("dd.MM.yyyy"));
                sb.Append(';');
                sb.Append(BatchDate.ToString("HH:mm:ss"));
                sb.Append(';');
                sb.Append(batchRN);
                sb.Append(';');
                // Only the batch text passes through FormatCSVText; batchRN and the ids are
                // appended unchanged.
                sb.Append(Util.FormatCSVText(batchText));
                sb.Append(';');
                sb.Append(TransactionCount);
                sb.Append(';');
                sb.Append(EP2MerchantId);
                sb.Append(';');
                // The line ends with the settlement date, the reimbursement value date and the
                // product id.
                sb.Append(Settlement.SettlementDate.ToString("dd.MM.yyyy"));
                sb.Append(';');
                sb.Append(Settlement.Reimbursement.ValutaDate.ToString("dd.MM.yyyy"));
                sb.Append(';');
                sb.Append(this.Settlement.Product.ProductId);
                sb.AppendLine();
            }


            foreach (var trx in Transactions)
            {
                sb.Append(trx.GetCSVLines());
            }

            return sb.ToString();
        }
    }
}
