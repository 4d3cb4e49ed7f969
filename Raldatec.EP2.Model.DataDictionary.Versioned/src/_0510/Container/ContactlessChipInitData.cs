/*
 * Groups the settings for a contactless chip application. They are a label and a preferred name
 * limited to U+0000–U+007E and U+00A0–U+00FF, optional version and data object lists as byte
 * arrays, a mandatory list of TerminalContactlessLimit containers, and three terminal action codes
 * of exactly five bytes each.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

    [Ep2XmlItem(Name = "CtlessChipInitData")]
    public class ContactlessChipInitData : Ep2Container
    {
        /// <summary>
        /// MaxLength on a string counts characters, so this allows up to 16 characters from the two
        /// permitted ranges; ApplicationPreferredName follows the same rule.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2XmlItem(Name = "AppLabel")]
        [MaxLength(16)]
        public string ApplicationLabel { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2XmlItem(Name = "AppPrefName")]
        [MaxLength(16)]
        public string ApplicationPreferredName { get; set; }

        /// <summary>
        /// Up to two bytes; the property may stay null because the field is optional.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(2)]
        [Ep2XmlItem(Name = "AppVersNum")]
        public byte[] ApplicationVersionNumber { get; set; }

        /// <summary>
        /// Up to 256 bytes, the same limit as DefaultTrxCertificateDataObjectList.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(256)]
        [Ep2XmlItem(Name = "DefDDOL")]
        public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(256)]
        [Ep2XmlItem(Name = "DefTDOL")]
        public byte[] DefaultTrxCertificateDataObjectList { get; set; }

        /// <summary>
        /// Written as SetTrmCtlessLim with one TrmCtlessLimCurr element per
        /// TerminalContactlessLimit.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmCtlessLim", ListItemXmlName = "TrmCtlessLimCurr")]
        [ValidateEp2Container]
        public List<TerminalContactlessLimit> TerminalContactlessLimits { get; set; }


        /// <summary>
        /// Setting MinLength and MaxLength both to 5 demands exactly five bytes, so a four- or
        /// six-byte array fails.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "TACDef")]
        public byte[] TerminalActionCodeDefault { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "TACDen")]
        public byte[] TerminalActionCodeDenial { get; set; }
        /// <summary>
        /// Exactly five bytes, the same rule as the default and denial action codes.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "TACOnl")]
        public byte[] TerminalActionCodeOnline { get; set; }
    }
}
