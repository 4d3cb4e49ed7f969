/*
 * Declares the request message that wraps one mandatory, validated ConfigDataNotification
 * container.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.COI
{
    #pragma warning disable 1591

	/// <summary>
	/// The attribute marks this message as opening a session, with SecurityExtensionMac encoding
	/// and with neither request nor response processed as a stream.
	/// </summary>
	[Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
	public class ConfigDataNotificationMessage : Message
    {
    	[ValidateEp2Container]
    	[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        public ConfigDataNotification ConfigDataNotification { get; set; }
    }

    #pragma warning restore 1591
}
