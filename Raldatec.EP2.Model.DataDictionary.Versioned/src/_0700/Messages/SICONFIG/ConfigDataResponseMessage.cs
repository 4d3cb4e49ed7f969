/*
 * Declares the cfgdataresp message wrapper, marked with the request-message attribute, Mac
 * encoding information and no stream processing for either request or response.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.ComponentModel.DataAnnotations;
using Ep2CC = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode;
using Ep2Dir = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction;
using Ep2Enc = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2EncodingInformation;
using Ep2Dev = Raldatec.EP2.Model.Common.Deviations;
using Ep2ItemNS = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItemAttribute;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG
{
    /// <summary>
    /// Typ: cfgdataresp, Id: 27.04
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2Enc.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ConfigDataResponseMessage : Message
    {
        /// <summary>
        /// The sole payload property, mandatory in any direction and marked with
        /// ValidateEp2Container, so the whole response body is reached through it.
        /// </summary>
        [Ep2ConditionCode(Ep2CC.Mandatory, Ep2Dir.Any)]
        [ValidateEp2Container]
        public ConfigDataResponse ConfigDataResponse { get; set; }
    }
}
