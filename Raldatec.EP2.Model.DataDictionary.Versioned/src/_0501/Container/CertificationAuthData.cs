/*
 * Holds a mandatory list of certification authority public keys as raw byte arrays, together with
 * an RID of at most five bytes. The list is written as a ListCAPubKey element with one CAPubKey
 * child per array, and no length limit is set on the individual keys.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    [Ep2XmlItem(Name = "cad")]
    public class CertificationAuthData : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlByteArrayListItem(Name = "ListCAPubKey", ListItemXmlName = "CAPubKey")]
        public List<byte[]> CAPublicKeys { get; set; }

        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "RID")]
        public byte[] Rid { get; set; }
    }
}
