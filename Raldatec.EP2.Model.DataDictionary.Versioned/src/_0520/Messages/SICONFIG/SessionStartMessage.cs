/*
 * Request message that opens a session, uses the MAC security extension and wraps one
 * SessionStart. Both its request and its response are processed whole, not as streams, unlike the
 * reconciliation and data submission request messages.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG
{
    [Ep2RequestMessage(FirstMessageOfSession = true, 
        EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, 
        ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class SessionStartMessage : Message
    {
        #region Properties enumerated in messages.xsd
        
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        public SessionStart SessionStart { get; set; }

        #endregion
    }
}
