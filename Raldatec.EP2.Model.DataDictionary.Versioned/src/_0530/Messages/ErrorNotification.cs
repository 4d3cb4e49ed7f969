namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages
{
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
	using System;
	using System.ComponentModel.DataAnnotations;

	/// <summary>
	/// Element "errntf". AcqID, PMSID and SCID allow up to 11 digits and POSID up to 6, so they are
	/// long? and are left out when null. ErrCode is a plain int, so it is always present, and 0 is
	/// a valid value. MctID and TrmID pass when empty or when they match the full pattern, for
	/// example "AB12" followed by "3456".
	/// </summary>
	[Ep2XmlItem(Name = "errntf")]
	public class ErrorNotification : Ep2Container
	{
		/// <summary>
		/// Gets or sets acquirerid
		/// </summary>
		[Range(0, 99999999999)]
		[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "AcqID")]
		public long? AcquirerId { get; set; }

		/// <summary>
		/// Gets or sets errorcode
		/// </summary>
		[Range(0, 9999)]
		[Ep2XmlItem(Name = "ErrCode")]
		[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory)]
		public int ErrorCode { get; set; }

		/// <summary>
		/// Gets or sets merchantid
		/// </summary>
		[RegularExpression("(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
		[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "MctID")]
		public string MerchantId { get; set; }

		/// <summary>
		/// Gets or sets pmsid
		/// </summary>
		[Range(0, 99999999999)]
		[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "PMSID")]
		public long? PmsId { get; set; }

		/// <summary>
		/// Gets or sets posid
		/// </summary>
		[Range(0, 999999)]
		[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "POSID")]
		public long? PosId { get; set; }


		/// <summary>
		/// Gets or sets scid
		/// </summary>
		[Range(0, 99999999999)]
		[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "SCID")]
		public long? SCId { get; set; }

		/// <summary>
		/// Gets or sets terminalid
		/// </summary>
		[RegularExpression("(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
		[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "TrmID")]
		public string TerminalId { get; set; }
	}
}
