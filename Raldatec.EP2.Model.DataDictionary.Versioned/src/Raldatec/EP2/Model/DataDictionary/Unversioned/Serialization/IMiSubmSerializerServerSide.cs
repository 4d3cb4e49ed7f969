/*
 * Server side of data submission: the incoming notification stream is read as a sequence of
 * StreamParsingResult items, and the acknowledgement is written into a SerializationResponse.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization
{
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
    using System.Collections.Generic;
    using System.IO;

    public interface IMiSubmSerializerServerSide
    {
        IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification(Stream request);

        /// <summary>
        /// The type parameters pick the notification subtype and the two ISubmission types built
        /// for the record kinds, each with a parameterless constructor.
        /// </summary>
        IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification<TDsfNtf, TBdfin, TBdoffad>(Stream request)
           where TDsfNtf : DataSubmissionFileNotification, new()
           where TBdfin : ISubmission, new()
           where TBdoffad : ISubmission, new();

        SerializationResponse SerializeDataSubmissionFileAck(DataSubmissionFileAck response);
    }
}
