/*
 * Request message carrying one mandatory ConfigDataRequest. It is flagged as the first message of
 * a session, encoded with the security extension MAC and not processed as a stream in either
 * direction.
 */
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.COI
{
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ConfigDataRequestMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ConfigDataRequest ConfigDataRequest { get; set; }
    }
}
