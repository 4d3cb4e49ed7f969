/*
 * Keeps a saved set of per-account closing balances built from imported SWIFT statements, each
 * with queued intraday bookings used to project later balances. ProcessFiles imports the given
 * files and keeps, for each KontoNr, the message with the latest non-interim closing balance. It
 * wraps each such message in an AccountBalance and hands them to the singleton pool's AddRange,
 * which merges by account number and writes the XML once. The pool's file path is set only in
 * Deserialize, so Reload, reached through Instance, has to run before any save. BalancePreview
 * folds the intraday bookings into a running balance, giving one entry per value date.
 */
using FIBUExport.Configuration;
using FIBUExport.Resources;
using FIBUExport.Transformation.Import;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace FIBUExport.Connectivity.AccountInfo
{
    #region BalanceInfo
    /// <summary>
    /// An amount stored as a long, with a separate debit/credit flag for its direction, plus a
    /// value date and a currency; the XmlAttribute properties let the pool file round-trip it.
    /// </summary>
    public class BalanceInfo
    {
        private long amount;
        private DateTime valuta;
        private DCFlagType dcFlag = DCFlagType.Credit;
        /// <summary>
        /// Read from configuration at construction, so creating any balance, including during XML
        /// deserialization, touches FibuSyncConfiguration.Instance.
        /// </summary>
        private string currency = FibuSyncConfiguration.Instance.Settings.LeadCurrency;

        public BalanceInfo()
        {
        }

        public BalanceInfo(DCFlagType dcFlag, long amount, DateTime valuta, string currency)
        {
            this.dcFlag = dcFlag;
            this.amount = amount;
            this.valuta = valuta;
            this.currency = currency;
        }

        public BalanceInfo(SwiftUmsatz transaction)
            : this(transaction.DCFlagType, transaction.Amount, transaction.Valuta, transaction.CurrencyType)
        {
        }

        /// <summary>
        /// The statement's BookingDate becomes this balance's Valuta, which later drives Update and
        /// the intraday cut-off.
        /// </summary>
        public BalanceInfo(SwiftClosingBalance balance)
            : this(balance.DCFlag, balance.Amount, balance.BookingDate, balance.Currency)
        {
        }

        [XmlAttribute("DCFlag")]
        public DCFlagType DCFlag { get { return dcFlag; } set { dcFlag = value; } }

        [XmlAttribute("Amount")]
        public long Amount { get { return amount; } set { amount = value; } }

        [XmlAttribute("Currency")]
        public string Currency { get { return currency; } set { currency = value; } }

        /// <summary>
        /// Get-only, so XmlSerializer does not write it; a debit gets a "- " prefix in front of the
        /// text from Common.Util.FormatAmount.
        /// </summary>
        public string FormattedAmount { get { return ((dcFlag == DCFlagType.Debit ? "- " : "") + Common.Util.FormatAmount(this.Amount, this.Currency, true)); } }

        [XmlAttribute("Valuta")]
        public DateTime Valuta { get { return valuta; } set { valuta = value; } }
    }
    #endregion

    #region IntradayBalance
    /// <summary>
    /// A single booking queued after the closing balance; the comparison orders by Valuta so
    /// BalancePreview can sort the list chronologically.
    /// </summary>
    public class IntradayBalance : BalanceInfo, System.IComparable
    {
        private string transactionRow = string.Empty;

        public IntradayBalance() : base() { }
        public IntradayBalance(SwiftUmsatz transaction) : base(transaction) { this.transactionRow = transaction.TransactionRow; }

        [XmlAttribute("TransactionRow")]
        public string TransactionRow { get { return transactionRow; } set { transactionRow = value; } }

        int IComparable.CompareTo(object obj)
        {
            // Comparing with an object that is not an IntradayBalance throws at this cast.
            IntradayBalance other = (IntradayBalance)obj;
            return this.Valuta.CompareTo(other.Valuta);
        }
    }
    #endregion

    public class AccountBalance : BalanceInfo, IComparable
    {
        private DateTime lastUpdate;
        private List<IntradayBalance> intradayBalances = new List<IntradayBalance>();
        private string accountNo = string.Empty;
        private string address = string.Empty;
        private string description = string.Empty;
        private string connectorId = string.Empty;
        private string currency = FibuSyncConfiguration.Instance.Settings.LeadCurrency;

        public AccountBalance() : base() { }

        /// <summary>
        /// Takes amount, flag, date and currency from the statement's closing balance; Blz is
        /// stored as Address, and the intraday list starts empty.
        /// </summary>
        public AccountBalance(SwiftMessage message, string connectorId)
            : base(message.ClosingBalance)
        {
            this.accountNo = message.KontoNr;
            this.address = message.Blz;
            this.currency = message.ClosingBalance.Currency;
            this.connectorId = connectorId;
            this.intradayBalances = new List<IntradayBalance>();
            this.lastUpdate = DateTime.Now;
        }

        /// <summary>
        /// Replaces the balance only when the incoming value date is the same or later, so equal
        /// dates also overwrite. Incoming intraday bookings are appended to the existing ones
        /// rather than replacing them. AccountNo, Address and Description stay as they were.
        /// </summary>
        public void Update(AccountBalance newItem)
        {
            if (newItem.Valuta >= this.Valuta)
            {
                this.Valuta = newItem.Valuta;
                this.Amount = newItem.Amount;
                this.DCFlag = newItem.DCFlag;
                this.connectorId = newItem.ConnectorId;
                this.intradayBalances.AddRange(newItem.intradayBalances);
                this.lastUpdate = newItem.LastUpdate;
            }
        }

        /// <summary>
        /// Queues only bookings from a message with the same KontoNr and Blz, and only those dated
        /// strictly after the closing balance's Valuta. Nothing checks for rows already queued, so
        /// passing the same message twice queues its bookings twice.
        /// </summary>
        public void AddIntradayBalance(SwiftMessage message)
        {
            if (message.KontoNr == this.accountNo && message.Blz == this.address)
            {
                foreach (SwiftUmsatz transaction in message.SwiftUmsaetze)
                {
                    if (transaction.Valuta.CompareTo(this.Valuta) > 0)
                    {
                        this.intradayBalances.Add(new IntradayBalance(transaction));
                        this.lastUpdate = DateTime.Now;
                    }
                }
            }
        }

        [XmlAttribute("AccountNo")]
        public string AccountNo { get { return accountNo; } set { accountNo = value; } }

        [XmlAttribute("Address")]
        public string Address { get { return address; } set { address = value; } }

        [XmlAttribute("Description")]
        public string Description { get { return description; } set { description = value; } }

        [XmlAttribute("ConnectorId")]
        public string ConnectorId { get { return connectorId; } set { connectorId = value; } }

        /// <summary>
        /// Get-only, so it is not written to the XML; after a reload it holds DateTime's default
        /// until Update or AddIntradayBalance sets it.
        /// </summary>
        public DateTime LastUpdate { get { return lastUpdate; } }

        /// <summary>
        /// Sorts the stored list in place, then runs a balance forward from the closing balance. A
        /// booking with the same flag adds to it; an opposite one subtracts, and a negative result
        /// flips the flag and makes the amount positive. Example: Credit 1000 on day D, then Debit
        /// 300 on D+1, Credit 50 on D+1 and Debit 900 on D+2 yields (Credit 750, D+1) and (Debit
        /// 150, D+2).
        /// </summary>
        public BalanceInfo[] BalancePreview
        {
            get
            {
                intradayBalances.Sort();
                long amount = this.Amount;
                DateTime currentDate = this.Valuta;
                DCFlagType flagType = this.DCFlag;
                List<BalanceInfo> balances = new List<BalanceInfo>();

                foreach (IntradayBalance tbalance in intradayBalances)
                {
                    bool addToList = false;
                    if (tbalance.Valuta.CompareTo(currentDate) != 0)
                    {
                        addToList = true;
                    }

                    currentDate = tbalance.Valuta;

                    if (flagType == tbalance.DCFlag)
                    {
                        amount += tbalance.Amount;
                    }
                    else
                    {
                        amount -= tbalance.Amount;
                        if (amount < 0)
                        {
                            flagType = flagType == DCFlagType.Credit ? DCFlagType.Debit : DCFlagType.Credit;
                            amount *= -1;
                        }
                    }

                    // A booking on the same date as the previous one replaces the last entry, so
                    // each date keeps only its final total. A first booking dated on the closing
                    // balance's own Valuta adds no entry, but its amount still carries into later
                    // ones.
                    if (!addToList && balances.Count > 0)
                    {
                        balances.RemoveAt(balances.Count - 1);
                        addToList = true;
                    }

                    if (addToList)
                        balances.Add(new BalanceInfo(flagType, amount, currentDate, this.Currency));
                }

                return balances.ToArray();
            }
        }

        /// <summary>
        /// Orders accounts by their "Address/AccountNo" text, using the culture-sensitive
        /// string.CompareTo.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            AccountBalance other = (AccountBalance)obj;
            return this.ToString().CompareTo(other.ToString());
        }

        public override string ToString()
        {
            // The slash appears only when an address is set: Address "12345678" with AccountNo
            // "900" gives "12345678/900", while an empty Address gives just "900".
            string addon = this.Address.Length > 0 ? "/" : string.Empty;
            return this.Address + addon + this.AccountNo;
        }
    }

    [XmlRoot("AccountBalancePool")]
    public class AccountBalancePool
    {
        /// <summary>
        /// Set only by Deserialize and read by Serialize, so it stays empty until the pool has been
        /// loaded once.
        /// </summary>
        private static string filename = string.Empty;

        private List<AccountBalance> accounts;

        public AccountBalancePool()
        {
            accounts = new List<AccountBalance>();
        }

        private static AccountBalancePool instance = null;
        /// <summary>
        /// The first access loads the pool from disk; later accesses return the same object until
        /// Reload replaces it.
        /// </summary>
        public static AccountBalancePool Instance
        {
            get
            {
                if (instance == null)
                    Reload();

                return instance;
            }
        }

        /// <summary>
        /// Swaps in a freshly loaded pool, and any reference to the previous instance keeps the old
        /// data. A missing file gives an empty pool, while an unreadable file lets the
        /// XmlSerializer exception through.
        /// </summary>
        public static void Reload()
        {
            instance = Deserialize();
            if (instance == null)
                instance = new AccountBalancePool();
        }

        /// <summary>
        /// Matches on AccountNo alone, ignoring Address, and returns the first hit or null.
        /// </summary>
        public AccountBalance GetAccountByName(string accountNo)
        {
            foreach (AccountBalance tbalance in accounts)
            {
                if (tbalance.AccountNo == accountNo)
                    return tbalance;
            }

            return null;
        }


        /// <summary>
        /// Returns the number of distinct accounts taken from the files, or 0 for null or no files.
        /// The results go to the singleton, not to the pool this is called on.
        /// </summary>
        public int ProcessFiles(string[] dataFiles)
        {
            List<AccountBalance> newBalances = new List<AccountBalance>();

            if (dataFiles == null || dataFiles.Length == 0)
                return 0;

            ImportSWIFTData importData = new ImportSWIFTData(dataFiles, true);

            var tmpList = new Dictionary<string, SwiftMessage>();

            // Statements whose closing balance is marked interim are left out, so only final
            // closing balances are stored.
            foreach (var item in importData.SwiftMessages.Where(x => x.ClosingBalance != null && !x.ClosingBalance.BalanceByInterim))
            {
                var curKey = item.KontoNr;

                // A blank KontoNr is skipped, since it cannot serve as a key.
                if (item.ClosingBalance != null && curKey.Trim().Length > 0)
                {
                    if (tmpList.ContainsKey(curKey))
                    {
                        // A strictly later booking date wins; on a tie the message met first is
                        // kept.
                        if (item.ClosingBalance.BookingDate > tmpList[curKey].ClosingBalance.BookingDate)
                            tmpList[curKey] = item;
                    }
                    else
                    {
                        tmpList.Add(curKey, item);
                    }
                }
            }

            foreach (var item in tmpList.Keys)
            {
                // Accounts created here carry an empty connector id, which Update copies over an
                // existing account's id.
                newBalances.Add(new AccountBalance(tmpList[item], string.Empty));
            }

            AccountBalancePool.Instance.AddRange(newBalances.ToArray());

            return newBalances.Count;
        }

        /// <summary>
        /// Merges every account first and then writes the file once; an empty array changes nothing
        /// and writes nothing.
        /// </summary>
        public void AddRange(AccountBalance[] newAccounts)
        {
            if (newAccounts.Length == 0)
                return;

            foreach (AccountBalance newAccount in newAccounts)
            {
                this.Add(newAccount, false);
            }

            this.Serialize();
        }

        public void Add(AccountBalance newAccount)
        {
            this.Add(newAccount, true);
        }

        /// <summary>
        /// Contains compares references, so re-adding the same object is a no-op. Another object
        /// with a known AccountNo is merged through Update, which may ignore it if it is dated
        /// earlier; otherwise it is appended.
        /// </summary>
        private void Add(AccountBalance newAccount, bool save)
        {
            if (this.accounts.Contains(newAccount))
                return;

            AccountBalance existingAccount = this.GetAccountByName(newAccount.AccountNo);

            if (existingAccount != null)
                existingAccount.Update(newAccount);
            else
                this.accounts.Add(newAccount);

            if (save)
                this.Serialize();
        }

        /// <summary>
        /// Writes the file only when the exact object was in the list.
        /// </summary>
        public void Remove(AccountBalance account)
        {
            if (this.accounts.Remove(account))
                this.Serialize();
        }

        public void Safe()
        {
            this.Serialize();
        }

        /// <summary>
        /// Writes a semicolon-separated file of each account's closing balance and value date,
        /// leaving out intraday bookings. The file name is stamped to the minute and the file is
        /// not appended to, so two exports in the same minute leave only the second. The message
        /// box ties this to a UI thread.
        /// </summary>
        public void Export()
        {
            StringBuilder sb = new StringBuilder();
            string fileName = System.IO.Path.Combine(MasterConfiguration.Instance.FibuPath.RECEIPT_PATH, ("Kontostand_" + DateTime.Now.ToString("yyyyMMddHHmm") + ".csv"));

            sb.AppendLine($"Kontonummer;Schlusssaldo;Buchungsdatum");

            foreach (var item in this.accounts)
            {
                sb.AppendLine($"{item.AccountNo};{item.FormattedAmount};{item.Valuta.ToString("dd.MM.yyyy")}");
            }

            StreamWriter writer = new StreamWriter(fileName, false, Encoding.Default);
            writer.Write(sb.ToString());
            writer.Flush();
            writer.Close();

            MessageBox.Show("Kontostände wurden exportiert");
        }

        #region Serialisierung
        /// <summary>
        /// Rewrites the whole file from the current list, using the path Deserialize stored.
        /// </summary>
        protected void Serialize()
        {
            StreamWriter writer = new StreamWriter(filename);

            XmlSerializer serializer = new XmlSerializer(typeof(AccountBalancePool));
            serializer.Serialize(writer, this);

            writer.Close();
        }

        protected static AccountBalancePool Deserialize()
        {
            // The path is stored even when the file is missing, so a later Serialize creates the
            // file there.
            filename = System.IO.Path.Combine(MasterConfiguration.Instance.FibuPath.CONFIG_PATH, "accountbalances.xml");

            if (File.Exists(filename))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(AccountBalancePool));
                StreamReader reader = new StreamReader(filename);

                AccountBalancePool pool = (AccountBalancePool)serializer.Deserialize(reader);

                reader.Close();

                return pool;
            }
            else
            {
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Each account is written as a repeated "Account" element directly under the root.
        /// </summary>
        [XmlElement("Account", typeof(AccountBalance))]
        public List<AccountBalance> Accounts { get { return this.accounts; } set { this.accounts = value; } }
    }
}
