/*
 * Describes one VAT code through XML attributes: rate, coefficient, type and the number of the
 * account it books to. The linked Account is not stored; it is looked up by number in the global
 * account structure on each read. The code can also render itself as an HTML table and sort by its
 * code string.
 */
using System;
using FIBUExport.Configuration.AccountFolder;
using System.Text;
using FIBUExport.Configuration;
using System.Xml.Serialization;
using FIBUExport.Common;

namespace FIBUExport.Configuration.VATCodeFolder
{
	/// <summary>
	/// VAT Code class.
	/// </summary>
    public class VATCode : IComparable, IHTMLOverview
	{
        public VATCode()
		{
		}

        [XmlAttribute("Guid")]
        public Guid Guid
        {
            get { return this.guid; }
            set { this.guid = value; }
        }

        [XmlAttribute("Description")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        [XmlAttribute("Code")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        [XmlAttribute("Rate")]
        public decimal Rate
        {
            get { return rate; }
            set { rate = value; }
        }

        [XmlAttribute("Coefficient")]
        public decimal Coefficient
        {
            get { return coefficient; }
            set { coefficient = value; }
        }

        [XmlAttribute("AccountNo")]
        public string AccountNo
        {
            get { return accountNo; }
            set { accountNo = value; }
        }

        /// <summary>
        /// Gets the bank account.
        /// </summary>
        /// <value>The bank account.</value>
        public Account Account
        {
            // Resolves accountNo through FibuSyncConfiguration.Instance on every access, so the
            // result follows the currently loaded account structure. Because the property is
            // get-only, XmlSerializer does not write it.
            get { return FibuSyncConfiguration.Instance.AccountStructure.getAccountByAccountNo(accountNo); }
        }

        [XmlAttribute("VATType")]
        public VATType VATType
        {
            get { return type; }
            set { type = value; }
        }

		#region IHTMLOverview Members
		public string GetHTMLOverview()
		{
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<div class=header>" + Resources.Resource.GetString("S563") + "</div>");
            sb.AppendLine("<table>");
            sb.AppendLine(string.Format("<tr><td class=left>" + Resources.Resource.GetString("S123") + "</td><td>{0}</td></tr>", Code));
            sb.AppendLine(string.Format("<tr><td class=left>" + Resources.Resource.GetString("S190") + "</td><td>{0}</td></tr>", Description));
            // Rate and Coefficient are printed with a percent sign appended, so the default
            // coefficient of 100 shows as 100%.
            sb.AppendLine(string.Format("<tr><td class=left>" + Resources.Resource.GetString("S565") + "</td><td>{0}%</td></tr>", Rate.ToString()));
            sb.AppendLine(string.Format("<tr><td class=left>" + Resources.Resource.GetString("S564") + "</td><td>{0}%</td></tr>", Coefficient.ToString()));                        
            sb.AppendLine(string.Format("<tr><td class=left>" + Resources.Resource.GetString("S133") + "</td><td>{0}</td></tr>", Resources.Resource.GetEnumString(VATType)));
            sb.AppendLine(string.Format("<tr><td class=left>" + Resources.Resource.GetString("S418") + "</td><td>{0}</td></tr>", AccountNo));            
            sb.AppendLine("</table>");
			return sb.ToString();
		}
		#endregion

		#region IComparable Members

		/// <summary>
		/// Orders by code using string.CompareTo, which is culture-sensitive. It is reachable only
		/// through IComparable, for example when an ArrayList is sorted, and obj must be a VATCode
		/// or the cast throws.
		/// </summary>
		int IComparable.CompareTo(object obj)
        {
            return this.code.CompareTo(((VATCode)obj).code);
		}

		#endregion

        private decimal rate;
        private VATType type;
        /// <summary>
        /// Each new instance gets a fresh Guid, which deserialization replaces with the stored Guid
        /// attribute.
        /// </summary>
        private Guid guid = Guid.NewGuid();
        private string code = string.Empty;
        private string description = string.Empty;
        /// <summary>
        /// Defaults to 100 when no Coefficient attribute is present.
        /// </summary>
        private decimal coefficient = 100;
        private string accountNo = string.Empty;
	}
}
