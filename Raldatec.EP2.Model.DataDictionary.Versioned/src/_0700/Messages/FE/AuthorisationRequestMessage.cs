/*
 * Wraps one AuthorisationRequest container as a message. Its attribute marks it as the first
 * message of a session, processes neither the request nor the response as a stream, and sets
 * SecurityExtensionMac encoding.
 */
using System.Linq;

using Raldatec.Common.AmountLibrary;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;

using Raldatec.EP2.Model.Common;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.FE
{
    [Ep2RequestMessage(FirstMessageOfSession = true, ProcessRequestAsStream = false, ProcessResponseAsStream = false, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac)]
    public class AuthorisationRequestMessage : Message
    {
        public AuthorisationRequestMessage()
        {
        }
        #region Data Container

        /// <summary>
        /// Mandatory in either direction, but the empty constructor leaves it null, so a caller
        /// must assign it before the message is complete.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public AuthorisationRequest AuthorisationRequest { get; set; }

        #endregion
    }
}
