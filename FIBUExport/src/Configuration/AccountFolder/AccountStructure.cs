using FIBUExport.Common;
using FIBUExport.Configuration.Export.CSV;
using FIBUExport.Configuration.Export.EFT;
using FIBUExport.Configuration.Export.ESR;
using FIBUExport.Configuration.Export.Swift;
using FIBUExport.Configuration.VATCodeFolder;
using FIBUExport.Resources;

using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace FIBUExport.Configuration.AccountFolder
{
    /// <summary>
    /// Main class of the account structure
    /// </summary>
    [XmlRoot("AccountStructure")]
    public class AccountStructure : IHTMLOverview
    {
        private List<Account> accounts;
        private Dictionary<string, long> accountTotals;

        /// <summary>
        /// Constructor
        /// </summary>
        public AccountStructure()
        {
            accounts = new List<Account>();
        }


        /// <summary>
        /// Method used to add Account to AccountStructure
        /// </summary>
        /// <param name="account">Account to add</param>
        public void addAccount(Account account)
        {	//Add account if not already in
            // Contains relies on Account equality, so duplicates are skipped only as far as
            // Account.Equals detects them.
            if (!accounts.Contains(account))
                accounts.Add(account);
        }


        /// <summary>
        /// Method to remove Account
        /// </summary>
        /// <param name="account">Account to remove</param>
        public void removeAccount(Account account)
        {	//Simply remove
            accounts.Remove(account);
        }


        /// <summary>
        /// Method to find a account by it's unique id
        /// </summary>
        /// <param name="guid">Unique account identifier</param>
        /// <returns>Found account</returns>
        public Account getAccount(string guid)
        {	//Walk account list
            foreach (Account account in accounts)
            {	//Return if guid matches
                if (account.Id.Equals(guid))
                    return account;
            }
            //No matching account found - return null
            return null;
        }


        /// <summary>
        /// Method to get the Account with a specific account number (HV)
        /// </summary>
        /// <param name="accountNo">The Account no</param>
        /// <returns>Found Account object</returns>
        public Account getAccountByAccountNo(string accountNo)
        {
            // Blank or whitespace-only numbers return null without searching; a null accountNo
            // throws here.
            if (accountNo.Trim().Length > 0)
            {	//Go throw the list
                foreach (Account account in accounts)
                {	//Return found type
                    // Comparison is exact and case-sensitive with no trimming, so " 1000" matches
                    // neither "1000" nor is rejected above.
                    if (account.AccountNo.Equals(accountNo))
                        return account;
                }
            }
            //No matching type, return null
            return null;
        }


        /// <summary>
        /// Method to get the Account with a specific id
        /// </summary>
        /// <param name="accountId">The Account id</param>
        /// <returns>Found Account object</returns>
        public Account getAccountById(string accountId)
        {	//Go throw the list
            foreach (Account account in accounts)
            {	//Return found type
                if (account.Id.Equals(accountId))
                    return account;
            }
            //No matching type, return null
            return null;
        }


        /// <summary>
        /// Method to get a "validated" account by account number and currency
        /// Return the account if it exists and has a matching currency, else null
        /// </summary>
        /// <param name="accountNo">The account number</param>
        /// <param name="currency">The currency</param>
        /// <returns></returns>
        public Account getValidatedAccount(string accountNo, string currency)
        {	//Get account with account number
            Account account = this.getAccountByAccountNo(accountNo);
            //Check null and currency pairing
            if ((account == null) || (account.Currency != currency))
                return null;
            //Return account if checks passed
            return account;
        }


        /// <summary>
        /// Method to test if a account is in use by a VAT code
        /// </summary>
        /// <param name="account">The account</param>
        /// <returns>True if used, falso otherwise</returns>
        public bool IsAccountInVATCode(Account account)
        {	//Walk VAT codes
            foreach (VATCode vat in FibuSyncConfiguration.Instance.VATCodeStructure.VATCodes)
            {	//Check account usage
                // VAT codes without an account number are skipped instead of being compared.
                if ((vat.AccountNo != null) && (vat.AccountNo.Equals(account.AccountNo)))
                    return true;
            }
            //Not used
            return false;
        }


        /// <summary>
        /// Method to fetch accounts with a specified currency
        /// </summary>
        /// <param name="currency">The currency</param>
        /// <returns>Matching accounts list</returns>
        public List<Account> getAccountsByCurrency(string currency)
        {	//Create list
            List<Account> list = new List<Account>();
            //Collect matching accounts
            foreach (Account account in accounts)
            {	//Check currency and add
                if (account.Currency == currency)
                    list.Add(account);
            }
            //Return list
            return list;
        }
        
        /// <summary>
        /// Method to test is a account is connected with a booking rule.
        /// </summary>
        /// <param name="account">The Account</param>
        /// <returns>Value true if used, false otherwise</returns>
        public bool IsAccountInRule(Account account)
        {   //Walk EFT booking rules
            foreach (EFTBookingRule rule in FibuSyncConfiguration.Instance.EFTBookingStructure.BookingRules)
            {	//Check accounts
                // Each rule set is walked in turn and the first match returns, so a used account
                // stops the search early.
                if (account.Equals(rule.SourceAccount))
                    return true;
                //Check detail account
                foreach (EFTDetailRule detailRule in rule.DetailRules)
                {	//Check account
                    if (account.Equals(detailRule.DestinationAccount))
                        return true;
                }
                if (IsAccountInRuleBasics(rule, account))
                    return true;
            }
            //Walk ESR booking rules
            foreach (ESRBookingRule rule in FibuSyncConfiguration.Instance.ESRBookingStructure.BookingRules)
            {	//Check account
                if (account.Equals(rule.SourceAccount))
                    return true;
                //Check detail account
                foreach (ESRDetailRule detailRule in rule.DetailRules)
                {	//Check account
                    if (account.Equals(detailRule.DestinationAccount))
                        return true;
                }
                if (IsAccountInRuleBasics(rule, account))
                    return true;
            }
            //Walk Swift booking rules
            foreach (SwiftBookingRule rule in FibuSyncConfiguration.Instance.SwiftBookingStructure.BookingRules)
            {	//Check account
                if (account.Equals(rule.SourceAccount))
                    return true;
                //Check detail account
                foreach (SwiftDetailRule detailRule in rule.DetailRules)
                {	//Check accounts
                    if (account.Equals(detailRule.DestinationAccount))
                        return true;
                }
                if (IsAccountInRuleBasics(rule, account))
                    return true;
                foreach (var childrenBookingRule in rule.Children)
                {	//Check child rule
                    if (IsAccountInRuleBasics(childrenBookingRule, account))
                        return true;
                }
            }
            //Walk CSV booking rules
            foreach (CSVBookingRule rule in FibuSyncConfiguration.Instance.CSVBookingStructure.BookingRules)
            {	//Check account
                // CSV rules keep their account in Element1 rather than a source or destination
                // account property.
                if (account.Equals(rule.Element1))
                    return true;
                //Check detail account
                foreach (CSVDetailRule detailRule in rule.DetailRules)
                {	//Check account
                    if (account.Equals(detailRule.Element1))
                        return true;
                }
                if (IsAccountInRuleBasics(rule, account))
                    return true;
            }
            //No match, :-(
            return false;
        }

        /// <summary>
        /// Checks a rule, its detail rules and its nested single rules for the account.
        /// </summary>
        private bool IsAccountInRuleBasics(Configuration.Export.BookingRuleBasics bookingRule, Account account)
        {
            if (account.Equals(bookingRule.Element1))
                return true;
            foreach (Configuration.Export.DetailRule detailRule in bookingRule.DetailRules)
            {
                if (account.Equals(detailRule.Element1))
                    return true;
            }
            if (bookingRule is Configuration.Export.BookingRule)
            {
                foreach (Configuration.Export.BookingRuleBasics rule in (bookingRule as Configuration.Export.BookingRule).MultiSingleRules)
                {
                    if (IsAccountInRuleBasics(rule, account))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Account list property
        /// </summary>
        [XmlElement("Account",Type=typeof(Account))]
        public List<Account> Accounts
        {
            get { return accounts; }
            set { accounts = value; }
        }

        /// <summary>
        /// The caller's list is only used when the rule is not a BookingRule; for a BookingRule it
        /// is replaced locally and the caller's list stays unchanged.
        /// </summary>
        private void CollectAccounts(Configuration.Export.BookingRuleBasics bookingRule, List<string> accounts)
		{
            // A BookingRule starts a fresh key list so each top-level rule counts an account at
            // most once per role; nested single rules inherit the caller's list and only add to
            // it.
            if (bookingRule is Configuration.Export.BookingRule)
                accounts = new List<string>();

            if (bookingRule.Element1 != null)
			{
                // Keys are suffixed with "_src" or "_dest" so one account number keeps separate
                // source and destination counts; GetHTMLOverview reads them back with the same
                // suffixes.
                string key = bookingRule.Element1.AccountNo + "_src";
                if (!accounts.Contains(key))
                    accounts.Add(key);
            }

            foreach (Configuration.Export.DetailRule detailRule in bookingRule.DetailRules)
            {
                if (detailRule.Element1 != null)
                {
                    string key = detailRule.Element1.AccountNo + "_dest";
                    if (!accounts.Contains(key))
                        accounts.Add(key);
                }
            }

            if (bookingRule is Configuration.Export.BookingRule)
            {
                // The recursive call passes the same list, so keys from nested rules land in the
                // list counted by this rule.
                foreach (Configuration.Export.BookingRuleBasics rule in (bookingRule as Configuration.Export.BookingRule).MultiSingleRules)
                    CollectAccounts(rule, accounts);

                // Counting happens only at the top-level rule, after its nested single rules are
                // merged in, so an account used in several nested rules of one rule still adds
                // one, e.g. two nested rules both using account 1000 as source give "1000_src" a
                // count of 1.
                foreach (string account in accounts)
                    IncrementAccountCount(account);
            }
        }

        /// <summary>
        /// Null or empty keys are skipped; accountTotals must be created by GetHTMLOverview before
        /// this runs.
        /// </summary>
        private void IncrementAccountCount(string accountKey)
		{
            if (!string.IsNullOrEmpty(accountKey))
            {
                if (accountTotals.ContainsKey(accountKey))
                    accountTotals[accountKey] += 1;
                else
                    accountTotals.Add(accountKey, 1);
            }
        }

        public string GetHTMLOverview()
        {
            // Totals are rebuilt on every call so repeated overviews never accumulate counts from
            // earlier calls.
            accountTotals = new Dictionary<string, long>();
            List<string> accounts = new List<string>();

            foreach (Configuration.Export.EFT.EFTBookingRule bookingRule in FibuSyncConfiguration.Instance.EFTBookingStructure.BookingRules)
                CollectAccounts(bookingRule, accounts);

            foreach (Configuration.Export.ESR.ESRBookingRule bookingRule in FibuSyncConfiguration.Instance.ESRBookingStructure.BookingRules)
                CollectAccounts(bookingRule, accounts);

            foreach (Configuration.Export.CSV.CSVBookingRule bookingRule in FibuSyncConfiguration.Instance.CSVBookingStructure.BookingRules)
                CollectAccounts(bookingRule, accounts);

            foreach (Configuration.Export.Swift.SwiftBookingRule bookingRule in FibuSyncConfiguration.Instance.SwiftBookingStructure.BookingRules)
            {
                CollectAccounts(bookingRule, accounts);

                // Swift rules also carry child rules; each child is counted as its own rule, so an
                // account used by a parent and its child counts twice.
                foreach(var childrenBookingRule in bookingRule.Children)
                    CollectAccounts(childrenBookingRule, accounts);
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<div class=header>" + Resource.GetString("S087") + "</div>");
            sb.AppendLine("<table>");

            sb.AppendLine("<tr><th>" + Resource.GetString("S418") + "</th><th>" + Resource.GetString("S190") + "</th><th>" + Resource.GetString("S134") + "</th><th>" + Resource.GetString("S120") + "</th><th>" + Resource.GetString("S088") + "</th><th>" + Resource.GetString("S089") + "</th></tr>");

            // Sorting changes the order of the stored account list itself, not a copy, so the
            // serialized order also changes.
            Accounts.Sort();

            foreach (Account account in Accounts)
            {
                long totalDest = 0;
                long totalSrc = 0;
                string accountKeyDest = account.AccountNo + "_dest";
                string accountKeySrc = account.AccountNo + "_src";
                // Accounts used by no rule have no key and show zero.
                if (accountTotals.ContainsKey(accountKeyDest))
                    totalDest = accountTotals[accountKeyDest];
                if (accountTotals.ContainsKey(accountKeySrc))
                    totalSrc = accountTotals[accountKeySrc];

                sb.AppendLine("<tr>");
                sb.AppendLine("<td class=row1>" + account.AccountNo + "</td>");
                sb.AppendLine("<td>" + account.Description + "</td>");
                sb.AppendLine("<td>" + account.Currency + "</td>");
                sb.AppendLine("<td>" + Resource.GetEnumString(account.AccountType) + "</td>");
                sb.AppendLine("<td>" + totalSrc.ToString() + "</td>");
                sb.AppendLine("<td>" + totalDest.ToString() + "</td>");
                sb.AppendLine("</tr>");
            }


            sb.AppendLine("</table>");
            return sb.ToString();
        }
    }
}
