namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG
{
    using Common.Attributes;
    using Enums = Common.Enums;

    /// <summary>
    /// Marked as the first message of a session. Its encoding information is SecurityExtensionMac,
    /// which differs from the plain Mac used by the acknowledgement requests. It wraps one
    /// mandatory SessionStart container.
    /// </summary>
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Enums.Ep2EncodingInformation.SecurityExtensionMac)]
    public class SessionStartMessage : Message
    {
        /// <summary>
        /// Gets or sets the session start.
        /// </summary>
        /// <value>
        /// The session start.
        /// </value>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        public SessionStart SessionStart { get; set; }
    }
}
