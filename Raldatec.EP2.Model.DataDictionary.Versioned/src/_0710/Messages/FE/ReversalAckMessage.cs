/*
 * Wraps one ReversalAck as a response message payload, in the same way as
 * AuthorisationResponseMessage; the record is Mandatory and marked ValidateEp2Container.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.FE
{
    [Ep2ResponseMessage]
    public class ReversalAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ReversalAck ReversalAck { get; set; }
    }
}
