namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.COI
{
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// [0531] Message containing the <see cref="ConfigDataRequest"/>.
    /// </summary>
    [Ep2RequestMessage(
        FirstMessageOfSession = true,
        EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
        ProcessRequestAsStream = false,
        ProcessResponseAsStream = false)]
    public class ConfigDataRequestMessage : Message
    {
        /// <summary>
        /// Gets or sets the request container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ConfigDataRequest ConfigDataRequest { get; set; }
    }
}
