/*
 * Extends MessageObject with a string-keyed dictionary of Account objects, which is given at
 * construction and exposed read-only.
 */
using System.Collections.Generic;
using FIBUExport.Configuration;
using FIBUExport.Configuration.AccountFolder;

namespace FIBUExport.Common
{
    public class CreateMessage : MessageObject
    {
        private Dictionary<string, Account> missingAccounts;

        public CreateMessage(Classification classification, string title, string message, Dictionary<string, Account> missingAccounts)
            : base(classification, title, message)
        {
            // Stores the caller's dictionary reference and not a copy, so later changes by the
            // caller show through MissingAccounts.
            this.missingAccounts = missingAccounts;
        }
        public Dictionary<string, Account> MissingAccounts { get { return this.missingAccounts; } }

    }

}
