/*
 * Groups two optional lists of batch records, financial ones and offline-advice ones, under one
 * container.
 */
using System.Collections.Generic;

using Ep2Xml = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    [Ep2Xml.Attributes.Ep2XmlItem(Name = "DSFDet")]
    public class DSFDetail : Ep2Xml.Ep2Container
    {
        /// <summary>
        /// Unlike the other containers' properties, these lists carry no XML item name attribute,
        /// only a condition code and container validation.
        /// </summary>
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Optional)]
        [Ep2Xml.Attributes.ValidateEp2Container]
        public List<BatchDataFinancial> BatchDataFinancials { get; set; }

        /// <summary>
        /// Same attributes as the financial list.
        /// </summary>
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Optional)]
        [Ep2Xml.Attributes.ValidateEp2Container]
        public List<BatchDataOfflineAdvice> BatchDataOfflineAdvices { get; set; }
    }
}
