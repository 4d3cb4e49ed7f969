/*
 * Wraps a SessionEnd container in a Message marked Ep2ResponseMessage. The container is mandatory
 * and flagged ValidateEp2Container, and the wrapper adds nothing beyond the inherited spec
 * version.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SIINIT
{
    [Ep2ResponseMessage]
    public class SessionEndMessage : Message
    {

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public SessionEnd SessionEnd { get; set; }

    }
}
