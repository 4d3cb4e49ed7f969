/*
 * Defines the "OrignResData" container, which describes the card side of an earlier reservation:
 * AID, truncated PAN, brand names, issuer country and tender name. Brand is the only field whose
 * Mandatory code is bound to a condition class, WhenAuthorisationResponse. All other fields carry
 * fixed Mandatory or Optional codes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using AutoMapper;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.FE;



namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    [Ep2XmlItem(Name = "OrignResData")]
    public class OriginalReservationData : Ep2Container
    {
        /// <summary>
        /// True only when the checked instance is an OriginalReservationData and its
        /// ParentContainer is an AuthorisationResponse. A null parent fails the is test, so a
        /// detached container gives false.
        /// </summary>
        public class WhenAuthorisationResponse : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return instance is OriginalReservationData && instance.ParentContainer is AuthorisationResponse;
            }
        }

        [Ep2XmlItem(Name = "AID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        /// <summary>
        /// StringLength(24) caps only the length. The pattern limits content to ASCII letters and
        /// digits, and because of the *, it also accepts an empty string.
        /// </summary>
        [Ep2XmlItem(Name = "AppPANTrunc")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [StringLength(24)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        public string ApplicationPanTruncated { get; set; }

        [Ep2XmlItem(Name = "BrandDom")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [StringLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string BrandDomestic { get; set; }

        /// <summary>
        /// The character class spans U+0000 to U+007E and U+00A0 to U+00FF, so characters from
        /// U+007F to U+009F are rejected.
        /// </summary>
        [Ep2XmlItem(Name = "Brand")]
        [Ep2ConditionCode(typeof(WhenAuthorisationResponse), Ep2ConditionCode.Mandatory, Direction.Any)]
        [StringLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string Brand { get; set; }

        [Ep2XmlItem(Name = "IssCntryCode")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        public short? IssuerCountryCode { get; set; }

        /// <summary>
        /// A wider set than Brand: it adds the Latin Extended-A and -B, Greek and Cyrillic, Hebrew,
        /// Latin Extended Additional, General Punctuation and Currency Symbols blocks, still capped
        /// at 16 characters.
        /// </summary>
        [Ep2XmlItem(Name = "TenderName")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [StringLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        public string TenderName { get; set; }
    }
}
