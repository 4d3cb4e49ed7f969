/*
 * Groups certification authority public keys under the RID they belong to. Both the key list and
 * the RID are mandatory.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    [Ep2XmlItem(Name = "cad")]
    public class CertificationAuthData : Ep2Container
    {
        /// <summary>
        /// Each key is a raw byte array written as a CAPubKey item inside a ListCAPubKey element,
        /// and no length limit is set on individual keys. RID uses MaxLength, so arrays shorter
        /// than 5 bytes also pass.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlByteArrayListItem(Name = "ListCAPubKey", ListItemXmlName = "CAPubKey")]
        public List<byte[]> CAPublicKeys { get; set; }

        /// <summary>Length: 5 bytes
        /// <para/>
        /// DataDictionary 8.0 Table 007, Variable RID.
        /// </summary>
        [Ep2XmlItem(Name = "RID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(5)]
        public byte[] Rid { get; set; }
    }
}
