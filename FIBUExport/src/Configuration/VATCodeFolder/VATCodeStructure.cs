/*
 * Holds the configured VAT codes, serialized as repeated VATCodes elements, and looks them up by
 * Guid or by code text. IsVATCodeUnique and GetByVATCode compare codes as exact strings.
 * IsVATCodeInRule scans the booking rules of the EFT, ESR, Swift and CSV structures in the shared
 * FibuSyncConfiguration.Instance. GetHTMLOverview sorts the list in place and renders it as an
 * HTML table.
 */
using FIBUExport.Common;
using FIBUExport.Resources;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace FIBUExport.Configuration.VATCodeFolder
{
    /// <summary>
    /// Holds a config structure of VAT codes.<br />
    /// </summary>
    [XmlRoot("VATCodeStructure")]
    public class VATCodeStructure : IHTMLOverview
    {
        private List<VATCode> vatCodes = null;

        /// <summary>
        /// default constructor
        /// </summary>
        public VATCodeStructure()
        {
            this.vatCodes = new List<VATCode>();
        }

        #region functional methods

        public void AddVATCode(VATCode vatCode)
        {
            // Duplicates are judged by List.Contains, that is by VATCode.Equals; a code already
            // present is skipped without any error.
            if (!vatCodes.Contains(vatCode))
            {
                this.vatCodes.Add(vatCode);
            }
        }

        public void RemoveVATCode(VATCode vatCode)
        {
            // Only removes the code from this list; booking rules that use it are not touched
            // here.
            this.vatCodes.Remove(vatCode);
        }

        public void Clear()
        {
            this.vatCodes.Clear();
        }

        public VATCode GetByGuid(Guid guid)
        {
            // Returns the first code whose Guid matches, or null.
            foreach (VATCode vatCode in this.vatCodes)
            {
                if (vatCode.Guid.Equals(guid))
                {
                    return vatCode;
                }
            }
            return null;
        }

        public VATCode GetByVATCode(String vatCode)
        {
            // A blank or whitespace-only argument returns null without scanning. The comparison
            // itself uses the argument untrimmed and case-sensitive, so " 7" does not find code
            // "7".
            if (vatCode.Trim() != String.Empty)
            {
                foreach (VATCode existVATCode in this.vatCodes)
                {
                    if (existVATCode.Code.Equals(vatCode))
                    {
                        return existVATCode;
                    }
                }
            }
            return null;
        }

        public bool IsVATCodeUnique(int vatCode)
        {
            foreach (VATCode existVATCode in this.vatCodes)
            {
                // The number is turned into its plain decimal text before the exact string
                // comparison, so 7 collides with a stored "7" but not with "07".
                if (existVATCode.Code.Equals(vatCode.ToString()))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Stops at the first EFT, ESR, Swift or CSV rule whose VATCode equals this code, checking
        /// the structures in that order.
        /// </summary>
        public bool IsVATCodeInRule(VATCode vatCode)
        {
            foreach (FIBUExport.Configuration.Export.EFT.EFTBookingRule eftRule in FibuSyncConfiguration.Instance.EFTBookingStructure.BookingRules)
            {
                if (vatCode.Equals(eftRule.VATCode))
                {
                    return true;
                }
            }
            foreach (FIBUExport.Configuration.Export.ESR.ESRBookingRule esrRule in FibuSyncConfiguration.Instance.ESRBookingStructure.BookingRules)
            {
                if (vatCode.Equals(esrRule.VATCode))
                {
                    return true;
                }
            }
            foreach (FIBUExport.Configuration.Export.Swift.SwiftBookingRule swiftRule in FibuSyncConfiguration.Instance.SwiftBookingStructure.BookingRules)
            {
                if (vatCode.Equals(swiftRule.VATCode))
                {
                    return true;
                }
            }
            foreach (FIBUExport.Configuration.Export.CSV.CSVBookingRule csvRule in FibuSyncConfiguration.Instance.CSVBookingStructure.BookingRules)
            {
                if (vatCode.Equals(csvRule.VATCode))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion functional methods

        /// <summary>
        /// Gets and sets the VAT codes
        /// </summary>
        [XmlElement("VATCodes", Type = typeof(VATCode))]
        public List<VATCode> VATCodes
        {
            get { return this.vatCodes; }
            set { this.vatCodes = value; }
        }

        #region IHTMLOverview Members

        public String GetHTMLOverview()
        {
            StringBuilder html = new StringBuilder();
            // Sorts the stored list in place using VATCode's own comparison, so VATCodes keeps the
            // new order after the call.
            this.VATCodes.Sort();

            html.AppendLine(String.Format("<div class=header>{0}</div>",
                                          Resource.GetString("S839")));

            html.AppendLine("<table>"); // start table

            // Six headers, in the same order as the six cells written for each row below.
            html.AppendLine(String.Format("<tr>" +
                                          "<th>{0}</th>" +
                                          "<th>{1}</th>" +
                                          "<th>{2}</th>" +
                                          "<th>{3}</th>" +
                                          "<th>{4}</th>" +
                                          "<th>{5}</th>" +
                                          "</tr>" ,
                                          Resource.GetString("S123"),
                                          Resource.GetString("S190"),
                                          Resource.GetString("S121"),
                                          Resource.GetString("S122"),
                                          Resource.GetString("S133"),
                                          Resource.GetString("S418")));

            foreach (VATCode vatCode in this.VATCodes)
            {
                // Rows use Append, so each row forms one line of markup; only the header row and
                // the table tags end with a newline.
                html.Append("<tr>");
                html.Append(String.Format("<td class=row1>{0}</td>", vatCode.Code));
                html.Append(String.Format("<td>{0}</td>", vatCode.Description));
                // Rate and coefficient are printed with their default ToString and a percent sign
                // appended; the values are not scaled.
                html.Append(String.Format("<td>{0}%</td>", vatCode.Rate.ToString()));
                html.Append(String.Format("<td>{0}%</td>", vatCode.Coefficient.ToString()));
                // The VAT type is an enum value and is shown as its localized text.
                html.Append(String.Format("<td>{0}</td>", Resource.GetEnumString(vatCode.VATType)));
                html.Append(String.Format("<td>{0}</td>", vatCode.AccountNo));
                html.Append("</tr>");
            }

            html.AppendLine("</table>"); // end table

            return html.ToString();
        }

        #endregion
    }
}
