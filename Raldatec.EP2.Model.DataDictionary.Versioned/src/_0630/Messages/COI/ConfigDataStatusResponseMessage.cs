/*
 * Wraps the config data status response container as a response message whose only property, that
 * container, is mandatory and validated.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.COI
{
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

	using Raldatec.EP2.Model.Common;

	[Ep2ResponseMessage]
	public class ConfigDataStatusResponseMessage : Message
	{
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		public ConfigDataStatusResponse ConfigDataStatusResponse { get; set; }
	}
}
