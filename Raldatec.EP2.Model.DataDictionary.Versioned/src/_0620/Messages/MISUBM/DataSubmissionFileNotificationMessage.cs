using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.MISUBM
{
	/// <summary>
	/// DataSubmissionFileNotificationMessage
	/// </summary>
	[Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = true)]
	[Ep2StreamItem]
	public class DataSubmissionFileNotificationMessage : Message
	{

		/// <summary>
		/// 1+ * (Data Submission File Notification)
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[ValidateEp2Container]
		public DataSubmissionFileNotification DataSubmissionFileNotification { get; set; }
	}
}
