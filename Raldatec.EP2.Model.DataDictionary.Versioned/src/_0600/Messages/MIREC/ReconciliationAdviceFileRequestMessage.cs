using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.MIREC
{
    /// <summary>
    /// The Ep2ContainerRequest for the Reconciliation Advice File. 
    /// </summary>
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = true)]
    public class ReconciliationAdviceFileRequestMessage : Message
    {
        /// <summary>
        /// The RafRequest that is received as an API Request.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public RafRequest RafRequest { get; set; }
    }
}
