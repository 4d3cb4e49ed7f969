using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.MIREC
{
    /// <summary>
    /// DE666: Request Reconciliation Advice File (RAF): Request.
    /// </summary>
    [Ep2XmlItem(Name = "rafreq")]
    public class RafRequest : Ep2Container
    {
        /// <summary>
        /// DE74: Number that identifies the Request Reconciliation Advice File Notification message sent by the Acquirer to the PMS/IFM.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public Int16 MessageNumber { get; set; }
        
        /// <summary>
        /// DE53: Unique EP2 identification number assigned to participating Acquirers.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public Int64 AcquirerId { get; set; }

        /// <summary>
        /// DE31: Number that uniquely identifies a merchant for whom a Merchant Agreement has been signed by the Acquirer and an EP2 System Owner.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctID")]
        public String MerchantId { get; set; }

        /// <summary>
        /// DE696: End date of the reconciliation period to be reported in the Reconciliation Advice File (RAF) message.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PeEndDate")]
        public String PeriodEndDate { get; set; }

        /// <summary>
        /// DEPMSID:
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PMSID")]
        public Int64? PmsId { get; set; }
    }
}
