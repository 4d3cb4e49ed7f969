/*
 * Holds a list of CA public keys as byte arrays, together with a Rid of at most 5 bytes, both
 * marked Mandatory.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
#pragma warning disable 693

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    [Ep2XmlItem(Name = "cad")]
    public class CertificationAuthData : Ep2Container
    {
        #region properties

        /// <summary>
        /// Name gives the wrapper element and ListItemXmlName each key's element. Unlike Rid, the
        /// individual arrays carry no MaxLength.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlByteArrayListItem(Name = "ListCAPubKey", ListItemXmlName = "CAPubKey")]
        public List<byte[]> CAPublicKeys { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "RID")]
        [MaxLength(5)]
        public byte[] Rid { get; set; }
        #endregion
    }
}
