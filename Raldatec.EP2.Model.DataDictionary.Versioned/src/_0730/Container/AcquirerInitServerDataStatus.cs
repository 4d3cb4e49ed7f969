/*
 * Holds an acquirer identifier, two yyyyMMdd date strings and a small status code as an
 * Ep2Container mapped to the XML element aisd. Each property pairs an XML name and condition code
 * with a value check.
 */
using System;

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

using AutoMapper;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container {
	/// <summary>
	/// Acquirer Initiated Server Data Status container.
	/// </summary>
	[Ep2XmlItem(Name = "aisd")]
	public class AcquirerInitServerDataStatus : Ep2Container {

		/// <summary>
		/// The double bounds allow 0 through 99999999999, so any identifier of up to 11 digits
		/// fits, which is why a long is needed.
		/// </summary>
		[Ep2XmlItem(Name = "AcqID"), Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Range(0d, 99999999999d)]
		public long AcquirerId { get; set; }

		[Ep2XmlItem(Name = "ConfActivDate"), Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
		[ValidateDateTimeOffset("yyyyMMdd")]
		public string ConfigurationActivationDate { get; set; }

		[Ep2XmlItem(Name = "DataLastChDate"), Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
		[ValidateDateTimeOffset("yyyyMMdd")]
		public string DataLastChangeDate { get; set; }

		/// <summary>
		/// Mandatory only in the Out direction and limited to 0, 1 or 2. A null passes the Range
		/// check, so presence rests on the condition code.
		/// </summary>
		[Ep2XmlItem(Name = "DataStatus"), Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Out, Deviations.None)]
		[Range(0, 2)]
		public short? DataStatus { get; set; }

	}

}
