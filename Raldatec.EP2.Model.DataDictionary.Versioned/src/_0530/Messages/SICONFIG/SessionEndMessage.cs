/*
 * Response-message envelope holding exactly one mandatory SessionEnd container, validated as a
 * nested container.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// No encoding or session flags are set here, unlike SessionStartMessage.
    /// </summary>
    [Ep2ResponseMessage]
    public class SessionEndMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public SessionEnd SessionEnd { get; set; }
    }
}
