/*
 * Describes the initialisation data for a contactless chip application as a container. Each
 * property maps to a named XML item through Ep2XmlItem, and condition-code and DataAnnotations
 * attributes state its presence and format limits. The nested TerminalContactlessLimits list is
 * written as a SetTrmCtlessLim element holding TrmCtlessLimCurr entries.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = "CtlessChipInitData")]
    public class ContactlessChipInitData : Ep2Container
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

        [Ep2XmlItem(Name = "DefDDOL")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(256)]
        public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }

        [Ep2XmlItem(Name = "DefTDOL")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(256)]
        public byte[] DefaultTrxCertificateDataObjectList { get; set; }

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
