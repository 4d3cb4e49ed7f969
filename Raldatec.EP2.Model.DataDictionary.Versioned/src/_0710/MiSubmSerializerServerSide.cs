using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using BatchDataFinancial = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container.BatchDataFinancial;
using BatchDataOfflineAdvice = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container.BatchDataOfflineAdvice;
using DataSubmissionFileAckMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.MISUBM.DataSubmissionFileAckMessage;
using DataSubmissionFileNotificationMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.MISUBM.DataSubmissionFileNotificationMessage;
using System.Collections.Generic;
using System.IO;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710
{

    /// <summary>
    /// Serializer used for the Server-side "unversioned" code to request/send serialization of unversioned messages.
    /// </summary>
    public class MiSubmSerializerServerSide : IMiSubmSerializerServerSide
    {
        /// <summary>The VERSIONED mapper, which allows the unversioned side to set into a VERSIONED template, to keep logic versions together</summary>
        private readonly GenericMapper mapper;

        /// <summary>Model logger used for logging</summary>
        private readonly IEp2ModelLogger logger;

        /// <summary>Contains the complete EP2 model which is used for EP2 serialization</summary>
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="modelRepository">The model repository for reading and writing to the model and for Logging</param>
        /// <param name="logger">Model logger used for logging</param>
        /// <param name="mapper">The mapper used for VERSIONED messages</param>
        public MiSubmSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        ///  Returns a deserialization response which either contains a <seealso cref="DataSubmissionFileNotification"/>
        ///     or if the client does not send a DsfNtf but something else, then the result will contain
        ///     a ParsingException but no message.
        /// </summary>
        /// <param name="request">XML input data stream</param>
        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification(Stream request)
        {
            // Uses the default unversioned types for the notification and both batch kinds;
            // callers needing derived types use the generic overload.
            return DeserializeDataSubmissionFileNotification<DataSubmissionFileNotification, Unversioned.Container.BatchDataFinancial, Unversioned.Container.BatchDataOfflineAdvice>(request);
        }

        /// <summary>
        /// Returns a deserialization response which either contains a <typeparamref name="TDsfNtf"/>
        ///     or if the client does not send a DsfNtf but something else, then the result will contain
        ///     a ParsingException but no message.
        /// </summary>
        /// <param name="request">XML input data stream</param>
        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification<TDsfNtf, TBdfin, TBdoffad>(Stream request)
            where TDsfNtf : DataSubmissionFileNotification, new()
            where TBdfin : Unversioned.Interfaces.ISubmission, new()
            where TBdoffad : Unversioned.Interfaces.ISubmission, new()
        {
            // The result is produced lazily by yield return, so nothing is read from the request
            // until the caller enumerates, and the stream must stay open until then.
            foreach (var box in GenericEp2Serializer.Deserialize(this.logger, this.modelRepository, typeof(DataSubmissionFileNotificationMessage), request))
            {
                // Parsing errors and the raw XML from the generic deserializer are carried over
                // even when no container was parsed.
                var result = new StreamParsingResult { ParsingException = box.ParsingException, RawXml = box.RawXml };
                // A null container yields a result with no content, only the parsing exception or
                // raw XML that came with it.
                if (box.Container != null)
                {
                    try
                    {
                        // Only the notification and the two batch container types of 7.10 are
                        // accepted; any other container becomes a BadRequest on that item.
                        if (box.Container is DataSubmissionFileNotificationMessage)
                        {
                            result.Content = this.mapper.MapIncoming<TDsfNtf>(box.Container as DataSubmissionFileNotificationMessage);
                        }
                        else if (box.Container is BatchDataFinancial)
                        {
                            result.Content = this.mapper.MapIncoming<TBdfin>(box.Container as BatchDataFinancial);
                        }
                        else if (box.Container is BatchDataOfflineAdvice)
                        {
                            result.Content = this.mapper.MapIncoming<TBdoffad>(box.Container as BatchDataOfflineAdvice);
                        }
                        else
                        {
                            throw new Ep2ErrorException(ErrorCode.BadRequest, $"Unsupported type {box.Container.GetType().FullName} during submission mapping.");
                        }
                    }
                    catch (Ep2ErrorException e)
                    {
                        result.ParsingException = e;
                    }
                    catch (System.Exception e)
                    {
                        // Any other exception is wrapped as BadRequest with its full text, so
                        // callers only ever see Ep2ErrorException on a result.
                        result.ParsingException = new Ep2ErrorException(ErrorCode.BadRequest, e.ToString());
                    }
                }
                // One result is yielded per deserialized element, whether it holds content, an
                // exception, or both raw XML and an exception.
                yield return result;
            }
        }

        /// <summary>
        ///  Returns a serialization response which either contains an XmlDocument that can be used to send to the server
        ///     or if the serializaztion fails, then the result will contain an EXception containing a ParsingException but no XML.
        /// </summary>
        /// <param name="response">A data submission file acknowledgement to be serialized</param>
        public SerializationResponse SerializeDataSubmissionFileAck(DataSubmissionFileAck response)
        {
            // The acknowledgement is mapped into the 7.10 message before the generic serializer
            // writes it.
            var dsfAck = this.mapper.MapOutgoing<DataSubmissionFileAck, DataSubmissionFileAckMessage>(response);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, dsfAck);
        }
    }
}
