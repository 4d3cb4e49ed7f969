namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
	using Validation;
	using System;
	using System.ComponentModel.DataAnnotations;
	using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
	using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.COI;
	using Common.Attributes;
	using Common.Enums;
	using Model.DataDictionary.Versioned.Validation;
	using Versioned.Common;
	using Versioned.Common.Attributes;
	using Versioned.Common.Enums;
	using Attributes = EP2.Model.DataDictionary.Versioned.Common.Attributes;

	/// <summary>
	///     4.3.3 Administrative data
	///     FROM ISO: 2.3.19 administrativeData Group
	///     Category: 59 - Administrative Data
	///     XML Tag: ad - M (1)
	///     Bytes: 34 for CPS/AD - 40 for TLV
	///     ED: 210-2 Administrative data - Data needed for administration. <br />
	///     See Operations Guidelines AD EFT CUP – ISO 20022.<br />
	///     OCL: self.ad.adminrem->notEmpty() and (self.ad.adminrem.value->notEmpty() and
	///     (self.ad.adminrem.value->size()>0)) self.ad.commaddracqinitsrv->notEmpty() and
	///     self.ad.commaddracqinitsrv->size()>0 self.ad.confactivdate->notEmpty() and
	///     (self.ad.confactivdate.value->notEmpty() and (self.ad.confactivdate.value->size()>0))
	///     self.ad.datalastchdate->notEmpty() and (self.ad.datalastchdate.value->notEmpty() and
	///     (self.ad.datalastchdate.value->size()>0)) self.ad.datastatus->notEmpty() and
	///     (self.ad.datastatus.value->notEmpty() and (self.ad.datastatus.value->size()>0)) self.ad.mctcntctaddr->notEmpty()
	///     and self.ad.mctcntctaddr->size()>0 self.ad.mctid->notEmpty() and (self.ad.mctid.value->notEmpty() and
	///     (self.ad.mctid.value->size()>0)) and self.ad.mctid.value.matches('([A-Z]|[0-9])+') self.ad.mctnameandlocn->notEmpty()
	///     and self.ad.mctnameandlocn->size()>0 self.ad.sctype->notEmpty() and (self.ad.sctype.value->notEmpty() and
	///     (self.ad.sctype.value->size()>0))
	/// </summary>
	[Ep2XmlItem(Name = "ad")]
	public class AdminData : Ep2Container
	{
		/// <summary>
		///     4.1.3.5 Administration remark
		///     Source Group: 210-62 Administration Remark - O (0-1) TAG 'AdminRem'
		///     <br />
		///     ED: 210-62 Administration Remark - Optional administration remark.<br />
		///     OCL: self.adminrem=BLANK or (self.adminrem.value->notEmpty() and (self.adminrem.value->size()>0))
		/// </summary>
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.Any)]
		[RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
		[StringLength(255)]
		[Ep2XmlItem(Name = "AdminRem")]
		public string AdminRemark { get; set; }

		/// <summary>
		///     4.1.3.3 Configuration-activation date
		///     Source Group: 210-49 Configuration-Activation Date - O (0-1) TAG 'ConfActivDate'
		///     <br />
		///     ED: 210-49 Configuration-Activation Date - Optional indication of the date when the transmitted configuration data (e.g.
		///     TID/MID, language supported) are activated.<br />
		///     OCL: self.confactivdate=BLANK or (self.confactivdate.value->notEmpty() and (self.confactivdate.value->size()>0))
		/// </summary>
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
		[Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Out)]
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2XmlItem(Name = "ConfActivDate")]
		public string ConfigurationActivationDate { get; set; }

		/// <summary>
		///     4.1.3.2 Data last change date
		///     Source Group: 210-50 Data Last Change Date - O (0-1) TAG 'DataLastChDate'
		///     <br />
		///     ED: 210-50 Data Last Change Date - Optional indication of the date at which the data status has been set.<br />
		///     OCL: self.datalastchdate=BLANK or (self.datalastchdate.value->notEmpty() and (self.datalastchdate.value->size()>0))
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2XmlItem(Name = "DataLastChDate")]
		public string DataLastChangeDate { get; set; }

		/// <summary>
		///     4.1.3.1 Data status
		///     Source Group: 210-30 data status - O (0-1) TAG 'DataStatus'
		///     <br />
		///     ED: 210-30 Data status - Indication of what part of the acceptance network data has been processed (changed,
		///     rejected, or stored for future):<br />
		///     0 = Administrative data including Merchant contact address, Merchant ID, and Merchant name and location have
		///     changed.<br />
		///     1 = Administrative remark has changed.<br />
		///     OCL: self.datastatus=BLANK or (self.datastatus.value->notEmpty() and (self.datastatus.value->size()>0))
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(0, 2)]
		[Ep2XmlItem(Name = "DataStatus")]
		public short? DataStatus { get; set; }

		/// <summary>
		///     4.3.15.4 Merchant contact address
		///     Source Group: 210-45 Merchant Contact Address - M (1) TAG 'MctCctAddr'
		///     ED: 210-45 Merchant Address - Address of the merchant contact.<br />
		///     OCL: self.mctcontactaddr->notEmpty() and (self.mctcontactaddr->size()>0)
		/// </summary>
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
		[ValidateEp2Container]
		public MerchantContactAddress MerchantContactAddress { get; set; }

		/// <summary>
		///     4.2.1.6 Merchant-ID
		///     Source Group: 210-6 Merchant ID - M (1) TAG 'MctID'
		///     <br />
		///     ED: 210-6 Merchant ID stored as well on the Card for easy comparison by the Issuer - Merchant ID provided by the
		///     Originating Entity.<br />
		///     OCL: self.mctid->notEmpty() and (self.mctid.value->notEmpty() and (self.mctid.value->size()>0)) and
		///     self.mctid.value.matches('([A-Z]|[0-9])+')
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
		[Ep2XmlItem(Name = "MctID")]
		public string MerchantId { get; set; }

		/// <summary>
		///     4.3.15.3 Merchant name and location
		///     Source Group: 210-47 Merchant Name And Location - M (1) TAG 'MctNameAndLocn'
		///     <br />
		///     ED: 210-47 Merchant name and location<br />
		///     OCL: self.mctnameandlocn->notEmpty() and (self.mctnameandlocn->size()>0)
		/// </summary>
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
		[ValidateEp2Container]
		public MerchantNameAndLocation MerchantNameAndLocation { get; set; }

		/// <summary>
		///     4.2.1.7 Service type
		///     Source Group: 210-34 Service Type - M (1) XmlTag 'SCType'
		///     <br />
		///     ED: 210-34 Service Type of the Service Type of the Service Type<br />
		///     OCL: self.sctype->notEmpty() and (self.sctype.value->notEmpty() and (self.sctype.value->size()>0))
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(0, 5)]
		[Ep2XmlItem(Name = "SCType")]
		public short? ServiceType { get; set; }

		/// <summary>
		/// Condition used by the WhenNotDeleteCoi-bound attributes above: the remark, the incoming
		/// activation date, the merchant contact address and the merchant name and location are
		/// only required when this rule applies. It applies only to an AdminData whose parent
		/// container is a ConfigDataNotification with a command other than Delete. So a delete
		/// notification may omit those fields, and an AdminData placed under any other parent is
		/// never held to them by this rule, because the method returns false there.
		/// </summary>
		public class WhenNotDeleteCoi : Attributes.Ep2ConditionCodeAttribute.IWhen
		{
			/// <summary>
			/// Returns false for any instance that is not AdminData, so attaching this condition to
			/// another container type turns the requirement off rather than raising an error.
			/// </summary>
			public bool DoesApply(Ep2Container instance)
			{
				if (!(instance is AdminData))
				{
					return false;
				}

				// The command is stored as a short, which is why the enum value is converted with
				// Convert.ToInt16 before the comparison. A null or unset parent makes the pattern
				// test fail, and the requirement is then not enforced.
				return instance.ParentContainer is ConfigDataNotification coi &&
				       coi.DataProcessingCommand != Convert.ToInt16(DataProcessingCommand.Delete);
			}
		}
	}
}
