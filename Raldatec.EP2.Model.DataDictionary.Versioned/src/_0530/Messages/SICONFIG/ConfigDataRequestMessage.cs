/*
 * Wraps one ConfigDataRequest as the mandatory, container-validated message body. The class is
 * marked with Ep2ResponseMessage and sets no further options.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG
{
	[Ep2ResponseMessage]
	public class ConfigDataRequestMessage : Message
	{
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
		public ConfigDataRequest ConfigDataRequest { get; set; }
	}
}
