using System.Xml;
using FENSAREX.SharePoint.Core.SPEM.Extensions;


namespace FENSAREX.SharePoint.WebApp.SPEM.XmlReports
{
    /// <summary>
    /// Holds the account and its access counts, written as attributes of the ReportParameters node
    /// in the PDF export XML.
    /// </summary>
    public class AccountSecurityTreeViewReportParameters
    {
        /// <summary>
        /// Gets or sets the account login.
        /// </summary>
        /// <value>The account login.</value>
        public string AccountLogin { get; set; }

        /// <summary>
        /// Gets or sets the total.
        /// </summary>
        /// <value>The total.</value>
        public int Total { get; set; }

        /// <summary>
        /// Gets or sets the limited access.
        /// </summary>
        /// <value>The limited access.</value>
        public int LimitedAccess { get; set; }

        /// <summary>
        /// Gets or sets the general access.
        /// </summary>
        /// <value>The general access.</value>
        public int GeneralAccess { get; set; }

        /// <summary>
        /// Gets or sets the admin access.
        /// </summary>
        /// <value>The admin access.</value>
        public int AdminAccess { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountSecurityTreeViewReportParameters"/> class.
        /// </summary>
        /// <param name="accountLogin">The account login.</param>
        /// <param name="accountDisplayName">The account display name.</param>
        /// <param name="total">The total.</param>
        /// <param name="limitedAccess">The limited access.</param>
        /// <param name="generalAccess">The general access.</param>
        /// <param name="adminAccess">The admin access.</param>
        public AccountSecurityTreeViewReportParameters(string accountLogin, string accountDisplayName, int total, int limitedAccess, int generalAccess, int adminAccess)
        {
            // With a display name the login reads, for example, "Jane Doe (domain\jdoe)"; with a
            // null or empty display name only the login is shown.
            AccountLogin = accountDisplayName.IsNullOrEmpty() ? accountLogin : accountDisplayName + " (" + accountLogin + ")";
            Total = total;
            LimitedAccess = limitedAccess;
            GeneralAccess = generalAccess;
            AdminAccess = adminAccess;
        }

        /// <summary>
        /// Adds the report parameters XML.
        /// </summary>
        /// <param name="xmlParent">The XML parent.</param>
        public void AddReportParametersXml(XmlElement xmlParent)
        {
            // Create element name and isert it into the root element
            XmlElement reportParameters = xmlParent.OwnerDocument.CreateElement("ReportParameters");
            xmlParent.AppendChild(reportParameters);

            reportParameters.AppendAttribute("AccountLogin", AccountLogin);
            reportParameters.AppendAttribute("Total", Total);
            reportParameters.AppendAttribute("LimitedAccess", LimitedAccess);
            reportParameters.AppendAttribute("GeneralAccess", GeneralAccess);
            reportParameters.AppendAttribute("AdminAccess", AdminAccess);
        }
    }
}
