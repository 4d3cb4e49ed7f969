/*
 * Describes the reservation that an authorisation refers back to, again through attributes only.
 * Brand is the one property whose Mandatory code is tied to a condition. WhenAuthorisationResponse
 * applies that code only when the container sits directly under an FE AuthorisationResponse.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;

using Raldatec.EP2.Common;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

using MSGS = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    [Ep2XmlItem(Name = "OrignResData")]
    public class OriginalReservationData : Ep2Container
    {
        public class WhenAuthorisationResponse : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // Both is checks return false for null, so a missing ParentContainer needs no
                // separate test, unlike in OriginalDataElements.
                return instance is OriginalReservationData &&
                       instance.ParentContainer is MSGS.FE.AuthorisationResponse;
            }
        }

        /// <summary>
        /// The byte array is limited to 16 bytes by MaxLength, and no pattern applies to it.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Only ASCII letters and digits are allowed, at most 24 of them, and an empty string still
        /// matches.
        /// </summary>
        [StringLength(24), RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPANTrunc")]
        public string ApplicationPanTruncated { get; set; }

        [StringLength(16), RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        [StringLength(16), RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(typeof(WhenAuthorisationResponse), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        [StringLength(16), RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TenderName")]
        public string TenderName { get; set; }
    }
}
