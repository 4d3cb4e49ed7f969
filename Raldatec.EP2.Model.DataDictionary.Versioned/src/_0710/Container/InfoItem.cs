namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using Common;
    using Common.Attributes;
    using Validation;

    using Deviations = Raldatec.EP2.Model.Common.Deviations;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;



    /// <summary>Object type to hold the division of information to be displayed or printed on document, e.g. receipt INFO ITEM
    ///
    /// Comment: Object type to hold the division of information to be displayed or printed on document, e.g. receipt</summary>
    [Ep2XmlItem(Name = "InfoItem")]
    public class InfoItem : Ep2Container 
    {

	    /// <summary>Flag is set to skip continuous information section.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 1)]
        [Ep2XmlItem(Name = "InfoItemBypasFlag")]
        public Int16 InfoItemBypasFlag { get; set; }


	    /// <summary>Type of information Item’s value. It can be Normal character, barcode, Normal character followed by 
        /// barcode, PRESL (predetermined layout), and PURCH (dynamic layout). For more details refer to section 2.2 InfoItemFmt 
        /// downloadable parameter Values
        /// </summary>
        [StringLength(8)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "InfoItemFmt")]
        public string InfoItemFormat { get; set; }


	    /// <summary>The character length of each Information Item’s data object.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "InfoItemLength")]
        public Int16 InfoItemLength { get; set; }


	    /// <summary>Minimum character length of each Information Item’s data object. This is applicable only when the 
        /// InfoItemFmt is “PURCH”. The Min Length of a field is used so a variable length field can be filled to a minimum length. 
        /// Space characters are used to pad the variable length field to the Minimum length. If this tag is missing the length of the 
        /// field is assumed to be fixed. No space characters will be added. This minimum length of field must be smaller than actual 
        /// length of field
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "InfoItemMinLength")]
        public Int16? InfoItemMinLength { get; set; }


	    /// <summary>Text code associated to each display line or individual text/information to be printed.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "InfoItemTextcode")]
        public Int16 InfoItemTextcode { get; set; }


	    /// <summary>The information item value. This is be used to pass dynamic information item value used by SYSTEM
        /// </summary>
        [StringLength(20)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "InfoItemValue")]
        public string InfoItemValue { get; set; }
    }
}
