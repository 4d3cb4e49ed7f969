namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.MIREC
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Xml;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

    /// <summary>
    /// Request that opens a session. It is sent whole, but its response is processed as a stream
    /// because the reply carries a reconciliation file. It is secured with the security-extension
    /// MAC.
    /// </summary>
    [Ep2RequestMessage(FirstMessageOfSession = true, ProcessRequestAsStream = false, ProcessResponseAsStream = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac)]
    public class ReconciliationAdviceFileRequestMessage : Message
    {
        /// <summary>
        /// The request body is mandatory and is validated as a container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public RafRequest RafRequest { get; set; }
    }

    /// <summary>
    /// Reconciliation advice file request, written as "rafreq". MctID needs one to eight uppercase
    /// letters or digits followed by exactly seven digits, so it is 8 to 15 characters long, for
    /// example "A1234567". PeEndDate is a string that must parse with the format "yyyyMMdd", for
    /// example "20240131". AcqID and PMSID allow up to eleven digits, which is why they are long
    /// rather than int.
    /// </summary>
    [Ep2XmlItem(Name = "rafreq")]
    public class RafRequest : Ep2Container
    {
        /// <summary>
        /// OPTIONAL : This element should be incremented by one for each
        /// message transmitted at the host/terminal level on a batch file,
        /// batch advice, adjustment transmission or transaction message screen
        /// or response.Only numeric values are allowed.
        /// </summary>
        /// <value>
        /// This element is optional for both Request and Response messages it can appear in.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// MANDATORY : This identifies the Acquiring Bank.
        /// </summary>
        /// <value>
        /// This element is mandatory for both Request and Response messages it can appear in.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// MANDATORY : This identifies the Merchant.
        /// </summary>
        /// <value>
        /// This element is mandatory for both Request and Response messages it can appear in.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        [RegularExpression(@"^[A-Z0-9]{1,8}[0-9]{7}$")]
        public string MerchantId { get; set; }

        /// <summary>
        /// MANDATORY : This element indicates the last day of banking
        /// activity on a reconciliation report. The format for the date within
        /// the embedded REPT field is YYYYMMDD.
        /// </summary>
        /// <value>
        /// This element is mandatory for both Request and Response messages it can appear in.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PeEndDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string PeriodEndDate { get; set; }

        /// <summary>
        /// OPTIONAL : The Point of Sale Manager System (PMS) assigns this
        /// unique client identification number. Pas the acquiring bank they
        /// assign this identification.
        /// </summary>
        /// <value>
        /// This element is optional for both Request and Response messages it can appear in.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PMSID")]
        [Range(0, 99999999999)]
        public long? PmsId { get; set; }
    }
}
