using System;
using System.Collections.Generic;
using System.Xml;
using FIBUExport.Transformation.Export;
using System.Globalization;
using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Configuration.AccountFolder;
using FIBUExport.Configuration.DataType;
using System.Text;
using System.Reflection;

namespace FIBUExport.Transformation.Import
{
    /// <summary>
    /// One card-payment transaction of a settlement batch, built either from an XML node or from
    /// reconciliation batch data, and written out as one CSV record.
    /// </summary>
    public class Transaction : ICSVExport
    {
        // primary keys for Transaction
        private string transactionId;

        // additional information for the Transaction
        private string authCode;
        private string issuerCountryCode;
        private string additionalMerchantData;
        private long originalAmount;
        private long grossAmount;
        private long netAmount;
        private string refNumber;
        private string retrievalNumber;
        private long trxSeqCnt;
        private string contractPNo;
        private string settleID;

        // currency variables for the Transaction
        private string currency;
        private string originalCurrency;
        private string commissionCurrency;
        private DateTime transactionDate;

        // DCC variables for the Transaction
        private long dccMerchantAmount;
        private double dccExchangeRate;
        private string dccCardCurrency;

        // batch property for the Transaction
        private Batch batch;

        /// <summary>
        /// Built once per process on first access and then cached, so a later change of the IsNKTU
        /// setting is not reflected.
        /// </summary>
        private static List<GroupPropertyInfo> groupPropertyInfoList;

        /// <summary>
        /// CommissionAmount
        /// </summary>
        public long CommissionAmount { get; private set; }

        /// <summary>
        /// AccountingOffice
        /// </summary>
        [GroupPropertyInfo("AccountingOffice", typeof(string), "S1019", true)]
        public string AccountingOffice { get; private set; }

        /// <summary>
        /// Department
        /// </summary>
        [GroupPropertyInfo("Department", typeof(string), "S1018", true)]
        public string Department { get; private set; }

        /// <summary>
        /// PaymentType
        /// </summary>
        [GroupPropertyInfo("PaymentType", typeof(string), "S1020", true)]
        public string PaymentType { get; private set; }

        /// <summary>
        /// ExternTerminalid
        /// </summary>
        [GroupPropertyInfo("ExternTerminalid", typeof(string), "S1021", true)]
        public string ExternTerminalid { get; private set; }

        /// <summary>
        /// DCCKickbackAmount
        /// </summary>
        public long DCCKickbackAmount { get; private set; }

        /// <summary>
        /// available for TrxType1 transaction
        /// </summary>
        public ReconciliationBatchData ReconciliationBatch { get; private set; }

        /// <summary>
        /// Constructor for Transaction
        /// </summary>
        /// <param name="trxNode">XmlNode which contains the xml attributes for Transaction</param>
        /// <param name="batch">the parent Batch</param>
        public Transaction(XmlNode trxNode, Batch batch)
        {
            this.batch = batch;
            try
            {
                // A missing attribute makes the indexer return null and the ".Value" access throw,
                // which the catch below wraps with the node's XML; only the attributes read
                // through parseIfAvailable or parseLongIfAvailable may be absent.
                transactionId = trxNode.Attributes["TransactionId"].Value;
                // An empty id ends construction early, leaving every other field at its default
                // (null strings, zero amounts, DateTime.MinValue).
                if (transactionId.Length == 0)
                {
                    return;
                }
                currency = trxNode.Attributes["TransactionCurrency"].Value;
                originalAmount = long.Parse(trxNode.Attributes["TransactionOriginalAmount"].Value);
                originalCurrency = trxNode.Attributes["TransactionOriginalCurrency"].Value;
                // The time must match "dd.MM.yyyy HH:mm:ss" exactly, for example "05.03.2021
                // 14:07:09"; any other layout throws.
                transactionDate = DateTime.ParseExact(trxNode.Attributes["TransactionTime"].Value, "dd.MM.yyyy HH:mm:ss", null);
                authCode = trxNode.Attributes["AuthCode"].Value;
                additionalMerchantData = trxNode.Attributes["AdditionalMerchantData"].Value;
                trxSeqCnt = getLongFromString(trxNode.Attributes["TrxSeqCnt"].Value);
                additionalMerchantData = trxNode.Attributes["AdditionalMerchantData"].Value;
                refNumber = trxNode.Attributes["RefNumber"].Value;
                retrievalNumber = trxNode.Attributes["RetrievalNumber"].Value;
                issuerCountryCode = trxNode.Attributes["IssuerCountryCode"].Value;
                grossAmount = getLongFromString(trxNode.Attributes["TransactionGrossAmount"].Value);
                netAmount = getLongFromString(trxNode.Attributes["TransactionNetAmount"].Value);
                dccMerchantAmount = getLongFromString(trxNode.Attributes["DCCMerchantAmount"].Value);
                // An empty rate gives 0; otherwise the value is parsed with de-CH number
                // formatting.
                dccExchangeRate = trxNode.Attributes["DCCExchangeRate"].Value.Length > 0 ? double.Parse(trxNode.Attributes["DCCExchangeRate"].Value, new CultureInfo("de-CH")) : 0;
                dccCardCurrency = trxNode.Attributes["DCCCardCurrency"].Value;
                contractPNo = string.Empty;
                settleID = string.Empty;
                // XML data carries no separate commission currency, so it follows the transaction
                // currency.
                commissionCurrency = currency;
                CommissionAmount = parseLongIfAvailable(trxNode, "KTUCommissionAmount");

                AccountingOffice = parseIfAvailable(trxNode, "AccountingOffice");
                Department = parseIfAvailable(trxNode, "Department");
                // Department is cut to its first five characters, for example "ABCDEFG" becomes
                // "ABCDE".
                if (Department.Length > 5)
                {
                    Department = Department.Remove(5);
                }
                PaymentType = parseIfAvailable(trxNode, "PaymentType");
                ExternTerminalid = parseIfAvailable(trxNode, "ExternTerminalid");
                // A missing or non-numeric value gives 0 rather than an exception.
                DCCKickbackAmount = parseLongIfAvailable(trxNode, "TransactionDCCKickbackAmount");
            }
            catch (Exception ex)
            {
                throw new Exception("Error while reading Transaction data: " + ex.Message + ". Data:'" + trxNode.OuterXml + "'", ex);
            }
        }

        /// <summary>
        /// Constructor for Transaction
        /// </summary>
        /// <param name="trxData">ReconciliationBatchData which contains the data for Transaction</param>
        /// <param name="batch">the parent Batch</param>
        public Transaction(ReconciliationBatchData trxData, Batch batch, int bdrecdetIndex)
        {
            this.batch = batch;
            this.ReconciliationBatch = trxData;
            if (trxData != null)
            {
                trxSeqCnt = trxData.TrxSeqCounter;
                additionalMerchantData = trxData.AdditionalMerchantData;
                // Reading the reimbursement date requires batch, its Settlement and Reimbursement
                // to be non-null.
                string reimbursementDate = batch.Settlement.Reimbursement.ReimbursementDate.ToString("yyyyMMdd");

                // The id combines a zero-padded sequence counter, terminal, absolute original
                // amount, detail index and reimbursement date; for example counter 42, terminal
                // T1, amount -1500, index 3 and date 2021-03-05 give
                // "00000042-T1-1500-3-20210305".
                transactionId = string.Format("{0:D8}-{1}-{2}-{3}-{4}",
                    trxSeqCnt, trxData.TerminalId, Math.Abs(trxData.OriginalAmount), bdrecdetIndex, reimbursementDate);
                currency = trxData.SettlementCurrency.CurrencyCode;
                originalCurrency = trxData.TrxCurrency.CurrencyCode;
                // Falls back to the settlement currency when the data has no fee currency.
                commissionCurrency = trxData.FeeCurrency != null ? trxData.FeeCurrency.CurrencyCode : currency;
                transactionDate = trxData.TrxDateTime;
                contractPNo = trxData.ContractPartnerNo;
                settleID = trxData.SettleID;
                grossAmount = trxData.GrossAmount;
                netAmount = trxData.NetAmount;
                CommissionAmount = trxData.CommissionAmount;
                originalAmount = trxData.OriginalAmount;
                // these fields are not available from TrxType 1 data
                authCode = string.Empty;
                additionalMerchantData = string.Empty;
                refNumber = string.Empty;
                retrievalNumber = string.Empty;
                issuerCountryCode = string.Empty;
                dccMerchantAmount = 0;
                dccExchangeRate = 0;
                dccCardCurrency = string.Empty;
            }
        }

        /// <summary>
        /// Empty text gives 0; any other non-numeric text throws a FormatException.
        /// </summary>
        private static long getLongFromString(string text)
        {
            if (text.Length > 0)
            {
                return long.Parse(text);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Batch Property to access the parent Batch
        /// </summary>
        public Batch Batch
        {
            get
            {
                return batch;
            }
        }

        /// <summary>
        /// TransactionId Property to access the TransactionId
        /// </summary>
        public string TransactionId
        {
            get
            {
                return transactionId;
            }
        }

        /// <summary>
        /// AuthCode Property to access the AuthCode
        /// </summary>
        public string AuthCode
        {
            get
            {
                return authCode;
            }
        }

        /// <summary>
        /// IssuerCountryCode Property to access the IssuerCountryCode
        /// </summary>
        public string IssuerCountryCode
        {
            get
            {
                return issuerCountryCode;
            }
        }

        /// <summary>
        /// AdditionalMerchantData Property to access the AdditionalMerchantData
        /// </summary>
        public string AdditionalMerchantData
        {
            get
            {
                return additionalMerchantData;
            }
        }

        /// <summary>
        /// OriginalAmount Property to access the OriginalAmount
        /// (minor units)
        /// </summary>
        public long OriginalAmount
        {
            get
            {
                return originalAmount;
            }
        }

        /// <summary>
        /// GrossAmount Property to access the GrossAmount
        /// (minor units)
        /// </summary>
        public long GrossAmount
        {
            get
            {
                return grossAmount;
            }
        }

        /// <summary>
        /// NetAmount Property to access the NetAmount
        /// (minor units)
        /// </summary>
        public long NetAmount
        {
            get
            {
                return netAmount;
            }
        }

        /// <summary>
        /// RefNumber Property to access the RefNumber
        /// </summary>
        public string RefNumber
        {
            get
            {
                return refNumber;
            }
        }

        /// <summary>
        /// RetrievalNumber Property to access the RetrievalNumber
        /// </summary>
        public string RetrievalNumber
        {
            get
            {
                return retrievalNumber;
            }
        }

        /// <summary>
        /// TrxSeqCnt Property to access the TrxSeqCnt
        /// </summary>
        public long Ep2TrxSeqCnt
        {
            get
            {
                return trxSeqCnt;
            }
        }

        /// <summary>
        /// SettleID Property to access the SettleID
        /// </summary>
        public string Ep2SettleID
        {
            get
            {
                return settleID;
            }
        }

        /// <summary>
        /// ContractPNo Property to access the ContractPNo
        /// </summary>
        public string Ep2ContractPNo
        {
            get
            {
                return contractPNo;
            }
        }

        /// <summary>
        /// Currency Property to access the Currency
        /// </summary>
        public string Currency
        {
            get
            {
                return currency;
            }
        }

        /// <summary>
        /// OriginalCurrency Property to access the OriginalCurrency
        /// </summary>
        public string OriginalCurrency
        {
            get
            {
                return originalCurrency;
            }
        }

        /// <summary>
        /// CommissionCurrency Property to access the CommissionCurrency
        /// </summary>
        public string CommissionCurrency
        {
            get
            {
                return commissionCurrency;
            }
        }

        /// <summary>
        /// TransactionDate Property to access the TransactionDate
        /// </summary>
        public DateTime TransactionDate
        {
            get
            {
                return transactionDate;
            }
        }

        /// <summary>
        /// Date Property to access the Date
        /// </summary>
        public string Date
        {
            get
            {
                // Formatted with the current thread culture, so the text differs between machines.
                return transactionDate.ToShortDateString();
            }
        }

        /// <summary>
        /// DCCMerchantAmount Property to access the DCCMerchantAmount
        /// </summary>
        public long DCCMerchantAmount
        {
            get
            {
                return dccMerchantAmount;
            }
        }

        /// <summary>
        /// DCCExchangeRate Property to access the DCCExchangeRate
        /// </summary>
        public double DCCExchangeRate
        {
            get
            {
                return dccExchangeRate;
            }
        }

        /// <summary>
        /// DCCCardCurrency Property to access the DCCCardCurrency
        /// </summary>
        public string DCCCardCurrency
        {
            get
            {
                return dccCardCurrency;
            }
        }

        /// <summary>
        /// Parses the XML node for the attribute. Maybe it isn't available at the xml node
        /// </summary>
        /// <param name="node">XmlNode with transaction data</param>
        /// <param name="attribute">String attribute</param>
        /// <returns>Parsed string value</returns>
        public string parseIfAvailable(XmlNode node, string attribute)
        {
            // Returns an empty string, never null, when the attribute is absent.
            if (node.Attributes[attribute] != null)
                return node.Attributes[attribute].Value;
            else
                return string.Empty;
        }

        /// <summary>
        /// Parses the XML node for the attribute. Maybe it isn't available at the xml node
        /// and convert attribute value into a long value.
        /// </summary>
        /// <param name="node">XmlNode with transaction data</param>
        /// <param name="attribute">String attribute</param>
        /// <returns>Parsed long value, on Exception 0</returns>
        public long parseLongIfAvailable(XmlNode node, string attribute)
        {
            long returnValue = 0;
            // TryParse sets the result to 0 when parsing fails, so invalid text gives 0.
            if (node.Attributes[attribute] != null)
                Int64.TryParse(node.Attributes[attribute].Value, out returnValue);
            return returnValue;
        }

        public static List<GroupPropertyInfo> GroupPropertyInfoList
        {
            get
            {
                if (groupPropertyInfoList == null)
                {
                    groupPropertyInfoList = new List<GroupPropertyInfo>();
                    // reflection for group properties
                    PropertyInfo[] propertyInfo = typeof(Transaction).GetProperties();
                    foreach (PropertyInfo pInfo in propertyInfo)
                    {
                        List<GroupPropertyInfo> tempGPIList = new List<GroupPropertyInfo>(
                            (GroupPropertyInfo[])pInfo.GetCustomAttributes(typeof(GroupPropertyInfo), false));
                        foreach (GroupPropertyInfo gpi in tempGPIList)
                        {
                            // Properties flagged IsNKTU are only offered when the NKTU setting is
                            // on.
                            if ((!gpi.IsNKTU) || (FibuSyncConfiguration.Instance.Settings.IsNKTU))
                            {
                                groupPropertyInfoList.Add(gpi);
                            }
                        }
                    }
                    // Sorting relies on GroupPropertyInfo's own comparison.
                    groupPropertyInfoList.Sort();
                }
                return groupPropertyInfoList;
            }
        }


        /// <summary>
        /// Returns an empty string when the transaction record type is disabled; otherwise one
        /// semicolon-separated line ending with a newline.
        /// </summary>
        public string GetCSVLines()
        {
            StringBuilder result = new StringBuilder();

            // write transaction record as CSV
            EFT2CSVRecordType recType = EFT2CSVRecordType.Transaction;
            if (Util.IsRecordFlagEnabled(recType))
            {
                result.Append((int)recType);
                result.Append(';');

                result.Append(this.TransactionId);
                result.Append(';');
                result.Append(this.Currency);
                result.Append(';');
                result.Append(Util.FormatAmount(this.GrossAmount, Currency));
                result.Append(';');
                result.Append(Util.FormatAmount(this.NetAmount, Currency));
                result.Append(';');
                result.Append(this.OriginalCurrency);
                result.Append(';');
                result.Append(Util.FormatAmount(this.OriginalAmount, OriginalCurrency));
                result.Append(';');
                result.Append(this.IssuerCountryCode);
                result.Append(';');
                result.Append(Util.FormatCSVText(this.AdditionalMerchantData));
                result.Append(';');
                result.Append(this.RetrievalNumber);
                result.Append(';');
                result.Append(this.Ep2TrxSeqCnt);
                result.Append(';');
                result.Append(this.TransactionDate.ToString("dd.MM.yyyy"));
                result.Append(';');
                result.Append(this.TransactionDate.ToString("HH:mm:ss"));
                result.Append(';');
                result.Append(this.AuthCode);
                result.Append(';');
                result.Append(this.RefNumber);
                result.Append(';');
                // A DCC card currency of "0" counts as no DCC, and the three DCC columns are left
                // empty so the column count stays the same.
                if (this.DCCCardCurrency.Length > 0 && this.DCCCardCurrency != "0")
                {
                    string sCurrency = this.DCCCardCurrency;
                    result.Append(sCurrency);
                    result.Append(';');
                    result.Append(Util.FormatAmount(this.DCCMerchantAmount, sCurrency));
                    result.Append(';');
                    // The stored rate is divided by 1000, for example 1234567 is written as
                    // "1234.567".
                    result.Append((((double)this.DCCExchangeRate) / 1000.0).ToString("0.000"));
                    result.Append(';');
                }
                else
                {
                    result.Append(';');
                    result.Append(';');
                    result.Append(';');
                }
                // Requires Batch, its Settlement, Reimbursement and Product to be non-null.
                result.Append(this.Batch.BatchDate.ToString("dd.MM.yyyy"));
                result.Append(';');
                result.Append(this.Batch.Settlement.SettlementDate.ToString("dd.MM.yyyy"));
                result.Append(';');
                result.Append(this.Batch.Settlement.Reimbursement.ValutaDate.ToString("dd.MM.yyyy"));
                result.Append(';');
                result.Append(this.Batch.Settlement.Product.ProductId);
                result.AppendLine();
            }
            return result.ToString();
        }
    }
}
