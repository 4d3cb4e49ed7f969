using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    /// <summary>
    /// The item length is stored as a number rather than worked out from the value, so changing
    /// InfoItemValue does not update InfoItemLength. Its range check only bounds the number and
    /// never compares it with the actual UTF-8 length of the value. For example, a two-character
    /// value whose characters each take two bytes in UTF-8 has a length of 4, not 2. InfoItemValue
    /// is marked TagMandatory: its tag must be present even when the value is empty, because the
    /// pattern accepts zero characters. The format and text fields share the same EP2 character
    /// class and allow empty strings under their regexes. They are capped at 8 and 20 characters.
    /// </summary>
    [Ep2XmlItem(Name = "InfoItem")]
    public class InfoItem : Ep2Container
    {
        /// <summary>
        /// [M] Data type an..8.
        /// Note: Must meet the EP2 specification for an ANS data type
        /// Note: Must match one of the supported InfoItem formats that are defined by Version.
        /// Note: A list of predefined InfoItem formats can be found in the 
        /// "Agency Authorisation Interface (EP2) v6.2 Supported Infoitem Formats XX.xlsx"
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(8)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[" + Constants.REGEX_EP2ANS + "]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "InfoItemFmt")]
        public string InfoItemFormat { get; set; }

        /// <summary>
        /// [M] Data type n3.
        /// Note: This is the length of the InfoItemValue when it is converted into UTF-8.
        /// Value can contain between 0 and 999 (including).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(Constants.MIN_VALUE_INFO_ITEM_LENGTH, Constants.MAX_VALUE_INFO_ITEM_LENGTH)] 
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "InfoItemLength")]
        public short InfoItemLength { get; set; }

        /// <summary>
        /// [M] Data type ans..20.
        /// Note: The data type for InfoItemText is the "one byte character set", as defined in ISO 5426, ISO 6937-1, ISO 6937-2, ISO 5428 and ISO5429.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(20)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[" + Constants.REGEX_EP2ANS + "]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "InfoItemText")]
        public string InfoItemText { get; set; }

        /// <summary>
        /// [M*] Data type ans..20.
        /// Note: The data type for InfoItemValue is the "one byte character set", as defined in ISO 5426, ISO 6937-1, ISO 6937-2, ISO 5428 and ISO5429.
        /// Note: Mandatory when InfoItemText is populated.
        /// ISO 6937-1, -2 Character Set = all characters as defined in the specified standard.
        /// ISO 8859-*, -13, -15 = UTF-8 checks (utf-8 == iso-8859-*)
        /// Pattern = <empty>|[Character Set]{1,20}.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(20)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[" + Constants.REGEX_EP2ANS + "]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "InfoItemValue")]
        public string InfoItemValue { get; set; }
    }
}
