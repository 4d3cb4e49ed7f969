/*
 * Models a network endpoint as a mandatory address string and a mandatory port. DataAnnotations
 * check the address by length and character set, and the port by range.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// Sets NamedOnPropertyLevel instead of a fixed Name, unlike the other containers here. The
    /// address regex admits only code points 0x00-0x7E and 0xA0-0xFF, so 0x7F, 0x80-0x9F and
    /// anything above 0xFF are rejected, and the address may hold at most 64 characters. The port
    /// must be in 1..65535, so both 0 and 65536 fail.
    /// </summary>
    [Ep2XmlItem(NamedOnPropertyLevel = true)]
    public class CommunicationAddress : Ep2Container
    {
        /// <summary>DataDictionary 8.0 Table 001, Variable InternetAddr.</summary>
        [Ep2XmlItem(Name = "InternetAddr")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [StringLength(64)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string InternetAddress { get; set; }

        /// <summary>Range: 1 ... 2^16-1
        /// <para/>
        /// DataDictionary 8.0 Table 135, Variable InternetPortNo.
        /// </summary>
        [Ep2XmlItem(Name = "InternetPortNo")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(1, 65535)]
        public int InternetPort { get; set; }
    }
}
