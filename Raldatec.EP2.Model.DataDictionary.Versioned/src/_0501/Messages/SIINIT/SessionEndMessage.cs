/*
 * Wraps a SessionEnd container as a response message, with the container mandatory and validated
 * like the other wrappers.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SIINIT
{
    using Common.Attributes;
    using System.ComponentModel.DataAnnotations;
    using Common.Enums;

    [Ep2ResponseMessage]
    public class SessionEndMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public SessionEnd SessionEnd { get; set; }
    }
}
