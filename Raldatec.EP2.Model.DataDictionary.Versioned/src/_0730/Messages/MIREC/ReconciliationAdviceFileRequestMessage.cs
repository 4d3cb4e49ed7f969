using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

// ReSharper disable once CheckNamespace
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.MIREC
{
    /// <summary>
    /// Reconciliation advice file request
    /// </summary>
    [Ep2RequestMessage(FirstMessageOfSession = true, 
        EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, 
        ProcessRequestAsStream = false, 
        ProcessResponseAsStream = true)]
    public class ReconciliationAdviceFileRequestMessage : Message
    {
        #region Properties

        #region Validated Ep2 containers

        /// <summary>
        /// Reconciliation advice file request
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public RafRequest RafRequest { get; set; }

        #endregion

        #endregion
    }
}
