namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using Common;
    using Common.Attributes;
    using Validation;

    using Deviations = Raldatec.EP2.Model.Common.Deviations;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;



    /// <summary>Object type used to pass DSF Detail.CONTAINER DSF DETAIL
    ///
    /// Comment: Object type used to pass DSF Detail</summary>
    [Ep2XmlItem(Name = "DSFDet")]
    public class DSFDetail : Ep2Container 
    {

	    /// <summary>List of BatchData Financial
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<BatchDataFinancial> BatchDataFinancials { get; set; }


	    /// <summary>List of BatchData OfflineAdvice
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<BatchDataOfflineAdvice> BatchDataOfflineAdvices { get; set; }
    }
}
