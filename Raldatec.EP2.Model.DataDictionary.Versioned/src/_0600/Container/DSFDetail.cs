/*
 * Groups two optional lists of batch records under the DSFDet element, one of financial records
 * and one of offline advices. ValidateEp2Container on each list has its items checked as
 * containers.
 */
#region Using Directives

using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
	[ Ep2XmlItem( Name = "DSFDet" ) ]
	public class DSFDetail : Ep2Container
	{
		/// <summary>
		/// Both lists are optional in either direction, so either may stay null.
		/// </summary>
		[ Ep2ConditionCode( Ep2ConditionCode.Optional, Direction.Any ) ]
		[ ValidateEp2Container ]
		public List<BatchDataFinancial> BatchDataFinancials { get; set; }

		[ Ep2ConditionCode( Ep2ConditionCode.Optional, Direction.Any ) ]
		[ ValidateEp2Container ]
		public List<BatchDataOfflineAdvice> BatchDataOfflineAdvices { get; set; }
	}
}
