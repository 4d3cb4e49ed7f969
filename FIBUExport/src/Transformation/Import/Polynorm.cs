/*
 * Reads semicolon-delimited export records, adds up amounts per branch and date, and writes one
 * summary line for each nonzero total to an output file. Records whose first field is "20" feed
 * two tax totals. Records whose first field is "30" feed one total per payment type. A record
 * whose first field starts with "EOF" flushes whatever is still pending, and all other records are
 * ignored. Each record type keeps its current key (branch in column 2, date in column 7) in
 * instance fields; when the key changes, the previous key's totals are written and zeroed before
 * the new record is added. All output is collected in a StringBuilder and written only after every
 * input file has been read, and because totals and keys are fields that Convert never resets, a
 * group can span input files and even separate calls on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace FIBUExport.Transformation.Import
{
    /// <summary>
    /// All grouping state lives in instance fields shared by both Convert overloads, so calls
    /// running at the same time on one instance would work on the same totals and keys.
    /// </summary>
    public class Polynorm : IFileConverter
    {
        /// <summary>
        /// Split cuts every record at each semicolon with no quoting rules. Quotes are stripped
        /// before splitting rather than honoured, so a semicolon inside a quoted value still splits
        /// it.
        /// </summary>
        char seperator = ';'; //Delimiter
        string dateFormat = "yyyy-MM-dd";
        /// <summary>
        /// Branch (column 2) of the "20" group being accumulated. It is empty until the first "20"
        /// record, and that emptiness is what stops a flush on the first key change.
        /// </summary>
        string filiale10 = string.Empty;
        /// <summary>
        /// Branch (column 2) of the "30" group being accumulated. It plays the same role as
        /// filiale10 but for payment records, so the two record types are grouped independently.
        /// </summary>
        string filiale30 = string.Empty;
        /// <summary>
        /// Fills the fourth field of every output line except the EUR cash line. Both record types
        /// set it to "CHF" whenever they start a new group, and both read it.
        /// </summary>
        string currency = string.Empty;
        /// <summary>
        /// Set from column 20 on every "20" key change, so it holds the tax type of the first
        /// record of the current group.
        /// </summary>
        string mwsttype = string.Empty;
        /// <summary>
        /// Date (column 7) of the current "20" group, kept as raw text and copied into output
        /// unchanged; no date parsing or reformatting takes place.
        /// </summary>
        string date = string.Empty;
        string paytype = string.Empty;
        /// <summary>
        /// Sum of column 24 over "20" records with column 6 equal to "1" whose column 20 is
        /// anything other than "112" or "325". It is written with code "311".
        /// </summary>
        private decimal mwstbetrag2 = decimal.Zero;
        /// <summary>
        /// Sum of column 24 over "20" records with column 6 equal to "1" and column 20 equal to
        /// "112" or "325". It is written with code "312". Both tax totals start at zero and are
        /// zeroed after each flush.
        /// </summary>
        private decimal mwstbetrag = decimal.Zero;

        /// <summary>
        /// Per-payment-type totals of the current "30" group, one for each recognised column 10
        /// code, with code 1 (cash) split by the currency in column 11. Each total is written as
        /// its own line and then zeroed.
        /// </summary>
        private decimal amountbarchf = decimal.Zero;
        private decimal amountbareur = decimal.Zero;
        private decimal amountamex = decimal.Zero;
        private decimal amountdine = decimal.Zero;
        private decimal amountmaestroch = decimal.Zero;
        private decimal amountpost = decimal.Zero;
        private decimal amountedc = decimal.Zero;
        private decimal amountvpay = decimal.Zero;
        private decimal amountmaster = decimal.Zero;
        private decimal amountvisa = decimal.Zero;
        private decimal amountcup = decimal.Zero;
        private decimal amountgut = decimal.Zero;
        private decimal amountbon = decimal.Zero;
        private decimal amountreka = decimal.Zero;
        private decimal amountsbb = decimal.Zero;
        private decimal amountfremd = decimal.Zero;
        private decimal amountkunde = decimal.Zero;
        private decimal amountbest = decimal.Zero;
        private decimal amounttick = decimal.Zero;
        private decimal amountlunchp = decimal.Zero;
        private decimal amountlunchk = decimal.Zero;
        private decimal amounteatch = decimal.Zero;
        private decimal amountvelogourmet = decimal.Zero;
        private decimal amountrailclean = decimal.Zero;
        private decimal amountsorrybonsbb = decimal.Zero;
        private decimal amountsbbfastlane = decimal.Zero;
        private decimal amountbaslerkb = decimal.Zero;
        private decimal amounteftkorrektur = decimal.Zero;
        /// <summary>
        /// Declared last, but written between V-Pay and Mastercard, because output order follows
        /// the flush code and not the field order.
        /// </summary>
        private decimal amounttwint = decimal.Zero;

        /// <summary>
        /// Date (column 7) of the current "30" group. It starts as null, so the first "30" record
        /// always differs and takes the key-change branch; filiale30 is still empty at that point,
        /// so nothing is flushed.
        /// </summary>
        string date_save;

        /// <summary>
        /// Single-file entry point that wraps the path in an array, so both overloads share one
        /// code path and the same instance state.
        /// </summary>
        public void Convert(string inputFile, string outputFile)
        {
            Convert(new[] { inputFile }, outputFile);
        }

        /// <summary>
        /// Handles the files in the given order as one continuous record stream. A file boundary
        /// does not flush, so a group whose key carries on into the next file keeps accumulating.
        /// </summary>
        public void Convert(IEnumerable<string> inputFiles, string outputFile)
        {
            // Removes the old output first. Writing happens only at the end, so an exception while
            // reading or parsing leaves no output file at all.
            if (File.Exists(outputFile))
                File.Delete(outputFile);
            // Collects every output line in memory; nothing reaches disk until all files have been
            // read.
            StringBuilder sb = new StringBuilder();

            foreach (var inputFile in inputFiles)
            {
                string line = string.Empty;

                // Reads as ASCII, so every byte above 0x7F decodes to '?'. Branch or date text
                // containing such characters changes before it is compared or copied to output.
                using (StreamReader sr = new StreamReader(inputFile, Encoding.ASCII))
                while ((line = sr.ReadLine()) != null)
                {
                    //Remove Hochkomma
                    line = line.Replace("\"", "");
                    // Quotes were removed first, so "20" and 20 compare the same. Example:
                    // "20";"X";"B1" becomes 20;X;B1 and splits into 20, X and B1.
                    string[] lineparam = line.Split(seperator);
                    // Dispatches on the record type in column 0. Only "20", "30" and values
                    // beginning with "EOF" do anything.
                    switch (lineparam[0])
                    {
                        // Tax totals per branch and date. Every "20" record needs at least 21
                        // fields, because columns 2, 7, 6 and 20 are always read; column 24 is
                        // read only when column 6 is "1".
                        case "20": // GL accounting

                            // Key-change test: a different branch or date closes the current
                            // group. Example: branch A on D1 has a record with column 20 = 112 and
                            // amount 10.50, then one with column 20 = 200 and amount 2.00; a
                            // following branch B record makes this true and writes
                            // 20;D1;A;CHF;312;10.50;2050001 and 20;D1;A;CHF;311;2.00;2050001.
                            if (filiale10 != lineparam[2] || date != lineparam[7])
                            {
                                //Write AL Data to File
                                if (filiale10 != string.Empty)
                                {
                                    // A zero total writes no line, so a group with no qualifying
                                    // amounts, or whose amounts cancel out, leaves nothing in
                                    // output.
                                    if (mwstbetrag != decimal.Zero)
                                    {
                                        // Output layout is record type, date, branch, currency,
                                        // tax code, total and account. string.Format renders the
                                        // decimal in the current culture and keeps its stored
                                        // scale, so 10.50 stays 10.50 and is not shortened to
                                        // 10.5.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "20", date, filiale10, currency, "312", mwstbetrag, "2050001"));
                                    }
                                    // Zeroing happens before the new key is stored, so the
                                    // previous group's amounts never carry into the next group.
                                    mwstbetrag = decimal.Zero;
                                    if (mwstbetrag2 != decimal.Zero)
                                    {
                                        // Code 311 carries the total for every column 20 value
                                        // other than 112 and 325, including an empty one.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "20", date, filiale10, currency, "311", mwstbetrag2, "2050001"));
                                    }
                                    mwstbetrag2 = decimal.Zero;
                                }

                                currency = "CHF";
                                mwsttype = lineparam[20];

                                // The new key is stored only after the flush above, because the
                                // flush writes date and filiale10 and must still see the old
                                // group's values.
                                filiale10 = lineparam[2];
                                date = lineparam[7];

                                //correct
                                if (lineparam[20] == "112" || lineparam[20] == "325")
                                {
                                    // The record that opens the new group is added here too, so
                                    // its amount is not lost. This repeats the accumulation in the
                                    // else branch below, and both copies must change together.
                                    if (lineparam[6] == "1")
                                    {
                                        // decimal.Parse uses the current culture, so the decimal
                                        // separator in column 24 must match it. An empty or
                                        // non-numeric value throws FormatException and ends the
                                        // whole conversion with no output written.
                                        mwstbetrag += decimal.Parse(lineparam[24]);
                                    }
                                }
                                //taxcorrect
                                else
                                {
                                    if (lineparam[6] == "1")
                                    {
                                        mwstbetrag2 += decimal.Parse(lineparam[24]);
                                    }
                                }
                            }
                            else
                            {
                                //correct
                                if (lineparam[20] == "112" || lineparam[20] == "325")
                                {
                                    // Same key, so the record is only accumulated. Records whose
                                    // column 6 is not "1" add nothing, but they still take part in
                                    // the key test above.
                                    if (lineparam[6] == "1")
                                    {
                                        mwstbetrag += decimal.Parse(lineparam[24]);
                                    }
                                }
                                //taxcorrect
                                else
                                {
                                    if (lineparam[6] == "1")
                                    {
                                        mwstbetrag2 += decimal.Parse(lineparam[24]);
                                    }
                                }
                            }
                            break;

                        // Payment totals per branch and date, keyed by filiale30 and date_save
                        // separately from the "20" key. Lines of the two kinds therefore appear in
                        // output in the order their keys change.
                        case "30": // Zahlungseingänge

                            // Same key-change rule as for "20" records, using this record type's
                            // own key fields.
                            if (filiale30 != lineparam[2] || date_save != lineparam[7])
                            {
                                //Write AR Data to File
                                if (filiale30 != string.Empty)
                                {
                                    // The flush writes at most one line per total, in this fixed
                                    // order. Types mapped to the same account (9980005 is used by
                                    // six of them) still produce separate lines with their own
                                    // labels.
                                    if (amountbarchf != decimal.Zero)
                                    {
                                        // Fed by column 10 code 1 with column 11 equal to "CHF".
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Bar", amountbarchf, "1014017"));
                                    }
                                    amountbarchf = decimal.Zero;

                                    if (amountbareur != decimal.Zero)
                                    {
                                        // The EUR cash line writes the literal "EUR" in place of
                                        // currency and uses its own account; it is fed by code 1
                                        // with column 11 equal to "EUR".
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, "EUR", "Bar", amountbareur, "1014018"));
                                    }
                                    amountbareur = decimal.Zero;

                                    if (amountamex != decimal.Zero)
                                    {
                                        // Fed by column 10 code 6; the total is named amountamex
                                        // but is written with the label "Elvibex".
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Elvibex", amountamex, "9980013"));
                                    }
                                    amountamex = decimal.Zero;
                                    if (amountdine != decimal.Zero)
                                    {
                                        // Fed by code 7, and shares account 9980017 with the CUP
                                        // line below.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Diners", amountdine, "9980017"));
                                    }
                                    amountdine = decimal.Zero;
                                    if (amountmaestroch != decimal.Zero)
                                    {
                                        // Fed by code 10.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Maestro ch", amountmaestroch, "9980009"));
                                    }
                                    amountmaestroch = decimal.Zero;
                                    if (amountpost != decimal.Zero)
                                    {
                                        // Fed by code 11.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Postcard", amountpost, "9980010"));
                                    }
                                    amountpost = decimal.Zero;

                                    if (amountedc != decimal.Zero)
                                    {
                                        // Fed by code 13 (amountedc). It goes to the same account
                                        // as "Maestro ch" but as a separate line with its own
                                        // label.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Maestro int", amountedc, "9980009"));
                                    }
                                    amountedc = decimal.Zero;
                                    if (amountvpay != decimal.Zero)
                                    {
                                        // Fed by code 14, and shares account 9980007 with the Visa
                                        // line.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "V-Pay", amountvpay, "9980007"));
                                    }
                                    amountvpay = decimal.Zero;

                                    if (amounttwint != decimal.Zero)
                                    {
                                        // Fed by code 16.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Twint", amounttwint, "9980024"));
                                    }
                                    amounttwint = decimal.Zero;

                                    if (amountmaster != decimal.Zero)
                                    {
                                        // Fed by code 20.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Mastercard", amountmaster, "9980008"));
                                    }
                                    amountmaster = decimal.Zero;
                                    if (amountvisa != decimal.Zero)
                                    {
                                        // Fed by code 21.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Visa", amountvisa, "9980007"));
                                    }
                                    amountvisa = decimal.Zero;
                                    if (amountcup != decimal.Zero)
                                    {
                                        // Fed by code 27.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "CUP", amountcup, "9980017"));
                                    }
                                    amountcup = decimal.Zero;

                                    if (amountgut != decimal.Zero)
                                    {
                                        // Fed by code 30.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Gutscheine", amountgut, "9980005"));
                                    }
                                    amountgut = decimal.Zero;
                                    if (amountbon != decimal.Zero)
                                    {
                                        // Fed by code 54.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Boncard", amountbon, "9980016"));
                                    }
                                    amountbon = decimal.Zero;
                                    if (amountreka != decimal.Zero)
                                    {
                                        // Fed by code 55.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Reka", amountreka, "9980011"));
                                    }
                                    amountreka = decimal.Zero;

                                    if (amountsbb != decimal.Zero)
                                    {
                                        // Fed by code 56.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "SBB", amountsbb, "9980014"));
                                    }
                                    amountsbb = decimal.Zero;
                                    if (amountfremd != decimal.Zero)
                                    {
                                        // Fed by code 61.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Fremdgutscheine", amountfremd, "9980005"));
                                    }
                                    amountfremd = decimal.Zero;

                                    if (amountkunde != decimal.Zero)
                                    {
                                        // Fed by code 62.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Kundenbestellung", amountkunde, "9980005"));
                                    }
                                    amountkunde = decimal.Zero;
                                    if (amountbest != decimal.Zero)
                                    {
                                        // Fed by code 63.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Bestellung Gutscheine", amountbest, "9980005"));
                                    }
                                    amountbest = decimal.Zero;

                                    if (amounttick != decimal.Zero)
                                    {
                                        // Fed by code 64.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Ticket Restaurant", amounttick, "9980005"));
                                    }
                                    amounttick = decimal.Zero;
                                    if (amountlunchp != decimal.Zero)
                                    {
                                        // Fed by code 65; the paper variant goes to 9980005, while
                                        // the card variant below goes to 9980012.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Lunch-Check Papier", amountlunchp, "9980005"));
                                    }
                                    amountlunchp = decimal.Zero;
                                    if (amountlunchk != decimal.Zero)
                                    {
                                        // Fed by code 66.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Lunch-Check Karte", amountlunchk, "9980012"));
                                    }
                                    amountlunchk = decimal.Zero;
                                    if (amounteatch != decimal.Zero)
                                    {
                                        // Fed by code 67.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Eat.ch", amounteatch, "9980019"));
                                    }
                                    amounteatch = decimal.Zero;

                                    if (amountvelogourmet != decimal.Zero)
                                    {
                                        // Fed by code 68. Velogourmet, RailClean, Basler
                                        // Kantonalbank and EFT Korrektur all use account 9980023.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Velogourmet", amountvelogourmet, "9980023"));
                                    }
                                    amountvelogourmet = decimal.Zero;
                                    if (amountrailclean != decimal.Zero)
                                    {
                                        // Fed by code 69.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "RailClean", amountrailclean, "9980023"));
                                    }
                                    amountrailclean = decimal.Zero;
                                    if (amountsorrybonsbb != decimal.Zero)
                                    {
                                        // Fed by code 77.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Sorry Bon SBB", amountsorrybonsbb, "9980021"));
                                    }
                                    amountsorrybonsbb = decimal.Zero;

                                    if (amountsbbfastlane != decimal.Zero)
                                    {
                                        // Fed by code 78.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "SBB Fast Lane", amountsbbfastlane, "9980022"));
                                    }
                                    amountsbbfastlane = decimal.Zero;
                                    if (amountbaslerkb != decimal.Zero)
                                    {
                                        // Fed by code 79.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Basler Kantonalbank", amountbaslerkb, "9980023"));
                                    }
                                    amountbaslerkb = decimal.Zero;

                                    if (amounteftkorrektur != decimal.Zero)
                                    {
                                        // Fed by code 81.
                                        sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "EFT Korrektur", amounteftkorrektur, "9980023"));
                                    }
                                    amounteftkorrektur = decimal.Zero;
                                }

                                currency = "CHF";
                                // As in the "20" case, the key fields are replaced only after the
                                // flush above has used them to label the old group's lines.
                                filiale30 = lineparam[2];
                                date_save = lineparam[7];

                                //buscahf
                                if(lineparam[6] == "1" & lineparam[10] == "1" & lineparam[11] == "CHF")
                                {
                                    // Cash is the only type read from column 12 and the only one
                                    // split by column 11; every other type takes its amount from
                                    // column 14. Because & does not short-circuit, column 11 is
                                    // read for every "30" record, so each record needs at least 12
                                    // fields.
                                    amountbarchf += decimal.Parse(lineparam[12]);
                                }

                                //buscaeur
                                if (lineparam[6] == "1" & lineparam[10] == "1" & lineparam[11] == "EUR")
                                {
                                    amountbareur += decimal.Parse(lineparam[12]);
                                }

                                //elvibex
                                if (lineparam[6] == "1" & lineparam[10] == "6")
                                {
                                    // Every test checks column 6 for "1" first in meaning, but
                                    // with & all comparisons run anyway. Column 10 holds distinct
                                    // codes, so one record adds to at most one total.
                                    amountamex += decimal.Parse(lineparam[14]);
                                }

                                //dine
                                if (lineparam[6] == "1" & lineparam[10] == "7")
                                {
                                    amountdine += decimal.Parse(lineparam[14]);
                                }

                                //maestroch
                                if (lineparam[6] == "1" & lineparam[10] == "10")
                                {
                                    amountmaestroch += decimal.Parse(lineparam[14]);
                                }

                                //post
                                if (lineparam[6] == "1" & lineparam[10] == "11")
                                {
                                    amountpost += decimal.Parse(lineparam[14]);
                                }

                                //edc
                                if (lineparam[6] == "1" & lineparam[10] == "13")
                                {
                                    amountedc += decimal.Parse(lineparam[14]);
                                }

                                //vpay
                                if (lineparam[6] == "1" & lineparam[10] == "14")
                                {
                                    amountvpay += decimal.Parse(lineparam[14]);
                                }

                                //twint 9980024
                                if (lineparam[6] == "1" & lineparam[10] == "16")
                                {
                                    // Codes are compared as text, so a value such as "016" or "
                                    // 16" matches no branch and its amount is not counted
                                    // anywhere.
                                    amounttwint += decimal.Parse(lineparam[14]);
                                }

                                //master
                                if (lineparam[6] == "1" & lineparam[10] == "20")
                                {
                                    amountmaster += decimal.Parse(lineparam[14]);
                                }

                                //visa
                                if (lineparam[6] == "1" & lineparam[10] == "21")
                                {
                                    amountvisa += decimal.Parse(lineparam[14]);
                                }

                                //cup
                                if (lineparam[6] == "1" & lineparam[10] == "27")
                                {
                                    amountcup += decimal.Parse(lineparam[14]);
                                }

                                //gut
                                if (lineparam[6] == "1" & lineparam[10] == "30")
                                {
                                    amountgut += decimal.Parse(lineparam[14]);
                                }

                                //bon
                                if (lineparam[6] == "1" & lineparam[10] == "54")
                                {
                                    amountbon += decimal.Parse(lineparam[14]);
                                }

                                //reka
                                if (lineparam[6] == "1" & lineparam[10] == "55")
                                {
                                    amountreka += decimal.Parse(lineparam[14]);
                                }

                                //sbb
                                if (lineparam[6] == "1" & lineparam[10] == "56")
                                {
                                    amountsbb += decimal.Parse(lineparam[14]);
                                }

                                //fremd
                                if (lineparam[6] == "1" & lineparam[10] == "61")
                                {
                                    amountfremd += decimal.Parse(lineparam[14]);
                                }

                                //kunde
                                if (lineparam[6] == "1" & lineparam[10] == "62")
                                {
                                    amountkunde += decimal.Parse(lineparam[14]);
                                }

                                //best
                                if (lineparam[6] == "1" & lineparam[10] == "63")
                                {
                                    amountbest += decimal.Parse(lineparam[14]);
                                }

                                //tick
                                if (lineparam[6] == "1" & lineparam[10] == "64")
                                {
                                    amounttick += decimal.Parse(lineparam[14]);
                                }
                                //lunchp
                                if (lineparam[6] == "1" & lineparam[10] == "65")
                                {
                                    amountlunchp += decimal.Parse(lineparam[14]);
                                }

                                //lunchk
                                if (lineparam[6] == "1" & lineparam[10] == "66")
                                {
                                    amountlunchk += decimal.Parse(lineparam[14]);
                                }

                                //eatch
                                if (lineparam[6] == "1" & lineparam[10] == "67")
                                {
                                    amounteatch += decimal.Parse(lineparam[14]);
                                }

                                //velogourmet
                                if (lineparam[6] == "1" & lineparam[10] == "68")
                                {
                                    amountvelogourmet += decimal.Parse(lineparam[14]);
                                }

                                //railclean
                                if (lineparam[6] == "1" & lineparam[10] == "69")
                                {
                                    amountrailclean += decimal.Parse(lineparam[14]);
                                }

                                //sorrybonsbb
                                if (lineparam[6] == "1" & lineparam[10] == "77")
                                {
                                    amountsorrybonsbb += decimal.Parse(lineparam[14]);
                                }

                                //sbbfastlane
                                if (lineparam[6] == "1" & lineparam[10] == "78")
                                {
                                    amountsbbfastlane += decimal.Parse(lineparam[14]);
                                }

                                //baslerkb
                                if (lineparam[6] == "1" & lineparam[10] == "79")
                                {
                                    amountbaslerkb += decimal.Parse(lineparam[14]);
                                }

                                //eftkorrektur
                                if (lineparam[6] == "1" & lineparam[10] == "81")
                                {
                                    // A column 10 code not listed here adds nothing, but the
                                    // record still counts for the key test.
                                    amounteftkorrektur += decimal.Parse(lineparam[14]);
                                }
                            }

                            else
                            {
                                //buscahf
                                if (lineparam[6] == "1" & lineparam[10] == "1" & lineparam[11] == "CHF")
                                {
                                    // Same key, so the record is only accumulated, using the same
                                    // code-to-total mapping as the key-change branch. A new
                                    // payment type must be added in both accumulation blocks and
                                    // in both flush blocks.
                                    amountbarchf += decimal.Parse(lineparam[12]);
                                }

                                //buscaeur
                                if (lineparam[6] == "1" & lineparam[10] == "1" & lineparam[11] == "EUR")
                                {
                                    amountbareur += decimal.Parse(lineparam[12]);
                                }

                                //elvibex
                                if (lineparam[6] == "1" & lineparam[10] == "6")
                                {
                                    amountamex += decimal.Parse(lineparam[14]);
                                }

                                //dine
                                if (lineparam[6] == "1" & lineparam[10] == "7")
                                {
                                    amountdine += decimal.Parse(lineparam[14]);
                                }

                                //maestroch
                                if (lineparam[6] == "1" & lineparam[10] == "10")
                                {
                                    amountmaestroch += decimal.Parse(lineparam[14]);
                                }

                                //post
                                if (lineparam[6] == "1" & lineparam[10] == "11")
                                {
                                    amountpost += decimal.Parse(lineparam[14]);
                                }

                                //edc
                                if (lineparam[6] == "1" & lineparam[10] == "13")
                                {
                                    amountedc += decimal.Parse(lineparam[14]);
                                }

                                //vpay
                                if (lineparam[6] == "1" & lineparam[10] == "14")
                                {
                                    amountvpay += decimal.Parse(lineparam[14]);
                                }

                                //twint 9980024
                                if (lineparam[6] == "1" & lineparam[10] == "16")
                                {
                                    amounttwint += decimal.Parse(lineparam[14]);
                                }

                                //master
                                if (lineparam[6] == "1" & lineparam[10] == "20")
                                {
                                    amountmaster += decimal.Parse(lineparam[14]);
                                }

                                //visa
                                if (lineparam[6] == "1" & lineparam[10] == "21")
                                {
                                    amountvisa += decimal.Parse(lineparam[14]);
                                }

                                //cup
                                if (lineparam[6] == "1" & lineparam[10] == "27")
                                {
                                    amountcup += decimal.Parse(lineparam[14]);
                                }

                                //gut
                                if (lineparam[6] == "1" & lineparam[10] == "30")
                                {
                                    amountgut += decimal.Parse(lineparam[14]);
                                }

                                //bon
                                if (lineparam[6] == "1" & lineparam[10] == "54")
                                {
                                    amountbon += decimal.Parse(lineparam[14]);
                                }

                                //reka
                                if (lineparam[6] == "1" & lineparam[10] == "55")
                                {
                                    amountreka += decimal.Parse(lineparam[14]);
                                }

                                // Code 56 feeds the SBB total, as in the key-change branch.
                                if (lineparam[6] == "1" & lineparam[10] == "56")
                                {
                                    amountsbb += decimal.Parse(lineparam[14]);
                                }

                                //fremd
                                if (lineparam[6] == "1" & lineparam[10] == "61")
                                {
                                    amountfremd += decimal.Parse(lineparam[14]);
                                }

                                //kunde
                                if (lineparam[6] == "1" & lineparam[10] == "62")
                                {
                                    amountkunde += decimal.Parse(lineparam[14]);
                                }

                                //best
                                if (lineparam[6] == "1" & lineparam[10] == "63")
                                {
                                    amountbest += decimal.Parse(lineparam[14]);
                                }

                                //tick
                                if (lineparam[6] == "1" & lineparam[10] == "64")
                                {
                                    amounttick += decimal.Parse(lineparam[14]);
                                }

                                //lunchp
                                if (lineparam[6] == "1" & lineparam[10] == "65")
                                {
                                    amountlunchp += decimal.Parse(lineparam[14]);
                                }

                                //lunchk
                                if (lineparam[6] == "1" & lineparam[10] == "66")
                                {
                                    amountlunchk += decimal.Parse(lineparam[14]);
                                }

                                //eatch
                                if (lineparam[6] == "1" & lineparam[10] == "67")
                                {
                                    amounteatch += decimal.Parse(lineparam[14]);
                                }

                                //velogourmet
                                if (lineparam[6] == "1" & lineparam[10] == "68")
                                {
                                    amountvelogourmet += decimal.Parse(lineparam[14]);
                                }

                                //railclean
                                if (lineparam[6] == "1" & lineparam[10] == "69")
                                {
                                    amountrailclean += decimal.Parse(lineparam[14]);
                                }

                                //sorrybonsbb
                                if (lineparam[6] == "1" & lineparam[10] == "77")
                                {
                                    amountsorrybonsbb += decimal.Parse(lineparam[14]);
                                }

                                //sbbfastlane
                                if (lineparam[6] == "1" & lineparam[10] == "78")
                                {
                                    amountsbbfastlane += decimal.Parse(lineparam[14]);
                                }

                                //baslerkb
                                if (lineparam[6] == "1" & lineparam[10] == "79")
                                {
                                    amountbaslerkb += decimal.Parse(lineparam[14]);
                                }

                                //eftkorrektur
                                if (lineparam[6] == "1" & lineparam[10] == "81")
                                {
                                    // A record with column 6 other than "1" falls through every
                                    // test in this block and changes no total.
                                    amounteftkorrektur += decimal.Parse(lineparam[14]);
                                }
                            }
                            // break ends this record; the next line of the current file, or the
                            // first line of the next file, is read next.
                            break;
                        // Every other record type lands here. Only those whose first field starts
                        // with "EOF" act, so a value such as "EOFX" also triggers the final flush.
                        default:
                            if (lineparam[0].StartsWith("EOF"))
                            {
                                //Write last AL Data to File
                                if (mwstbetrag != decimal.Zero)
                                {
                                    // Same layout and codes as the key-change flush, so the last
                                    // group's lines look like all the others.
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "20", date, filiale10, currency, "312", mwstbetrag, "2050001"));
                                }
                                mwstbetrag = decimal.Zero;

                                if (mwstbetrag2 != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "20", date, filiale10, currency, "311", mwstbetrag2, "2050001"));
                                }
                                mwstbetrag2 = decimal.Zero;

                                //Write last AR Data to File
                                if (amountbarchf != decimal.Zero)
                                {
                                    // Final flush of the "30" group, in the same order and format
                                    // as the key-change flush. An EOF before any "30" record
                                    // writes nothing here, because every total is still zero.
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Bar", amountbarchf, "1014017"));
                                }
                                amountbarchf = decimal.Zero;

                                if (amountbareur != decimal.Zero)
                                {
                                    // Again uses the literal "EUR" and account 1014018 instead of
                                    // currency.
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, "EUR", "Bar", amountbareur, "1014018"));
                                }
                                amountbareur = decimal.Zero;

                                if (amountamex != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Elvibex", amountamex, "9980013"));
                                }
                                amountamex = decimal.Zero;
                                if (amountdine != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Diners", amountdine, "9980017"));
                                }
                                amountdine = decimal.Zero;
                                if (amountmaestroch != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Maestro ch", amountmaestroch, "9980009"));
                                }
                                amountmaestroch = decimal.Zero;
                                if (amountpost != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Postcard", amountpost, "9980010"));
                                }
                                amountpost = decimal.Zero;

                                if (amountedc != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Maestro int", amountedc, "9980009"));
                                }
                                amountedc = decimal.Zero;
                                if (amountvpay != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "V-Pay", amountvpay, "9980007"));
                                }
                                amountvpay = decimal.Zero;

                                if (amounttwint != decimal.Zero)
                                {
                                    // Twint is written between V-Pay and Mastercard here too, so
                                    // both flush blocks produce the same line order.
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Twint", amounttwint, "9980024"));
                                }
                                amounttwint = decimal.Zero;

                                if (amountmaster != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Mastercard", amountmaster, "9980008"));
                                }
                                amountmaster = decimal.Zero;
                                if (amountvisa != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Visa", amountvisa, "9980007"));
                                }
                                amountvisa = decimal.Zero;
                                if (amountcup != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "CUP", amountcup, "9980017"));
                                }
                                amountcup = decimal.Zero;

                                if (amountgut != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Gutscheine", amountgut, "9980005"));
                                }
                                amountgut = decimal.Zero;
                                if (amountbon != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Boncard", amountbon, "9980016"));
                                }
                                amountbon = decimal.Zero;
                                if (amountreka != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Reka", amountreka, "9980011"));
                                }
                                amountreka = decimal.Zero;

                                if (amountsbb != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "SBB", amountsbb, "9980014"));
                                }
                                amountsbb = decimal.Zero;
                                if (amountfremd != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Fremdgutscheine", amountfremd, "9980005"));
                                }
                                amountfremd = decimal.Zero;

                                if (amountkunde != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Kundenbestellung", amountkunde, "9980005"));
                                }
                                amountkunde = decimal.Zero;
                                if (amountbest != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Bestellung Gutscheine", amountbest, "9980005"));
                                }
                                amountbest = decimal.Zero;

                                if (amounttick != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Ticket Restaurant", amounttick, "9980005"));
                                }
                                amounttick = decimal.Zero;
                                if (amountlunchp != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Lunch-Check Papier", amountlunchp, "9980005"));
                                }
                                amountlunchp = decimal.Zero;
                                if (amountlunchk != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Lunch-Check Karte", amountlunchk, "9980012"));
                                }
                                amountlunchk = decimal.Zero;
                                if (amounteatch != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Eat.ch", amounteatch, "9980019"));
                                }
                                amounteatch = decimal.Zero;

                                if (amountvelogourmet != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Velogourmet", amountvelogourmet, "9980023"));
                                }
                                amountvelogourmet = decimal.Zero;
                                if (amountrailclean != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "RailClean", amountrailclean, "9980023"));
                                }
                                amountrailclean = decimal.Zero;
                                if (amountsorrybonsbb != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Sorry Bon SBB", amountsorrybonsbb, "9980021"));
                                }
                                amountsorrybonsbb = decimal.Zero;

                                if (amountsbbfastlane != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "SBB Fast Lane", amountsbbfastlane, "9980022"));
                                }
                                amountsbbfastlane = decimal.Zero;
                                if (amountbaslerkb != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "Basler Kantonalbank", amountbaslerkb, "9980023"));
                                }
                                amountbaslerkb = decimal.Zero;

                                if (amounteftkorrektur != decimal.Zero)
                                {
                                    sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};{6}", "30", date_save, filiale30, currency, "EFT Korrektur", amounteftkorrektur, "9980023"));
                                }
                                // The key fields are left unchanged, so a later record with the
                                // same branch and date keeps adding to the zeroed totals. Those
                                // totals are written only by a later key change or EOF record.
                                amounteftkorrektur = decimal.Zero;
                            }
                            break;
                    }
                }
            }

            // Output is written with Encoding.Default rather than ASCII, so labels and copied text
            // use the platform's default encoding. Passing false means an existing file would be
            // overwritten, not appended to.
            StreamWriter sw = new StreamWriter(outputFile, false, Encoding.Default);
            // Writes the whole buffer in one call; if no record produced a line, the file is
            // created empty.
            sw.Write(sb.ToString());
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Groups a parsed date, the raw line and its split columns into one object.
        /// </summary>
        private class ParsedLineRecord
        {
            public DateTime Date { get; set; }
            public string Line { get; set; }
            public string[] Column { get; set; }
        }
    }
}
