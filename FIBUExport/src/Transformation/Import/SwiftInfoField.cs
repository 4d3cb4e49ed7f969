/*
 * Parses the bank's free-text booking information into named parts. The source is one of three: an
 * MT940 ":86:" field split on '?', an "NS:" block split into lines, or a camt.053 entry read
 * through XML elements. The text constructor takes the transaction code from the three characters
 * after "86:". For codes below 900 it pulls numbered subfields through getFieldByKey, and the
 * "NS:" branch uses the same helper with its own key ranges. The XML constructor instead joins
 * element values into the same fields. Each variant fills only the fields it finds, and everything
 * else stays an empty string.
 */
using System;
using System.Linq;
using FIBUExport.Common;
using System.Xml.Linq;

namespace FIBUExport.Transformation.Import
// ReSharper restore CheckNamespace
{
    /// <summary>
    ///86: - 3!n - Geschaeftsvorfall-Code, followed by '?'-separated fields
    ///00 = Buchungstext
    ///10 = Primanoten-Nr.
    ///20-29 = Verwendungszweck
    ///30 = Bank Code
    ///31 = Account No.
    ///32-33 = Name of account
    ///34 = Textschluessel-Ergaenzung
    ///60-63 = Verwendungszweck 2
    /// </summary>

    public class SwiftInfoField
    {
        #region properties
        private bool isStructured;
        /// <summary>
        /// 999 is kept when no numeric code is read, or is set back after a failed structured
        /// parse.
        /// </summary>
        private int gvc = 999;
        private char splitCharacter = '?';
        private string unstructuredInfoMessage = string.Empty;
        /// <summary>
        /// Holds the message with its line breaks; unstructuredInfoMessage is the same text with
        /// them removed.
        /// </summary>
        private string unstructuredInfoMessageWithLines = string.Empty;
        private string buchungsText = string.Empty;
        private string primanotenNr = string.Empty;
        private string verwendungszweck1 = string.Empty;
        private string verwendungszweck2 = string.Empty;
        private string bank = string.Empty;
        private string kontoNr = string.Empty;
        private string name = string.Empty;
        private string textSchluesselErgaenzung = string.Empty;

        private string extendedProductCode = string.Empty;
        #endregion

        /// <summary>
        /// Information to Account Owner = :86: Bank to bank info (optional) 
        /// </summary>
        public SwiftInfoField(string infoField)
        {
            var symbol = string.Empty;

            // Example: "86:166?00GUTSCHRIFT?20REF1?21REF2?3012345678" gives code 166, message
            // "00GUTSCHRIFT?20REF1?21REF2?3012345678", BuchungsText "GUTSCHRIFT",
            // Verwendungszweck1 "REF1REF2" and Bank "12345678".
            if (infoField.StartsWith("86:"))
            {
                if (infoField.Length >= 6)
                    symbol = infoField.Substring(3, 3);

                // Extension of ProductCode
                String[] productCodeExtension = infoField.Substring(3).Split(splitCharacter);
                // The first '?'-separated token after "86:" counts as the extended product code
                // only when it is 3 or 4 characters long.
                if (productCodeExtension[0].Length == 3 || productCodeExtension[0].Length == 4)
                    extendedProductCode = productCodeExtension[0];

                if(Util.isNumeric(symbol))
                {
                    gvc = int.Parse(symbol);
                    int counter = 6;
                    // With a 3-character code the message starts at index 6, or at 7 when a '?'
                    // follows the code.
                    if (infoField.Length > counter && infoField[counter] == splitCharacter) counter++;
                    // With a 4-character code, e.g. "86:1661?00...", the message starts at index
                    // 8, skipping the fourth character and the '?' after it.
                    if (productCodeExtension[0].Length == 4)
                        counter = 8;
                    if (infoField.Length > counter) unstructuredInfoMessage = infoField.Substring(counter);
                    // Codes of 900 and above keep only the raw message and are not split into
                    // subfields.
                    if (gvc < 900)
                    {
                        // try to split the infoField
                        // all entities are optional!
                        try
                        {
                            isStructured = true;
                            if (unstructuredInfoMessage != string.Empty)
                            {
                                // Line breaks are removed before splitting, and getFieldByKey
                                // joins several subfields in the same key range with "\n".
                                var infoParams = unstructuredInfoMessage.Replace("\n", "").Split(splitCharacter);
                                buchungsText = getFieldByKey(infoParams, 0, 0);
                                primanotenNr = getFieldByKey(infoParams, 10, 10);
                                verwendungszweck1 = getFieldByKey(infoParams, 20, 29);
                                verwendungszweck1 = verwendungszweck1.Replace("\n", ""); //(txtnr1)
                                bank = getFieldByKey(infoParams, 30, 30);
                                kontoNr = getFieldByKey(infoParams, 31, 31);
                                name = getFieldByKey(infoParams, 32, 33);
                                textSchluesselErgaenzung = getFieldByKey(infoParams, 34, 34);
                                verwendungszweck2 = getFieldByKey(infoParams, 60, 63); //(txtnr2)
                            }
                            else
                                unstructuredInfoMessage = infoField.Substring(3);
                        }
                        catch
                        {
                            // Reached when getFieldByKey throws on a non-numeric key, or Substring
                            // fails on a one-character token; subfields assigned before the
                            // failure keep their values.
                            gvc = 999;
                            isStructured = false;
                        }
                    }
                }
                else
                {
                    isStructured = false;
                    unstructuredInfoMessage = infoField.Substring(3);
                }
            }
            else if (infoField.StartsWith("NS:"))
            {
                unstructuredInfoMessage = infoField.Substring(3);
                // Each line of the NS block carries a two-digit key; getFieldByKey exceptions are
                // not caught in this branch and leave the constructor.
                var infoParts = Util.SplitByString(infoField.Substring(3), "\n");

                verwendungszweck1 = getFieldByKey(infoParts, 1, 10);
                verwendungszweck2 = getFieldByKey(infoParts, 11, 14);
                name = getFieldByKey(infoParts, 15, 16);
                buchungsText = getFieldByKey(infoParts, 17, 17);
                primanotenNr = getFieldByKey(infoParts, 18, 18);
                bank = getFieldByKey(infoParts, 33, 33);
                kontoNr = getFieldByKey(infoParts, 34, 34);
            } else {
                throw new Exception("no infofield / NS Message (:86:/:NS:)");
            }
            // Runs for both text formats, so both properties hold the same text except for the
            // removed line breaks.
            unstructuredInfoMessageWithLines = unstructuredInfoMessage;
            unstructuredInfoMessage = unstructuredInfoMessage.Replace("\n", ""); //(txt)
        }

        /// <summary>
        /// parameterless constructor
        /// </summary>
        public SwiftInfoField()
        {
        }

        public SwiftInfoField(XElement ntry, XElement txDtls, XNamespace nscamt53)
        {
            // Repeats the field initializers. IsStructured stays false and
            // UnstructuredInfoMessageWithLines stays empty on this path.
            gvc = 999;
            splitCharacter = '?';
            unstructuredInfoMessage = string.Empty;
            unstructuredInfoMessageWithLines = string.Empty;
            buchungsText = string.Empty;
            primanotenNr = string.Empty;
            verwendungszweck1 = string.Empty;
            verwendungszweck2 = string.Empty;
            bank = string.Empty;
            kontoNr = string.Empty;
            name = string.Empty;
            textSchluesselErgaenzung = string.Empty;
            extendedProductCode = string.Empty;

            foreach (var nDt in ntry.Elements(nscamt53 + "NtryDtls"))
            {
                // A given txDtls element replaces every TxDtls under each entry detail. Otherwise
                // every TxDtls is processed, and later ones overwrite Verwendungszweck1 and Name.
                var efTxDtls = txDtls == null ? nDt.Elements(nscamt53 + "TxDtls").ToList() : new[] { txDtls }.ToList();
                foreach(var txD in efTxDtls)
                {
                    foreach(var rmtInf in txD.Elements(nscamt53 + "RmtInf"))
                    {
                        try
                        {
                            var verwendungszweck1_value = rmtInf.Elements(nscamt53 + "Ustrd").Select(e => e.Value);
                            // All Ustrd lines of one RmtInf are joined with newlines, and the last
                            // RmtInf processed wins.
                            verwendungszweck1 = string.Join(Environment.NewLine, verwendungszweck1_value);
                        }
                        catch
                        {
                            verwendungszweck1 = string.Empty;
                        }

                    }
                    try
                    {
                        // The message is this AddtlTxInf followed by the previous booking text,
                        // and the booking text then gets AddtlTxInf appended. A missing element
                        // throws a null reference, which is swallowed and leaves both unchanged.
                        unstructuredInfoMessage = txD.Element(nscamt53 + "AddtlTxInf").Value + buchungsText;
                        buchungsText += txD.Element(nscamt53 + "AddtlTxInf").Value;
                    }
                    catch
                    {
                        // ignore
                    }
                    var sNm = txD.Element(nscamt53 + "RltdPties")?.Element(nscamt53 + "Cdtr")?.Element(nscamt53 + "Nm")?.Value;
                    var sNb = txD.Element(nscamt53 + "RmtInf")?.Element(nscamt53 + "Strd")?.Element(nscamt53 + "RfrdDocInf")?.Element(nscamt53 + "Nb")?.Value;
                    var uStrd = txD.Element(nscamt53 + "RmtInf")?.Element(nscamt53 + "Ustrd")?.Value;
                    var pNm = txD.Element(nscamt53 + "RltdPties")?.Element(nscamt53 + "Dbtr")?.Element(nscamt53 + "Pty")?.Element(nscamt53 + "Nm")?.Value;
                    var addtlRmtInf = txD.Element(nscamt53 + "RmtInf")?.Element(nscamt53 + "Strd")?.Elements(nscamt53 + "AddtlRmtInf")?.Select(x => x.Value) ?? Array.Empty<string>();
                    // Creditor name, referenced document number, first Ustrd, debtor party name
                    // and any additional remittance lines are joined with " - ", skipping null or
                    // empty values.
                    var allValues = new[] { sNm, sNb, uStrd, pNm }.Concat(addtlRmtInf).Where(value => !string.IsNullOrEmpty(value));
                    name = string.Join(" - ", allValues);
                }
            }
            try
            {
                // Example: AddtlTxInf "X" and AddtlNtryInf "Y" give the message "YX" and the
                // booking text "XY".
                unstructuredInfoMessage = ntry.Element(nscamt53 + "AddtlNtryInf").Value + buchungsText;
                buchungsText += ntry.Element(nscamt53 + "AddtlNtryInf").Value;
            }
            catch
            {
                // ignore
            }
        }

        #region Properties
        public bool IsStructured
        {
            get { return isStructured; }
        }

        public string UnstructuredInfoMessage
        {
            get { return unstructuredInfoMessage; }
        }

        public string UnstructuredInfoMessageWithLines
        {
            get { return unstructuredInfoMessageWithLines; }
        }

        public String ExtendedProductCode
        {
            get { return extendedProductCode; }
        }
        /// <summary>
        /// Geschaeftsvorfall-Code
        /// </summary>
        public int GVC
        {
            get { return gvc; }
        }
        /// <summary>
        /// Buchungstext
        /// </summary>
        public string BuchungsText
        {
            get { return buchungsText; }
        }
        /// <summary>
        /// Primanoten-Nr.
        /// </summary>
        public string PrimanotenNr
        {
            get { return primanotenNr; }
        }
        /// <summary>
        /// Verwendungszweck1
        /// </summary>
        public string Verwendungszweck1
        {
            get { return verwendungszweck1; }
        }
        /// <summary>
        /// Verwendungszweck2
        /// </summary>
        public string Verwendungszweck2
        {
            get { return verwendungszweck2; }
        }
        /// <summary>
        /// Bank-Kennzahl = (BLZ)
        /// </summary>
        public string Bank
        {
            get { return bank; }
        }
        /// <summary>
        /// Konto-Nr.
        /// </summary>
        public string KontoNr
        {
            get { return kontoNr; }
        }
        /// <summary>
        /// Bezeichnung Auftraggeber/ Zahlungsempfaenger
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        public string TextSchluesselErgaenzung
        {
            get { return textSchluesselErgaenzung; }
        }
        #endregion

        /// <summary>
        /// Joins the content of every subfield whose two-digit key lies in the inclusive range, in
        /// the order they appear, e.g. keys 20 to 29 over "20REF1" and "21REF2" give "REF1\nREF2".
        /// </summary>
        private string getFieldByKey(string[] fields, int fieldStart, int fieldEnd)
        {
            string myValue = string.Empty;

            foreach(var field in fields)
            {
                // Empty tokens, such as the one from a leading '?', are skipped; a token shorter
                // than two characters makes Substring throw.
                if (field != "")
                {
                    string fieldKey = field.Substring(0, 2);
                    if (Util.isNumeric(fieldKey))
                    {
                        if (int.Parse(fieldKey) >= fieldStart && int.Parse(fieldKey) <= fieldEnd)
                        {
                            // The content is the text after the two key digits with line breaks
                            // removed, so a bare "20" contributes an empty string.
                            string fieldContent = field.Substring(2).Replace("\n", "");
                            if (myValue.Length == 0) myValue += fieldContent;
                            else myValue = myValue + "\n" + fieldContent;
                        }
                    }
                    else throw new Exception("Wrong MT940 Format: FieldKey " + fieldKey + "isn't numeric!");
                }
            }
            return myValue;
        }
    }
}
