/*
 * Groups the certification-authority public keys under an identifier of at most 5 bytes, and both
 * parts are mandatory.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "cad")]
    public class CertificationAuthData : Ep2Container
    {
        /// <summary>
        /// Serialised as "ListCAPubKey" with one "CAPubKey" element per byte array. No length limit
        /// is declared for each key.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlByteArrayListItem(Name = "ListCAPubKey", ListItemXmlName = "CAPubKey")]
        public List<byte[]> CAPublicKeys { get; set; }

        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "RID")]
        public byte[] Rid { get; set; }
    }
}
