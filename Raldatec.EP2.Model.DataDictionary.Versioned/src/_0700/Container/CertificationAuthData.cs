/*
 * Groups a RID of at most five bytes with a list of CA public keys held as raw byte arrays; both
 * are marked mandatory.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    [Ep2XmlItem(Name = "cad")]
    public class CertificationAuthData : Ep2Container
    {
        /// <summary>
        /// Each key is a separate byte array named CAPubKey inside ListCAPubKey, and no length
        /// limit is set on the entries.
        /// </summary>
        [Ep2XmlByteArrayListItem(Name = "ListCAPubKey", ListItemXmlName = "CAPubKey")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public List<byte[]> CAPublicKeys { get; set; }

        [Ep2XmlItem(Name = "RID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(5)]
        public byte[] Rid { get; set; }
    }
}
