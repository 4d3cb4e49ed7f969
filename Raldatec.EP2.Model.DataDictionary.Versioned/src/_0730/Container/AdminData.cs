/*
 * Carries merchant administration data under the ad element: merchant ID, remark, dates, status,
 * service type, and nested address and name containers. Several condition codes are gated by
 * WhenNotDeleteCoi, which reads ParentContainer, so the parent link must be set before validation.
 */
using System;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.COI;

using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container {

	/// <summary>
	/// Admin Data container.
	/// </summary>
	[Ep2XmlItem(Name = "ad")]
	public class AdminData : Ep2Container {

		/// <summary>
		/// Accepts up to 255 characters from 0x00–0x7E or Latin-1 0xA0–0xFF. A character such as €
		/// (U+20AC) fails the pattern.
		/// </summary>
		[Ep2XmlItem(Name = "AdminRem"), Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.Any)]
		[StringLength(255), RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		public string AdminRemark { get; set; }

		/// <summary>
		/// Inbound, this is tag-mandatory only when WhenNotDeleteCoi applies. Outbound, it is
		/// tag-mandatory regardless.
		/// </summary>
		[Ep2XmlItem(Name = "ConfActivDate"), Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
		[Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Out, Deviations.None)]
		[ValidateDateTimeOffset("yyyyMMdd")]
		public string ConfigurationActivationDate { get; set; }

		[Ep2XmlItem(Name = "DataLastChDate"), Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[ValidateDateTimeOffset("yyyyMMdd")]
		public string DataLastChangeDate { get; set; }

		[Ep2XmlItem(Name = "DataStatus"), Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Range(0, 2)]
		public short? DataStatus { get; set; }

		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
		[ValidateEp2Container()]
		public MerchantContactAddress MerchantContactAddress { get; set; }

		/// <summary>
		/// Expects one to eight uppercase letters or digits, then exactly seven digits, for 8 to 15
		/// characters. AB1234567 matches, while ab1234567 fails on case.
		/// </summary>
		[Ep2XmlItem(Name = "MctID"), Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[RegularExpression(@"^[A-Z0-9]{1,8}[0-9]{7}$")]
		public string MerchantId { get; set; }

		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
		[ValidateEp2Container()]
		public MerchantNameAndLocation MerchantNameAndLocation { get; set; }

		[Ep2XmlItem(Name = "SCType"), Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Range(0, 5)]
		public short? ServiceType { get; set; }

		#region Support Classes

		public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen {

			#region IWhen

			/// <summary>
			/// Both type tests must pass. An AdminData not held by a ConfigDataNotification yields
			/// false, and so does a Delete command. Any other command yields true.
			/// </summary>
			public bool DoesApply(Ep2Container instance) {
				if (!(instance is AdminData container)) {
					return false;
				}
				if (!(container.ParentContainer is Messages.COI.ConfigDataNotification parent)) {
					return false;
				}
				return parent.DataProcessingCommand != Convert.ToInt16(DataProcessingCommand.Delete);
			}

			#endregion
		}

		#endregion
	}

}
