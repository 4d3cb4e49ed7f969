/*
 * Response message that wraps a single ConfigDataAck container in one property, marked Mandatory
 * and tagged for container validation.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.COI
{
	[Ep2ResponseMessage]
	public class ConfigDataAckMessage : Message
	{
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		public ConfigDataAck ConfigDataAck { get; set; }
	}
}
