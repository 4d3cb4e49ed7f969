using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

// ReSharper disable once CheckNamespace
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.MISUBM
{
    /// <summary>
    /// Data submission file acknowledgment
    /// </summary>
    [Ep2ResponseMessage]
    public class DataSubmissionFileAckMessage : Message
    {
        #region Validated Ep2 containers

        /// <summary>
        /// Data submission file acknowledgement
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public DataSubmissionFileAck DataSubmissionFileAck { get; set; }

        #endregion
    }
}
