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
    /// This container contains contactless configuration options.		<para>Number of pairs of Name/Values: 37<br/>Width a name/value pair: 267<br/>Width: 9879 characters</para>
    /// </summary>
    [Ep2XmlItem(Name = "CtlessConfigOptionsPURE")]
    public class ContactlessConfigurationOptionsPure : Ep2Base.Ep2Container
    {
		/// <summary>
        /// Additional tags to retrieve at the end of the transaction 
        /// Reference: EMV_PURE, 5.1.5		<para>Number of pairs of Name/Values: 1<br/>Width: 262 characters</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ATDOL")]
        [MaxLength(256)]
        public byte[] AdditionalTagDol { get; set; }

		/// <summary>
        /// The PURE terminal contactless application capabilities defines the payment schemes supported and information 
        /// on how the contactless application shall handle 
        /// Reference: CTLESS_EMV_PURE_SPECIFICATION, 3.11.7.8.1 - default is "00000000FF"		<para>Number of pairs of Name/Values: 1<br/>Width: 5 characters</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessAppCap")]
        [MaxLength(5)]
        public byte[] ContactlessApplicationCapabilities { get; set; }

		/// <summary>
        /// Mandatory Tags DOL provided by PURE Kernel 
        /// Reference: EMV_PURE, C.7.5		<para>Number of pairs of Name/Values: 1<br/>Width: 262 characters</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MTDOL")]
        [MaxLength(256)]
        public byte[] MandatoryTagDol { get; set; }

    }
}
