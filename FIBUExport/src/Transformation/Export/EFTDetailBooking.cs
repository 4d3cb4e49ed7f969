/*
 * Expands the booking-text templates of EFT detail bookings. BuildText first runs the base rule
 * expansion, then replaces each '%' code with data from the booking. A booking may carry a
 * transaction, batch, settlement or reimbursement, and most codes try these in a fixed order,
 * taking the first that is set. GetProduct and GetBranch prefer the rule's own product or branch
 * and fall back to the booking's settlement. AcquirerName and EP2MerchantId return a value only
 * when every settlement or batch in scope agrees on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using FIBUExport.Configuration;
using FIBUExport.Configuration.Export.EFT;
using FIBUExport.Configuration.OrganizationFolder;
using FIBUExport.Configuration.ProductFolder;
using FIBUExport.Transformation.Import;

namespace FIBUExport.Transformation.Export
{
    public class EFTDetailBooking : DetailBooking
    {
        /// <summary>
        /// Passes both arguments to the base; the private eftDetailRule and eftBooking properties
        /// cast the base's detailRule and booking back to these EFT types.
        /// </summary>
        public EFTDetailBooking(EFTDetailRule detailRule, EFTBooking booking)
            : base(detailRule, booking) { }

        public CPBranch CPBranch
        {
            get { return eftDetailRule.CPBranch; }
        }

        public Product Product
        {
            get { return eftDetailRule.Product; }
        }

        private EFTDetailRule eftDetailRule
        {
            get { return (EFTDetailRule)detailRule; }
        }

        private EFTBooking eftBooking
        {
            get { return (EFTBooking)booking; }
        }

        /// <summary>
        /// Walks the expanded text one character at a time, copying plain characters and replacing
        /// each '%' plus the next character with booking data. Example: "%i-%x" on a transaction
        /// booking with id T and sequence counter 42 yields "T-00000042".
        /// </summary>
        public override string BuildText(string value)
        {
            // The base expansion runs first, so its output is also scanned for '%' codes.
            value = BuildRuleText(value);

            string ret = string.Empty;

            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '%')
                {
                    i++;
                    // A lone '%' at the very end discards everything built so far and yields an
                    // empty string.
                    if (i == value.Length) return string.Empty;

                    // Lower-casing makes codes case-insensitive, so %D and %d both give the
                    // booking date.
                    char c = value.ToLower()[i];

                    switch (c)
                    {
                        // '%%' emits a literal percent sign.
                        case '%':
                            ret += "%";
                            break;
                        case 'a':
                            ret += AcquirerName;
                            break;
                        case 'b':
                            if (GetBranch() != null) 
                                ret += GetBranch().FilialNummer;
                            break;
                        case 'c':
                            // The count comes from the most specific source that is set:
                            // transaction array length, then batch count, then settlement count,
                            // else the reimbursement's settlement count, which assumes
                            // Reimbursement is set when nothing else is.
                            if (eftBooking.Transactions != null)
                                ret += eftBooking.Transactions.Length;
                            else if (eftBooking.Batch != null)
                                ret += eftBooking.Batch.TransactionCount;
                            else if (eftBooking.Settlement != null)
                                ret += eftBooking.Settlement.TransactionCount;
                            else
                                ret += eftBooking.Reimbursement.SettlementCount;
                            break;
                        case 'd':
                            ret += eftBooking.BookingDate.ToString("dd.MM.yyyy");
                            break;
                        case 'e':
                            ret += eftBooking.Reimbursement.ReimbursementExportSeq;
                            break;
                        // Codes 'f', 'k', 'l' and 'q' are consumed and produce no text.
                        case 'f':
                            break;
                        case 'g':
                            // Appends a comma-terminated label for each active grouping; the trim
                            // after the switch removes the final comma.
                            if (eftBooking.GroupBranches)
                                ret += Resources.Resource.GetString("S944") + ",";
                            if (eftBooking.GroupProducts)
                                ret += Resources.Resource.GetString("S211") + ",";
                            break;
                        case 'h':
                            if (eftBooking.Transaction != null)
                                ret += eftBooking.Transaction.AdditionalMerchantData;
                            break;
                        case 'i':
                            // Uses the identifier of the most specific object that is set, in the
                            // order transaction, batch, settlement, reimbursement.
                            if (eftBooking.Transaction != null)
                                ret += eftBooking.Transaction.TransactionId;
                            else if (eftBooking.Batch != null)
                                ret += eftBooking.Batch.BatchId;
                            else if (eftBooking.Settlement != null)
                                ret += eftBooking.Settlement.SettlementId;
                            else
                                ret += eftBooking.Reimbursement.ReimbursementId;
                            break;
                        case 'j':
                            // Only transaction bookings carry a retrieval number.
                            if (eftBooking.Transaction != null)
                                ret += eftBooking.Transaction.RetrievalNumber;
                            break;
                        case 'k':
                            break;
                        case 'l':
                            break;
                        case 'm':
                            ret += EP2MerchantId;
                            break;
                        case 'n':
                            if (GetBranch() != null) ret += GetBranch().Caption;
                            break;
                        case 'o':
                            ret += booking.Posting.ToString();
                            break;
                        case 'p':
                            // Without a resolved product, lists the brands of all reimbursement
                            // products, each followed by a comma; the trim after the switch strips
                            // the last one.
                            if (GetProduct() != null)
                                ret += GetProduct().Brand;
                            else
                            {
                                foreach (Product item in eftBooking.Reimbursement.ProductList)
                                    ret += item.Brand + ",";
                                ret.TrimEnd(',');
                            }
                            break;
                        case 'q':
                            break;
                        case 'r':
                            ret += eftBooking.Reimbursement.RemibursementRN;
                            break;
                        case 's':
                            ret += eftBooking.AmountSource.ToString();
                            break;
                        case 't':
                            ret += DateTime.Now.ToString("dd.MM.yyyy");
                            break;
                        case 'u':
                            if (eftBooking.Batch != null)
                                ret += eftBooking.Batch.TerminalId;
                            break;
                        case 'v':
                            ret += eftBooking.BookingDate.ToString("dd.MM.yyyy");
                            break;
                        case 'w':
                            // 'w' and 'y' fall through transaction, batch and settlement and add
                            // nothing for a reimbursement-only booking.
                            if (eftBooking.Transaction != null)
                                ret += eftBooking.Transaction.Ep2ContractPNo;
                            else if (eftBooking.Batch != null)
                                ret += eftBooking.Batch.Ep2ContractPNo; 
                            else if (eftBooking.Settlement != null)
                                ret += eftBooking.Settlement.Ep2ContractPNo;
                            break;
                        case 'x':
                            if (eftBooking.Transaction != null)
                                ret += eftBooking.Transaction.Ep2TrxSeqCnt.ToString("D8");
                            break;
                        case 'y':
                            if (eftBooking.Transaction != null)
                                ret += eftBooking.Transaction.Ep2SettleID;
                            else if (eftBooking.Batch != null)
                                ret += eftBooking.Batch.Ep2SettleID;
                            else if (eftBooking.Settlement != null)
                                ret += eftBooking.Settlement.Ep2SettleID;
                            break;
                        case 'z':
                            if (eftBooking.Settlement != null)
                                ret += eftBooking.Settlement.CentralId;
                            break;
                        case '1':
                            // Codes 1 to 3 read reimbursement fields directly and assume a
                            // reimbursement booking.
                            ret += eftBooking.Reimbursement.POSType;
                            break;
                        case '2':
                            ret += eftBooking.Reimbursement.AccountingPeriod;
                            break;
                        case '3':
                            ret += eftBooking.Reimbursement.AccountingCompany;
                            break;
                        case '4':
                            if (eftBooking.Transaction != null)
                                ret += eftBooking.Transaction.Department;
                            break;
                        case '5':
                            if (eftBooking.Transaction != null)
                                ret += eftBooking.Transaction.AccountingOffice;
                            break;
                        case '6':
                            // The guard tests Transaction; Batch then returns the transaction's batch.
                            if (eftBooking.Transaction != null)
                                ret += eftBooking.Batch.ExtTerminalId;
                            break;
                        case '7':
                            if (eftBooking.Transaction != null)
                                ret += eftBooking.Transaction.PaymentType;
                            break;
                        case '8':
                            if (eftBooking.Transaction != null)
                                ret += eftBooking.Transaction.RefNumber;
                            break;
                        default:
                            break;
                    }

                    // After every code, spaces and commas are stripped from both ends of the whole
                    // text built so far. An empty substitution or a trailing list separator then
                    // leaves no stray ", " at the end, but leading spaces or commas from the
                    // template are dropped too.
                    ret = ret.Trim(" ,".ToCharArray());
                }
                else
                    ret += value[i];
            }

            // Each match of BuildTextRegEx becomes a space, then every whitespace run collapses to
            // one space, so "A  \t B" becomes "A B".
            return Regex.Replace(Regex.Replace(ret, BuildTextRegEx, " "), "[\\s]+", " ");
        }

        /// <summary>
        /// Product precedence: the rule's product, then the product of the batch's settlement, then
        /// the settlement's product. It is null for reimbursement-only bookings, where callers fall
        /// back to the reimbursement's products or settlements.
        /// </summary>
        private Product GetProduct()
        {
            if (Product != null) 
                return Product;
            else if (eftBooking.Batch != null) 
                return eftBooking.Batch.Settlement.Product;
            else if (eftBooking.Settlement != null) 
                return eftBooking.Settlement.Product;
            else
                return null;
        }

        /// <summary>
        /// Branch precedence: the rule's branch, then the settlement's location; when this is null,
        /// codes 'b' and 'n' add nothing.
        /// </summary>
        private CPBranch GetBranch()
        {
            if (CPBranch != null)
                return CPBranch;
            else if (eftBooking.Settlement != null)
                return eftBooking.Settlement.Location;
            else
                return null;
        }

        /// <summary>
        /// When no product resolves, returns the one acquirer shared by all reimbursement
        /// settlements. Settlements from acquirers A, A give A; A and B, or no settlements at all,
        /// give an empty string.
        /// </summary>
        private string AcquirerName
        {
            get
            {
                Product product = GetProduct();
                if (product != null)
                    return product.AcquirerName;
                else
                {
                    var groupByAcquirers = eftBooking.Reimbursement.Settlements.GroupBy(x => x.Product.AcquirerName);

                    if (groupByAcquirers.Count() == 1)
                        return groupByAcquirers.First().Key;
                    else
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Prefers the booking's batch, then the transaction's batch. Otherwise it checks every
        /// batch of the settlement, or of all reimbursement settlements, and returns the id only if
        /// all of them match, else an empty string.
        /// </summary>
        private string EP2MerchantId
        {
            get
            {
                if (eftBooking.Batch != null)
                    return eftBooking.Batch.EP2MerchantId;
                else if (eftBooking.Transaction != null)
                    return eftBooking.Transaction.Batch.EP2MerchantId;
                else
                {
                    List<Settlement> tmp = new List<Settlement>();
                    // A lone settlement is wrapped in a list so the same comparison loop covers
                    // both cases.
                    if (eftBooking.Settlement != null) tmp.Add(eftBooking.Settlement); else tmp = eftBooking.Reimbursement.Settlements;
                    // The reference id comes from the first batch of the first settlement in
                    // scope, so both lists must be non-empty.
                    string ret = tmp.First().Batches.First().EP2MerchantId;
                    foreach(Settlement set in tmp)
                        foreach (Batch batch in set.Batches)
                            if (batch.EP2MerchantId != ret) return string.Empty;

                    return ret;
                }

            }
        }
    }
}
