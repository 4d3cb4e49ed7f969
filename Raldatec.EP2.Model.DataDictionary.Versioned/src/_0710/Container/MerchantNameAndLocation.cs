/*
 * Describes a merchant's name and location as an Ep2Container, using the same attribute-driven
 * validation as the contact address. Here nearly every field is flagged TagMandatory, and only
 * Country is Optional. Shared fields keep the XML item names used in MerchantContactAddress, while
 * additional info and country appear only in this container.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    [Ep2XmlItem(Name = "MctNameLoc")]
    public class MerchantNameAndLocation : Ep2Container
    {
        /// <summary>
        /// At 128 characters this is the longest text limit in the container, and it uses the wide
        /// character filter.
        /// </summary>
        [StringLength(128)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "MctAddInfo")]
        public string AdditionalInfo { get; set; }

        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "MctCity")]
        public string City { get; set; }

        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "MctCompName")]
        public string CompanyName { get; set; }

        /// <summary>
        /// Country has the character filter but no StringLength, so the annotations place no bound
        /// on its length.
        /// </summary>
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "MctCntry")]
        public string Country { get; set; }

        /// <summary>
        /// Same 0–999 short range as in the contact address; an unset value stays 0 and passes.
        /// </summary>
        [Range(0,999)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "MctCntryCode")]
        public short CountryCode { get; set; }

        /// <summary>
        /// Unlike in MerchantContactAddress, the box, street name and street number are
        /// TagMandatory here; the box keeps the narrow Latin-1 filter and the 30-character cap.
        /// </summary>
        [StringLength(30)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "MctPBox")]
        public string PostalBox { get; set; }

        [StringLength(12)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "MctPC")]
        public string PostalCode { get; set; }

        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "MctStreetName")]
        public string StreetName { get; set; }

        [StringLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "MctStreetNum")]
        public string StreetNumber { get; set; }
    }
}
