/*
 * Holds a Rid of up to five bytes together with a list of CA public keys; both properties are
 * Mandatory.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

    [Ep2XmlItem(Name = "cad")]
    public class CertificationAuthData : Ep2Container
    {
        /// <summary>
        /// Each key is a raw byte array with no length limit set here. The list is written as a
        /// ListCAPubKey element with one CAPubKey child per key.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlByteArrayListItem(Name = "ListCAPubKey", ListItemXmlName = "CAPubKey")]
        public List<byte[]> CAPublicKeys { get; set; }

        /// <summary>
        /// MaxLength caps it at five bytes; shorter arrays also pass because no MinLength is set.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "RID")]
        public byte[] Rid { get; set; }
    }
}
