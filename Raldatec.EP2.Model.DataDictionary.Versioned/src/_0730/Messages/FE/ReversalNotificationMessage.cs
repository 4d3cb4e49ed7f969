namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.FE
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Ep2Container = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container;

    /// <remarks />
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
        ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ReversalNotificationMessage : Message
    {
        /// <remarks />
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ReversalNotification ReversalNotification { get; set; }
    }
}
