namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510
{
    using System.Collections.Generic;
    using System.IO;

    using Raldatec.EP2.Common.Types;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.MISUBM;
    using DataSubmissionFileAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileAck;
    using DataSubmissionFileNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileNotification;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
    using Raldatec.EP2.Model.DataDictionary.Unversioned;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
    using Raldatec.EP2.Model.ModelRepository.Contract;
    using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
    /// <summary>
    /// EP2 CDDS endpoint for v5.10
    /// </summary>
    public class MiSubmSerializerServerSide : IMiSubmSerializerServerSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// MiSubmSerializer constructor
        /// </summary>
        /// <param name="modelRepository">a repository for all security, schema, domain and registration info for this EP2 version</param>
        /// <param name="logger">a logger</param>
        /// <param name="mapper">a bi-directional mapper to/from domain entities</param>
        public MiSubmSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Deserializes the HTTP-Request into a mi.SUBM Data Submission File Notification (DSF-NTF), followed by any number of BDFIN, BDOFFAD, ...
        /// </summary>
        /// <param name="request">an HTTP-Request</param>
        /// <returns>A mi.SUBM Data Submission File Notification (DSF-NTF), followed by any number of BDFIN, BDOFFAD, ...</returns>
        // ReSharper disable once InconsistentNaming
        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification(Stream request)
        {
            // Uses the default unversioned types; the generic overload lets callers supply derived
            // result types.
            return this.DeserializeDataSubmissionFileNotification<DataSubmissionFileNotification, Unversioned.Container.BatchDataFinancial, Unversioned.Container.BatchDataOfflineAdvice>(request);
        }

        /// <summary>
        /// Deserializes the HTTP-Request into a mi.SUBM Data Submission File Notification (DSF-NTF), followed by any number of BDFIN, BDOFFAD, ...<br />
        /// Content will be of type <typeparam name="TDsfNtf"></typeparam>
        /// </summary>
        /// <param name="request">an HTTP-Request</param>
        /// <returns>A mi.SUBM Data Submission File Notification (DSF-NTF), followed by any number of BDFIN, BDOFFAD, ...</returns>
        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification<TDsfNtf, TBdfin, TBdoffad>(Stream request)
            where TDsfNtf : DataSubmissionFileNotification, new()
            where TBdfin : ISubmission, new()
            where TBdoffad : ISubmission, new()
        {
            // The sequence is lazy: nothing is read from the request until the caller enumerates,
            // and each container is mapped as it arrives.
            foreach (var streamContainer in GenericEp2Serializer.Deserialize(logger, modelRepository, typeof(DataSubmissionFileNotificationMessage), request))
            {
                // Parse errors and the raw XML are copied first so a result is yielded even when
                // the container could not be read.
                var result = new StreamParsingResult { ParsingException = streamContainer.ParsingException, RawXml = streamContainer.RawXml };
                //container is null only if outer envelope is corrupt (and not even the content next to the signature can be parsed)
                if (streamContainer.Container != null)
                {
                    try
                    {
                        // The first container is the DSF-NTF header; later ones are BDFIN or
                        // BDOFFAD items matched by their versioned type.
                        if (streamContainer.Container is DataSubmissionFileNotificationMessage)
                        {
                            result.Content = mapper.MapIncoming<TDsfNtf>(streamContainer.Container);
                        }
                        else if (streamContainer.Container is BatchDataFinancial)
                        {
                            result.Content = mapper.MapIncoming<TBdfin>(streamContainer.Container);
                        }
                        else if (streamContainer.Container is BatchDataOfflineAdvice)
                        {
                            result.Content = mapper.MapIncoming<TBdoffad>(streamContainer.Container);
                        }
                        else
                        {
                            // Any other container type is reported per item instead of aborting
                            // the whole stream.
                            throw new Ep2ErrorException(ErrorCode.Ep2ErrorUnknownContainerType, string.Format("Unsupported type {0} during submission mapping.", streamContainer.Container.GetType().FullName));
                        }
                    }
                    catch (Ep2ErrorException ex)
                    {
                        // A mapping failure replaces any earlier parse error and is kept on this
                        // item so enumeration can continue with the next container.
                        result.ParsingException = ex;
                    }
                    catch (System.Exception ex)
                    {
                        // Unexpected exceptions are wrapped with their full text under the
                        // unknown-container code so callers see a single error type.
                        result.ParsingException = new Ep2ErrorException(ErrorCode.Ep2ErrorUnknownContainerType, ex.ToString());
                    }
                }

                // One result is yielded per container, including failed ones, so counts line up
                // with the transmitted file.
                yield return result;
            }
        }

        /// <summary>
        /// Converts an <see cref="DataSubmissionFileAck" /> to an HTTP response message
        /// </summary>
        /// <param name="response">a <see cref="DataSubmissionFileAck" /> to an HTTP response message</param>
        /// <returns>The response message</returns>
        public SerializationResponse SerializeDataSubmissionFileAck(DataSubmissionFileAck response)
        {
            // The acknowledgement is mapped to its 5.10 message before being serialized into a
            // signed response.
            var dataSubmissionFileAckMessage = this.mapper.MapOutgoing<DataSubmissionFileAck, DataSubmissionFileAckMessage>(response);

            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, dataSubmissionFileAckMessage);
        }
    }
}
