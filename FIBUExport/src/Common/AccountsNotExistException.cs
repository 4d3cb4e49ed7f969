/*
 * Exception that carries the missing accounts, keyed by string, for a catcher to read through
 * MissingAccounts; the base exception message is left at its default.
 */
using System;
using System.Collections.Generic;
using FIBUExport.Configuration.AccountFolder;

namespace FIBUExport.Common
{
    public class AccountsNotExistException : Exception
    {
        Dictionary<string, Account> missingAccounts;

        public AccountsNotExistException(Dictionary<string, Account> missingAccounts)
        {
            this.missingAccounts = missingAccounts;
        }

        public Dictionary<string, Account> MissingAccounts
        {
            get
            {
                return missingAccounts;
            }
        }
    }
}
