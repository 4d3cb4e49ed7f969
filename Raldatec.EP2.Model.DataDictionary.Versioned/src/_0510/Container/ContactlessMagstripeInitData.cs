/*
 * Describes the initialisation data for contactless magnetic-stripe mode as a container with no
 * logic of its own. Every property carries an XML item name, a condition code and DataAnnotations
 * limits, so every rule on its values lives in these attributes and is applied by whatever reads
 * them.
 */
using System.Collections.Generic;

using Ep2Xml = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    /// <summary>
    /// Name under which the whole container is identified in XML, separate from the C# class name.
    /// </summary>
    [Ep2Xml.Attributes.Ep2XmlItem(Name = "CtlessMagInitData")]
    public class ContactlessMagstripeInitData : Ep2Xml.Ep2Container
    {
        /// <summary>
        /// The pattern allows only U+0000–U+007E and U+00A0–U+00FF, so U+007F–U+009F and anything
        /// above U+00FF fail. Because of the `*`, an empty string matches, and MaxLength counts
        /// characters, so the limit is 16.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "AppLabel")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Mandatory)]
        [System.ComponentModel.DataAnnotations.MaxLength(16)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string ApplicationLabel { get; set; }

        /// <summary>
        /// Same character set and 16-character limit as the label. DataAnnotations passes null, so
        /// whether the value is present is left to the condition code.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "AppPrefName")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Mandatory)]
        [System.ComponentModel.DataAnnotations.MaxLength(16)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string ApplicationPreferredName { get; set; }

        /// <summary>
        /// On a byte array MaxLength counts bytes, so up to 252 are allowed, with no minimum and no
        /// pattern.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "CVMList")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Optional)]
        [System.ComponentModel.DataAnnotations.MaxLength(252)]
        public byte[] CardholderVerificationMethods { get; set; }

        /// <summary>
        /// The list attribute gives one name for the list and another for each entry, and each
        /// element is a TerminalContactlessLimit container.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlEp2ContainerListItem(Name = "SetTrmCtlessLim", ListItemXmlName = "TrmCtlessLimCurr")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Mandatory)]
        [Ep2Xml.Attributes.ValidateEp2Container]
        public List<TerminalContactlessLimit> TerminalContactlessLimits { get; set; }

        /// <summary>
        /// MinLength and MaxLength are both 5, which pins the array to exactly five bytes; a 4-byte
        /// or 6-byte array fails.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "TACDef")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Mandatory)]
        [System.ComponentModel.DataAnnotations.MinLength(5)]
        [System.ComponentModel.DataAnnotations.MaxLength(5)]
        public byte[] TerminalActionCodeDefault { get; set; }

        /// <summary>
        /// Same exactly-five-byte rule as the default action code.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "TACDen")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Mandatory)]
        [System.ComponentModel.DataAnnotations.MinLength(5)]
        [System.ComponentModel.DataAnnotations.MaxLength(5)]
        public byte[] TerminalActionCodeDenial { get; set; }

        /// <summary>
        /// Same exactly-five-byte rule again.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "TACOnl")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Mandatory)]
        [System.ComponentModel.DataAnnotations.MinLength(5)]
        [System.ComponentModel.DataAnnotations.MaxLength(5)]
        public byte[] TerminalActionCodeOnline { get; set; }
    }
}
