using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Ep2Base = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    /// <summary>
    /// Container to store Application Selection Registered Proprietary Data (ASRPD) in a name value pair		<para>Width: 24 NV pairs<br/></para>
    /// ASRPD Name: binary data
    /// </summary>
    [Ep2XmlItem(Name = "ASRPDData")]
    public class AsrpData : Ep2Base.Ep2Container
    {
		/// <summary>
        /// The Application Selection Registered Proprietary Data Identifier 
        /// Only use print/UTF-8 characters		<para>Width: 12 NV pairs</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ASRPDID")]
        [MaxLength(2)]
        public byte[] Id { get; set; }

		/// <summary>
        /// The Application Selection Registered Proprietary Data Value.		<para>Width: 12 NV pairs</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ASRPDValue")]
        [MaxLength(255)]
        public byte[] Value { get; set; }

    }
}
