/*
 * Models the merchant administration-data element, mapped to XML through the Ep2XmlItem names.
 * Several members are required only when the nested WhenNotDeleteCoi rule holds, that is, when the
 * record sits in a configuration-data notification whose command is not delete. The configuration
 * activation date is always tag-mandatory outgoing but conditional incoming.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.COI;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
	[Ep2XmlItem(Name = "ad")]
	public class AdminData : Ep2Container
	{
		/// <summary>
		/// The result depends on ParentContainer, so the parent link must be set before the rule is
		/// evaluated.
		/// </summary>
		public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen
		{
			public bool DoesApply(Ep2Container instance)
			{
				// Other container types yield false, and so does an AdminData with no parent or
				// with a parent of another type.
				if (!(instance is AdminData))
				{
					return false;
				}

				Ep2Container parent = instance.ParentContainer;
				return (parent is ConfigDataNotification) && ((ConfigDataNotification)parent).DataProcessingCommand != Convert.ToInt16(DataProcessingCommand.Delete);
			}
		}

		/// <summary>
		/// One to eight uppercase letters or digits followed by exactly seven digits, so 8 to 15
		/// characters; "ABC1234567" splits as "ABC" plus "1234567".
		/// </summary>
		[RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "MctID")]
		public string MerchantId { get; set; }

		[StringLength(255)]
		[RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory)]
		[Ep2XmlItem(Name = "AdminRem")]
		public string AdminRemark { get; set; }

		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Out)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
		[Ep2XmlItem(Name = "ConfActivDate")]
		public string ConfigurationActivationDate { get; set; }

		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "DataLastChDate")]
		public string DataLastChangeDate { get; set; }

		[Range(0, 2)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "DataStatus")]
		public short? DataStatus { get; set; }

		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
		[ValidateEp2Container]
		public MerchantContactAddress MerchantContactAddress { get; set; }

		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
		[ValidateEp2Container]
		public MerchantNameAndLocation MerchantNameAndLocation { get; set; }

		[Range(0, 5)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "SCType")]
		public short? ServiceType { get; set; }
	}
}
