/*
 * Builds once a list pairing each attributed TransactionTypeExtension member with its transaction
 * functions bit and EMV transaction type, then answers whether that bit is set in a bitmap. The
 * static constructor fills the list by reflection before any lookup runs; members without the
 * attribute get no entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Helpers.TransactionTypeMapping
{
    /// <summary>
    /// Facilities to map between <see cref="TransactionTypeExtension"/> enum values and the associated bitmap and
    /// EMV transaction type
    /// </summary>
    public class TransactionTypeExtensionDefinition
    {
        public TransactionTypeExtension TransactionTypeExtension { get; }

        public long TransactionFunctionsBit { get; }

        public byte EmvTransactionType { get; }

        public TransactionTypeExtensionDefinition(TransactionTypeExtension transactionTypeExtension, long transactionFunctionsBit, byte emvTransactionType)
        {
            TransactionTypeExtension = transactionTypeExtension;
            TransactionFunctionsBit = transactionFunctionsBit;
            EmvTransactionType = emvTransactionType;
        }
    }

    /// <summary>
    /// Transaction Type Extension Lookup mechanism
    /// </summary>
    public static class TransactionTypeExtensionLookup
    {
        /// <summary>
        /// Written only by the static constructor, then only read.
        /// </summary>
        private static readonly List<TransactionTypeExtensionDefinition> DefinitionCollection;

        static TransactionTypeExtensionLookup()
        {
            DefinitionCollection = new List<TransactionTypeExtensionDefinition>();

            foreach (TransactionTypeExtension tte in Enum.GetValues(typeof(TransactionTypeExtension)).Cast<TransactionTypeExtension>())
            {
                // Reads the attribute from the enum field named after the value; when several are
                // present only the first is used.
                object[] attrs = typeof(TransactionTypeExtension).GetMember(tte.ToString()).First().GetCustomAttributes(typeof(TransactionTypeExtensionAttribute), false);

                if (attrs.Any())
                {
                    var attr = (TransactionTypeExtensionAttribute)attrs.First();

                    DefinitionCollection.Add(new TransactionTypeExtensionDefinition(tte, attr.TransactionFunctionsBit, attr.EmvTransactionType));
                }
            }
        }

        public static bool IsTransactionTypeExtensionSetInBitmap(TransactionTypeExtension transactionTypeExtension, long bitmap)
        {
            // A member without the attribute has no entry, so the lookup throws instead of
            // returning false.
            return IsTransactionTypeExtensionSetInBitmap(LookupByTransactionTypeExtension(transactionTypeExtension).TransactionFunctionsBit, bitmap);
        }

        public static bool IsTransactionTypeExtensionSetInBitmap(TransactionTypeExtension transactionTypeExtension, byte[] bitmap)
        {
            // A null array yields false; otherwise the bytes become a long with the first byte
            // least significant.
            return bitmap != null && IsTransactionTypeExtensionSetInBitmap(transactionTypeExtension, bitmap.ByteArrayToLongLSBFirst());
        }

        public static bool IsTransactionTypeExtensionSetInBitmap(long flag, long bitmap)
        {
            // Every bit of flag must be present: flag 0x6 with bitmap 0xE masks to 0x6, true; with
            // bitmap 0x4 it masks to 0x4, false. A zero flag always gives true.
            return flag == (flag & bitmap);
        }

        public static TransactionTypeExtensionDefinition LookupByTransactionTypeExtension(TransactionTypeExtension transactionTypeExtension)
        {
            // Single throws when no entry matches, and also when more than one does.
            return DefinitionCollection.Single(d => d.TransactionTypeExtension == transactionTypeExtension);
        }
    }
}
