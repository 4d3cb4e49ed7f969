namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
    using Raldatec.EP2.Model.Common;
    using Common;
    using Common.Attributes;
    using Common.Enums;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// CertificationAuthData
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1015:MarkAssembliesWithClsCompliant", Justification = "EP2 inheritance. We really do need to derive from external base classes.")]
    [Ep2XmlItem(Name = "cad")]
    public class CertificationAuthData : Ep2Container
    {
        /// <summary>
        /// CAPubKey
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlByteArrayListItem(
            Name = "ListCAPubKey",
            ListItemXmlName = "CAPubKey")]
        public List<Byte[]> CAPublicKeys { get; set; }

        /// <summary>
        /// RID
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "RID")]
        public Byte[] Rid { get; set; }
    }
}
