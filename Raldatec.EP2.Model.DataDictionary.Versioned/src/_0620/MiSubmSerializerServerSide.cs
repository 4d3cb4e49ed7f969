using System;
using System.Collections.Generic;
using System.IO;

using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

using JetBrains.Annotations;

using MISUBM = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.MISUBM;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620
{
    /// <summary>
    /// Holds Serializer for MI_SUBM model.
    /// </summary>
    public class MiSubmSerializerServerSide : IMiSubmSerializerServerSide
    {
        /// <summary>
        /// Mapper used to map our model objects to the serializable netcomm model and vice versa.
        /// </summary>
        private readonly GenericMapper mapper;

        /// <summary>
        /// Logger for logging plain formatted xml messages to the shared database.
        /// Is injected to the model from the mpi or the ig via dependency injection.
        /// </summary>
        private readonly IEp2ModelLogger logger;

        /// <summary>
        /// Repository containing parser and schema based validators for the model.
        /// Is injected to the model from the ig via dependency injection.
        /// </summary>
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Initializes a new instance of the <see cref="MiSubmSerializerServerSide"/> class.
        /// </summary>
        /// <param name="modelRepository">The model repository providing the model schema.</param>
        /// <param name="logger">The logger logging ep2 xml messages persistently.</param>
        /// <param name="mapper">The mapper used to map our model objects to the serializable netcomm model and the other way around</param>
        public MiSubmSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            // The dependencies are stored as given. Each deserialize or serialize call builds its
            // own parsing or serialization state, so this instance holds no per-message state.
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        #region IMiSubmSerializerServerSide implementation

        /// <summary>
        /// Deserializes the DataSubmissionFileNotification, uses default types to map to.
        /// </summary>
        /// <param name="request">The incoming request.</param>
        /// <returns>
        /// IEnumerable of StreamParsingResults, holding Exceptions of items not able to be deserailized as well.
        /// </returns>
        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification(Stream request)
        {
            // The overload with defaults maps to the unversioned model types. Callers that need
            // subclasses use the generic overload instead.
            return this.DeserializeDataSubmissionFileNotification<DataSubmissionFileNotification, BatchDataFinancial, BatchDataOfflineAdvice>(request);
        }

        /// <summary>
        /// Deserializes the DataSubmissionFileNotification. Maps to the provided type parameter types.
        /// </summary>
        /// <typeparam name="TDsfNtf">The type to map the DataSubmissionFileNotification to.</typeparam>
        /// <typeparam name="TBdfin">The type to map the financial items to.</typeparam>
        /// <typeparam name="TBdoffad">The type to map the offline advice items to.</typeparam>
        /// <param name="request">The incoming request.</param>
        /// <returns>
        /// IEnumerable of StreamParsingResults, holding Exceptions of items not able to be deserailized as well.
        /// </returns>
        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification<TDsfNtf, TBdfin, TBdoffad>(Stream request)
            where TDsfNtf : DataSubmissionFileNotification, new()
            where TBdfin : ISubmission, new()
            where TBdoffad : ISubmission, new()
        {
            // The method is an iterator, so nothing is read from the request stream until the
            // caller enumerates the results. Parsing and mapping then happen one item at a time as
            // the caller advances. If enumeration stops early, the rest of the stream is left
            // unread.
            foreach (Ep2StreamParsingResult streamParsingResult in
                GenericEp2Serializer.Deserialize(this.logger, this.modelRepository, typeof(MISUBM.DataSubmissionFileNotificationMessage), request))
            {
                // The overall deserialization result with deserialized content or deserialization exception.
                StreamParsingResult result = new StreamParsingResult() { ParsingException = streamParsingResult.ParsingException, RawXml = streamParsingResult.RawXml };

                // Did the deserialization of the item to the netcomm model succeed?
                if (streamParsingResult.Container != null)
                {
                    // Provide the deserialized netcomm model item to our model. Map. Catch exceptions while mapping and make them available on the result.
                    try
                    {
                        // The header and the items come out of the same parsed sequence. The
                        // runtime type of the container decides which target type it is mapped to,
                        // so the order of these checks matters only if the container types
                        // overlap.
                        if (streamParsingResult.Container is MISUBM.DataSubmissionFileNotificationMessage)
                        {
                            // A parsing failure leaves Container null. That result is still
                            // yielded, carrying the parser's exception and raw XML, so a bad item
                            // does not stop the items after it.
                            result.Content = this.mapper.MapIncoming<TDsfNtf>(streamParsingResult.Container);
                        }
                        else if (streamParsingResult.Container is Container.BatchDataFinancial)
                        {
                            result.Content = this.mapper.MapIncoming<TBdfin>(streamParsingResult.Container);
                        }
                        else if (streamParsingResult.Container is Container.BatchDataOfflineAdvice)
                        {
                            result.Content = this.mapper.MapIncoming<TBdoffad>(streamParsingResult.Container);
                        }
                        else
                        {
                            // This is thrown inside the try block on purpose. The catch below
                            // turns it into a result entry, so an unexpected element type fails
                            // only this item and not the whole enumeration.
                            throw new EP2.Common.Types.Ep2ErrorException(EP2.Common.Types.ErrorCode.StreamParsingElementError, $"Unsupported type {streamParsingResult.Container.GetType().FullName} during submission mapping.");
                        }
                    }
                    catch (EP2.Common.Types.Ep2ErrorException e)
                    {
                        // A mapping exception replaces any ParsingException copied from the
                        // parser, so the result reports the latest failure. RawXml stays set so
                        // the item can still be logged or inspected.
                        result.ParsingException = e;
                    }
                    catch (Exception e)
                    {
                        // Any other exception is wrapped with the same error code, so consumers
                        // only have to handle Ep2ErrorException. The full ToString text, including
                        // the stack trace, is kept as the message.
                        result.ParsingException = new EP2.Common.Types.Ep2ErrorException(EP2.Common.Types.ErrorCode.StreamParsingElementError, e.ToString());
                    }
                }

                // Every parsed item yields exactly one result, whether it succeeded or failed. The
                // number of results therefore matches the number of items the parser produced.
                yield return result;
            }
        }
        #endregion

        #region Serialize Server Side incl. Validation against Schema

        /// <summary>
        /// Serializes the DataSubmissionFileAck object into the the <see cref="SerializationResponse"/>.
        /// So the serialized DataSubmissionFileAck object is written into the OutputStream property of <see cref="SerializationResponse"/>.
        /// </summary>
        /// <param name="response">The DataSubmissionFileAck object which should be serialized into the OutputStream property of SerializationResponse parameter.</param>
        /// <returns>The serialization response containing OutputStream, RawResponse, OutputStreamIsXml, OutputStreamIsEmpty or possible Exceptions inside TryStatus.</returns>
        [NotNull]
        public SerializationResponse SerializeDataSubmissionFileAck([NotNull] DataSubmissionFileAck response)
        {
            // Map the object to MISUBM. DataSubmissionFileAck because serializer uses mapped objects.
            MISUBM.DataSubmissionFileAckMessage serializableDataSubmissionFileAck = this.mapper.MapOutgoing<DataSubmissionFileAck, MISUBM.DataSubmissionFileAckMessage>(response);

            // Serialization and schema validation happen in GenericEp2Serializer. According to the
            // declared contract, failures come back inside the response's TryStatus and are not
            // thrown, so callers must check the response rather than rely on exceptions.
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, serializableDataSubmissionFileAck);
        }
    }
    #endregion
}
