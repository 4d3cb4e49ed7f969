/*
 * Wraps a ConfigDataRequest as the session's opening request. The message is handled without
 * streaming in either direction and is encoded with the security extension MAC. The inner request
 * is mandatory and is validated field by field.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.COI
{
    [Ep2RequestMessage(FirstMessageOfSession = true,ProcessRequestAsStream = false,ProcessResponseAsStream = false,EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac)]
    public class ConfigDataRequestMessage : Message
    {
        #region Part 18 Table_8_4_31
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ConfigDataRequest ConfigDataRequest { get; set; }
        #endregion
    }
}
