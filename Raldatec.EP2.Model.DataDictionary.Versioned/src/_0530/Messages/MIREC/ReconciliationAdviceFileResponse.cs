namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.MIREC
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Xml;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;

    /// <summary>
    /// Response paired with the reconciliation request, handled as a stream item to match that
    /// request's streamed response setting.
    /// </summary>
    [Ep2StreamItem]
    [Ep2ResponseMessage]
    public class ReconciliationAdviceFileResponseMessage : Message
    {
        /// <summary>
        /// The response body is mandatory, and its header and detail containers are validated in
        /// turn.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ReconciliationAdviceFileResponse ReconciliationAdviceFileResponse { get; set; }
    }

    /// <summary>
    /// Reconciliation advice response, written as "rafrsp". The header and detail containers are
    /// both mandatory. Only msgnum is optional, written as an attribute without a namespace and
    /// ranging from 0 to 9999.
    /// </summary>
    [Ep2XmlItem(Name = "rafrsp")]
    public class ReconciliationAdviceFileResponse : Ep2Container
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
        [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// MANDATORY : This container wraps up all of the Reconciliation Advice
        /// File (RAF) header information.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ReconciliationAdviceFileHeader ReconciliationAdviceFileHeader { get; set; }

        /// <summary>
        /// MANDTORY : This container wraps up all of the Reconciliation Advice
        /// File (RAF) detail (batch/session level) information.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ReconciliationAdviceFileDetail ReconciliationAdviceFileDetail { get; set; }
    }
}
