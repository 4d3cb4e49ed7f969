using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// CertificationAuthData container
    /// </summary>
    [Ep2XmlItem(Name = "cad")]
    // External, required according to table
    // 8.5.16.5 - Container "CertificationAuthData"
    // GetParameters -> CertificationAuthData
    public class CertificationAuthData : Ep2Container
    {
        #region Properties

        /// <summary>
        /// CA public keys - list of byte arrays
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlByteArrayListItem(Name = "ListCAPubKey", ListItemXmlName = "CAPubKey")]
        public List<byte[]> CAPublicKeys { get; set; }

        /// <summary>
        /// Registered identifier of the payment system (up to 5 bytes)
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "RID")]
        public byte[] Rid { get; set; }
        #endregion Properties
    }
}
