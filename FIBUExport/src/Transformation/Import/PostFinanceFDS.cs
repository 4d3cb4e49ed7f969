/*
 * Converts one or more XML reconciliation files into one comma-separated text file. Each input can
 * hold head elements in a fixed namespace, whose neighbouring detail records each give a TRX line,
 * followed by SET lines with summed fees and amounts. It can also hold reconciliation elements in
 * the root element's own namespace, each giving one further TRX line. The text of all inputs is
 * joined in input order and written once, replacing any existing output file.
 */
using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Configuration.ProductFolder;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.IO;
using System.Xml.Linq;

namespace FIBUExport.Transformation.Import
{
    internal class PostFinanceFDS : IFileConverter
    {
        public void Convert(string inputFile, string outputFile)
        {
            // The single-file overload wraps the path in an array and uses the same code path.
            Convert(new[] { inputFile }, outputFile);
        }

        public void Convert(IEnumerable<string> inputFiles, string outputFile)
        {
            string result = string.Empty;

            if (File.Exists(outputFile))
                File.Delete(outputFile);

            // Declared outside the file loop, so an input without an AcqID keeps the value read
            // from an earlier file.
            string tlkNr = string.Empty;

            Product product = new Product();

            foreach (string inputFile in inputFiles)
            {
                XDocument xdoc = new XDocument();
                xdoc = XDocument.Load(inputFile);
                XElement xroot = xdoc.Root;

                // These values are reset per file but not per record. A record lacking an element
                // therefore repeats the previous record's value in its TRX line.
                string TrxAmt = string.Empty;
                string AmtFee = string.Empty;
                string AmtSettlement = string.Empty;
                string AcqPayDate = string.Empty;
                string FDSBrand = string.Empty;
                string TrmID = string.Empty;
                string TrxTypeExt = string.Empty;
                string TrxAccept = string.Empty;
                string CurrC = string.Empty;
                string LocalDate = string.Empty;

                // The sums are not reset between head elements of one file, so each head's SET
                // lines carry the running totals of the file so far.
                double MCTrxAmt = 0;
                double MCAmtFee = 0;
                double VTrxAmt = 0;
                double VAmtFee = 0;
                double TrxAmt_Total = 0;
                double AmtFee_Total = 0;

                // Reconciliation elements are looked up in the root's namespace, while head and
                // detail elements use the fixed namespace declared below.
                XNamespace postfinanceFDS = xroot.Name.Namespace;
                XNamespace eft2000fds = "http://www.eftpos2000.ch";

                StringBuilder sbText = new StringBuilder(100000);

                foreach (XElement element in xdoc.Descendants(eft2000fds + "RAFHead"))
                {
                    var elements = element.Elements();

                    foreach (var ele in elements)
                    {
                        // The acquirer id feeds the brand lookup below and decides which SET
                        // layout is written.
                        if (ele.Name == eft2000fds + "AcqID")
                        {
                            tlkNr = ele.Value;
                        }
                    }

                    // The records of this head sit beside it, under the same parent (rafrsp).
                    foreach (XElement element2 in element.Parent.Descendants(eft2000fds + "bdrecdet"))
                    {
                        var elements2 = element2.Elements();

                        foreach (var ele in elements2)
                        {
                            if (ele.Name == eft2000fds + "TrxAmt")
                            {
                                // Minor units are turned into major units, so 12345 becomes
                                // 123.45. The result is kept as a string and parsed again for the
                                // sums, so both steps use the invariant culture.
                                TrxAmt = (System.Convert.ToDouble(ele.Value) / 100).ToString(CultureInfo.InvariantCulture);

                                // FDSBrand is set when a BrandID child is reached. If TrxAmt comes
                                // before BrandID in a record, the amount is summed under the
                                // previous record's brand, or in the default total for the first
                                // record.
                                switch (FDSBrand)
                                {
                                    case "MasterCard":
                                        MCTrxAmt += System.Convert.ToDouble(TrxAmt, CultureInfo.InvariantCulture);
                                        break;
                                    case "VISA":
                                        VTrxAmt += System.Convert.ToDouble(TrxAmt, CultureInfo.InvariantCulture);
                                        break;
                                    default:
                                        TrxAmt_Total += System.Convert.ToDouble(TrxAmt, CultureInfo.InvariantCulture);
                                        break;
                                }
                            }
                            if (ele.Name == eft2000fds + "AmtFee")
                            {
                                // A fee of 250 becomes "2.5" and is summed by brand in the same
                                // way as the transaction amount.
                                AmtFee = (System.Convert.ToDouble(ele.Value) / 100).ToString(CultureInfo.InvariantCulture);

                                switch (FDSBrand)
                                {
                                    case "MasterCard":
                                        MCAmtFee += System.Convert.ToDouble(AmtFee, CultureInfo.InvariantCulture);
                                        break;
                                    case "VISA":
                                        VAmtFee += System.Convert.ToDouble(AmtFee, CultureInfo.InvariantCulture);
                                        break;
                                    default:
                                        AmtFee_Total += System.Convert.ToDouble(AmtFee, CultureInfo.InvariantCulture);
                                        break;
                                }
                            }
                            if (ele.Name == eft2000fds + "AmtSettlement")
                            {
                                // The settlement amount is scaled but not summed; it appears only
                                // in TRX lines.
                                AmtSettlement = (System.Convert.ToDouble(ele.Value) / 100).ToString(CultureInfo.InvariantCulture);
                            }
                            if (ele.Name == eft2000fds + "AcqPayDate")
                            {
                                AcqPayDate = ele.Value;
                            }
                            if (ele.Name == eft2000fds + "TrxDate")
                            {
                                LocalDate = ele.Value;
                            }
                            if (ele.Name == eft2000fds + "BrandID")
                            {
                                // The brand is resolved from the product pool using the acquirer
                                // id and the BrandID value, read in the Base64 format.
                                FDSBrand = FibuSyncConfiguration.Instance.ProductPool.getProductByEp2(tlkNr, ele.Value, FormatEp2AID.Base64).Brand;
                            }
                            if (ele.Name == eft2000fds + "TrxCurrC")
                            {
                                // The numeric currency code is turned into its currency code; a
                                // non-numeric value makes int.Parse throw.
                                CurrC = Common.CurrencyHelper.GetCurrencyInfo(int.Parse(ele.Value)).CurrencyCode;
                            }
                            if (ele.Name == eft2000fds + "TrmID")
                            {
                                TrmID = ele.Value;
                            }
                            if (ele.Name == eft2000fds + "TrxTypeExt")
                            {
                                TrxTypeExt = ele.Value;
                            }
                            if (ele.Name == eft2000fds + "TrxAccept")
                            {
                                TrxAccept = ele.Value;
                            }
                        }
                        // TRX columns: record type, pay date, fee, settlement amount, transaction
                        // amount, brand, transaction date, currency, terminal, transaction type,
                        // acceptance.
                        sbText.AppendFormat(@"{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10}", "TRX", AcqPayDate, AmtFee, AmtSettlement, TrxAmt, FDSBrand, LocalDate, CurrC, TrmID, TrxTypeExt, TrxAccept);
                        sbText.AppendLine();
                    }

                    // For this acquirer id, two SET lines carry the sums of the two brands matched
                    // by the switch, and the default totals are not written. Otherwise one SET
                    // line carries only the default totals, under the last brand seen. Either way
                    // the fee sum goes in the third column, the amount sum in the fourth, "0" in
                    // the fifth, and the currency is fixed to CHF.
                    if (tlkNr == "00000000002")
                    {
                        sbText.AppendFormat(@"{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10}", "SET", AcqPayDate, MCAmtFee.ToString(CultureInfo.InvariantCulture), MCTrxAmt.ToString(CultureInfo.InvariantCulture), "0", "Mastercard", AcqPayDate, "CHF", "", "", "");
                        sbText.AppendLine();
                        sbText.AppendFormat(@"{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10}", "SET", AcqPayDate, VAmtFee.ToString(CultureInfo.InvariantCulture), VTrxAmt.ToString(CultureInfo.InvariantCulture), "0", "Visa", AcqPayDate, "CHF", "", "", "");
                        sbText.AppendLine();
                    }
                    else
                    {
                        sbText.AppendFormat(@"{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10}", "SET", AcqPayDate, AmtFee_Total.ToString(CultureInfo.InvariantCulture), TrxAmt_Total.ToString(CultureInfo.InvariantCulture), "0", FDSBrand, AcqPayDate, "CHF", "", "", "");
                        sbText.AppendLine();
                    }
                }

                // Brands here are resolved with a fixed acquirer id instead of tlkNr. Fee,
                // settlement amount, currency and acceptance are never set in this loop, so they
                // carry over from the head section of the same file.
                foreach (XElement element in xdoc.Descendants(postfinanceFDS + "EPayReconciliation"))
                {
                    var elements = element.Elements();

                    foreach (var ele in elements)
                    {
                        if (ele.Name == postfinanceFDS + "MerchantId")
                        {
                            TrmID = ele.Value;
                        }
                        if (ele.Name == postfinanceFDS + "Aid")
                        {
                            FDSBrand = FibuSyncConfiguration.Instance.ProductPool.getProductByEp2("00000000004", ele.Value, FormatEp2AID.Base64).Brand;
                        }
                        if (ele.Name == postfinanceFDS + "TrxTimestamp")
                        {
                            // The first eight characters of the timestamp become the transaction
                            // date; a shorter value makes Substring throw.
                            LocalDate = ele.Value.Substring(0, 8);
                        }
                        if (ele.Name == postfinanceFDS + "TrxType")
                        {
                            TrxTypeExt = ele.Value;
                        }
                        if (ele.Name == postfinanceFDS + "AcqPayDate")
                        {
                            AcqPayDate = ele.Value;
                        }

                        if (ele.Name == postfinanceFDS + "TrxAmount")
                        {
                            var elements2 = ele.Elements();
                            foreach (var element2 in elements2)
                            {
                                if (element2.Name == postfinanceFDS + "Amount")
                                {
                                    // This amount is copied as written, without the division by
                                    // 100 applied in the head section.
                                    TrxAmt = element2.Value;
                                }
                            }
                        }
                    }
                    sbText.AppendFormat(@"{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10}", "TRX", AcqPayDate, AmtFee, AmtSettlement, TrxAmt, FDSBrand, LocalDate, CurrC, TrmID, TrxTypeExt, TrxAccept);
                    sbText.AppendLine();
                }

                // Each file's text is appended in input order; nothing is written until every
                // input has been read.
                result += sbText.ToString();
            }

            // Encoding.Default depends on the runtime and system settings, so the output bytes can
            // differ between machines.
            StreamWriter sw = new StreamWriter(outputFile, false, Encoding.Default);
            sw.Write(result);
            sw.Flush();
            sw.Close();
        }

        private class ParsedLineRecord
        {
            public DateTime Date { get; set; }
            public string Line { get; set; }
            public string[] Column { get; set; }
            public int BatchKey { get; set; }
            public int SettleKey { get; set; }
        }
    }
}
