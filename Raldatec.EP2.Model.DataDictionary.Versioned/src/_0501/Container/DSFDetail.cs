/*
 * Groups two optional lists, one of financial batch records and one of offline advice records, and
 * each entry is validated as its own container. Neither list property carries an XML element name
 * of its own.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.Collections.Generic;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    [Ep2XmlItem(Name = "DSFDet")]
    public class DSFDetail : Ep2Container
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public List<BatchDataFinancial> BatchDataFinancials { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public List<BatchDataOfflineAdvice> BatchDataOfflineAdvices { get; set; }
    }
}
