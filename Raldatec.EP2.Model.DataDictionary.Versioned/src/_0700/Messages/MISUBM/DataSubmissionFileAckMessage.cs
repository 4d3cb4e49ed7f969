/*
 * Declares a response message, marked with Ep2ResponseMessage, that wraps one
 * DataSubmissionFileAck container, mandatory in either direction and marked for container
 * validation.
 */
#region
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.MISUBM
{
	[Ep2ResponseMessage]
	public class DataSubmissionFileAckMessage : Message
	{
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[ValidateEp2Container]
		public DataSubmissionFileAck DataSubmissionFileAck { get; set; }
	}
}
