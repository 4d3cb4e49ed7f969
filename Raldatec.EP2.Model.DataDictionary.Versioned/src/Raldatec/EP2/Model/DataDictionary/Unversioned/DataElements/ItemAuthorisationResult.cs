using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements
{
    /// <summary>
    /// Coded responses from the Authorisation
    /// </summary>
    public enum ItemAuthorisationResult : short
    {
        /// <summary>
        /// Approved
        /// </summary>
        Approved = 0,

        /// <summary>
        /// NOT APPROVED (resend in FE flag must be read to decide if the POS should try again)
        /// </summary>
        Declined_Generic = 1,

        /// <summary>
        /// APPROVED with MODIFIED (details of changes displayed in Product Records)
        /// </summary>
        Approved_Modified = 2,

        /// <summary>
        /// DECLINED with FUNDS TOO LOW: account/line of credit error
        /// </summary>
        Declined_FundsTooLow = 3
    }
}
