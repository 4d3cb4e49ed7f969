using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages
{
    /// <summary>
    /// 'ErrorNotification' message.<br/>
    /// Encoding information: 'NoSecurity'.
    /// </summary>
    /// <summary xml:lang="en-gb">
    /// 'ErrorNotification' message.<br/>
    /// Encoding information: 'NoSecurity'.
    /// </summary>
    [Ep2RequestMessage(
        EncodingInformation=Ep2EncodingInformation.NoSecurity, 
        ProcessRequestAsStream=false, 
        ProcessResponseAsStream=false)]
    [Ep2ResponseMessage]
    public class ErrorNotificationMessage : Message
    {
        #region Required elements ('Mandatory' conditioncode)

        /// <summary>
        /// Retrieves or sets the 'ErrorNotification' element of type 'ErrorNotification'.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public ErrorNotification ErrorNotification { get; set; }
        #endregion
    }
}
