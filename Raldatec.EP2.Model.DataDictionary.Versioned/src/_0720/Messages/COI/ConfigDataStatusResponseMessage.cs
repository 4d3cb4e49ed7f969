namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.COI
{
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// HOST=>EP
    /// The <cfgdatasta>message is a response to a terminal’s <cfgdatarsp>message for a storage status update. It is optional for acquirers to respond with a <cfgdatasta>, in which case the terminal will not take any action.
    /// The message flow is asynchronous as the terminal will not wait for the <cfgdatasta>. |
    /// </summary>
    [Ep2ResponseMessage]
    public class ConfigDataStatusResponseMessage : Message
    {
        /// <summary>
        /// Mandatory here: the status reply is only meaningful when it carries the status body. The
        /// class has no other content, so every field of the reply comes from this container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ConfigDataStatusResponse ConfigDataStatusResponse { get; set; }
    }
}
