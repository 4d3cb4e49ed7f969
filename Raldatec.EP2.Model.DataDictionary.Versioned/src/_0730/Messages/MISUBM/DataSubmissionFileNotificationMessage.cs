using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

// ReSharper disable once CheckNamespace
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.MISUBM
{
    /// <summary>
    /// Data submission file notification
    /// </summary>
    [Ep2StreamItem]
    [Ep2RequestMessage(FirstMessageOfSession = true, 
        EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, 
        ProcessRequestAsStream = true, 
        ProcessResponseAsStream = false)]
    public class DataSubmissionFileNotificationMessage : Message
    {
        #region Properties

        #region Validated Ep2 containers

        /// <summary>
        /// Data submission file notification
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public DataSubmissionFileNotification DataSubmissionFileNotification { get; set; }

        #endregion

        #endregion
    }
}
