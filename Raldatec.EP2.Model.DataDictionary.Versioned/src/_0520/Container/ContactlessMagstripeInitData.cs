/*
 * Holds initialisation data for a contactless magstripe application, mapped property by property
 * to XML items named in Ep2XmlItem and limited by condition-code and DataAnnotations attributes.
 * It shares the labels, version number, contactless limits and the three action codes with the
 * chip container but carries a CVM list instead of the two data object lists.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = "CtlessMagInitData")]
    public class ContactlessMagstripeInitData : Ep2Container
    {
        [Ep2XmlItem(Name = "AppLabel")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string ApplicationLabel { get; set; }

        [Ep2XmlItem(Name = "AppPrefName")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string ApplicationPreferredName { get; set; }

        [Ep2XmlItem(Name = "AppVersNum")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(2)]
        public byte[] ApplicationVersionNumber { get; set; }

        [Ep2XmlItem(Name = "CVMList")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(252)]
        public byte[] CardholderVerificationMethods { get; set; }

        [Ep2XmlEp2ContainerListItem(Name = "SetTrmCtlessLim", ListItemXmlName = "TrmCtlessLimCurr")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public List<TerminalContactlessLimit> TerminalContactlessLimits { get; set; }

        [Ep2XmlItem(Name = "TACDef")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MinLength(5)]
        [MaxLength(5)]
        public byte[] TerminalActionCodeDefault { get; set; }

        [Ep2XmlItem(Name = "TACDen")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MinLength(5)]
        [MaxLength(5)]
        public byte[] TerminalActionCodeDenial { get; set; }

        [Ep2XmlItem(Name = "TACOnl")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MinLength(5)]
        [MaxLength(5)]
        public byte[] TerminalActionCodeOnline { get; set; }
    }
}
