namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
    using Raldatec.EP2.Model.Common;
    using Common;
    using Common.Attributes;
    using Common.Enums;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// CommunicationAddress
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1015:MarkAssembliesWithClsCompliant", Justification = "EP2 inheritance. We really do need to derive from external base classes.")]
    [SuppressMessage("EP2.Naming", "EP201:ValuePostfixationRule", Justification = "Clash with property names on admin terminal structure outside container.")]
    [Ep2XmlItem(NamedOnPropertyLevel = true)]
    public class CommunicationAddress : Ep2Container
    {
        /// <summary>
        /// CommIpAddr
        /// </summary>
        [StringLength(64)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommIpAddr")]
        public String IpAddress { get; set; }

        /// <summary>
        /// CommIpPortNo
        /// </summary>
        [Range(1, 65535)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommIpPortNo")]
        public Int32 IpPort { get; set; }

        /// <summary>
        /// CommNoISDNB
        /// </summary>
        [StringLength(32)]
        [RegularExpression("^[0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommNoISDNB")]
        public String IsdnBNumber { get; set; }

        /// <summary>
        /// CommNoPSTN
        /// </summary>
        [StringLength(32)]
        [RegularExpression("^[0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommNoPSTN")]
        public String PstnNumber { get; set; }

        /// <summary>
        /// InternetAddr
        /// </summary>
        [StringLength(64)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "InternetAddr")]
        public String InternetAddress { get; set; }

        /// <summary>
        /// InternetPortNo
        /// </summary>
        [Range(1, 65535)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "InternetPortNo")]
        public Int32 InternetPort { get; set; }
    }
}
