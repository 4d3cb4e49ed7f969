using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.MISUBM
{
    /// <summary>
    /// Marked as a response message. Its DataSubmissionFileAck element is mandatory and is
    /// validated as a nested container.
    /// </summary>
    [Ep2ResponseMessage]
    public class DataSubmissionFileAckMessage : Message
    {
        /// <summary>
        /// This message is the ADAPTER response to the data submission file message. It documents that the
        /// data submission file content has passed a format integrity check as well as providing an identifier for
        /// each input record, thus allowing for future inquiry/update.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public DataSubmissionFileAck DataSubmissionFileAck { get; set; }
    }

}
