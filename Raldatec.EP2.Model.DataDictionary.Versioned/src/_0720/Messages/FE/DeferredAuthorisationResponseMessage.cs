/*
 * Wraps one DeferredAuthorisationResponse as a response message. The payload is Mandatory and is
 * marked for validation as a nested container, so its own field attributes come into play through
 * this property.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2ResponseMessage]
    public class DeferredAuthorisationResponseMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public DeferredAuthorisationResponse DeferredAuthorisationResponse { get; set; }
    }
}
