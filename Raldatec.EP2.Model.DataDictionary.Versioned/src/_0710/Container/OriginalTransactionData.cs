/*
 * Defines the "OrignTrxData" container, which identifies an earlier transaction by AID, truncated
 * PAN, brands, issuer country, tender name and its reference number. Every presence code is fixed.
 * Unlike the reservation data, Brand here is plain Optional, and the reference number is a
 * non-nullable Mandatory field.
 */
using System;
using System.ComponentModel.DataAnnotations;
using AutoMapper;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;



namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    [Ep2XmlItem(Name = "OrignTrxData")]
    public class OriginalTransactionData : Ep2Container
    {
        [Ep2XmlItem(Name = "AID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Only ASCII letters and digits are allowed, up to 24 characters. Any other character,
        /// such as '*' or a space, fails the pattern.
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

        [Ep2XmlItem(Name = "Brand")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [StringLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string Brand { get; set; }

        [Ep2XmlItem(Name = "IssCntryCode")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        public short? IssuerCountryCode { get; set; }

        /// <summary>
        /// Range allows up to 11 digits (99,999,999,999), which exceeds int, hence long. Because it
        /// is non-nullable, an unassigned value is 0 and still satisfies Range.
        /// </summary>
        [Ep2XmlItem(Name = "OrignTrxRefNum")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 99999999999)]
        public long OriginalTransactionReferenceNumber { get; set; }

        /// <summary>
        /// Uses the same character set and 16-character cap as TenderName in
        /// OriginalReservationData.
        /// </summary>
        [Ep2XmlItem(Name = "TenderName")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [StringLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        public string TenderName { get; set; }
    }
}
