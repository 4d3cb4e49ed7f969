namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.COI
{
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// [0531] <see cref="Message"/> for containing the <see cref="ConfigDataStatusResponse"/>.
    /// </summary>
    [Ep2ResponseMessage]
    public class ConfigDataStatusResponseMessage : Message
    {
        /// <summary>
        /// Gets or sets the <see cref="ConfigDataStatusResponse"/>.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ConfigDataStatusResponse ConfigDataStatusResponse { get; set; }
    }
}
