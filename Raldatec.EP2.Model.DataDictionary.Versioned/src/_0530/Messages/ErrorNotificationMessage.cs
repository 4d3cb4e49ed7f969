/*
 * Declares the version 0530 error notification message. It is attributed as both request and
 * response, with request encoding set to no security and no stream processing.
 */
using System.Diagnostics.CodeAnalysis;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages
{
	[Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.NoSecurity, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    [Ep2ResponseMessage]
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Generated code")]
    public class ErrorNotificationMessage : Message
    {
        /// <summary>
        /// The single payload of this message. Its attributes mark it mandatory in any direction
        /// and request container validation.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ErrorNotification ErrorNotification { get; set; }
    }
}
