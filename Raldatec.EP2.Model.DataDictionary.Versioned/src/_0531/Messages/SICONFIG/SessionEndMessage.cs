namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG
{
    using Common.Attributes;
    using Enums = Common.Enums;

    /// <summary>
    /// Response message that carries one mandatory SessionEnd container, validated as a nested
    /// container.
    /// </summary>
    [Ep2ResponseMessage]
    public class SessionEndMessage : Message
    {
        /// <summary>
        /// Gets or sets the session end.
        /// </summary>
        /// <value>
        /// The session end.
        /// </value>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        public SessionEnd SessionEnd { get; set; }
    }
}
