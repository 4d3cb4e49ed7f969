/*
 * Holds the card and tender details of an earlier reservation, with all rules declared through
 * attributes. Brand alone has a conditional rule: WhenAuthorisationResponse makes it mandatory
 * only when this container sits under an AuthorisationResponse. BrandDomestic and
 * IssuerCountryCode stay optional, and the other fields are mandatory.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    [Ep2XmlItem(Name = "OrignResData")]
    public class OriginalReservationData : Ep2Container
    {
        public OriginalReservationData()
        {
        }


        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Limited to ASCII letters and digits, up to 24 characters; an empty string passes the
        /// pattern.
        /// </summary>
        [StringLength(24)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPANTrunc")]
        public string ApplicationPanTruncated { get; set; }

        [StringLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        [StringLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(typeof(WhenAuthorisationResponse), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        /// <summary>
        /// Nullable so that an absent optional value can be told apart from 0; a null passes the
        /// range check.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IssCntryCode")]
        public short? IssuerCountryCode { get; set; }

        [StringLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TenderName")]
        public string TenderName { get; set; }

        public class WhenAuthorisationResponse : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Checks the instance's own type as well as its parent's; a null ParentContainer makes
            /// the is test false, so the rule does not apply.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                return instance is OriginalReservationData && instance.ParentContainer is AuthorisationResponse;
            }
        }
    }
}
