/*
 * Reads a data submission file from a stream and maps each parsed 0630 container back to an
 * unversioned type, and writes acknowledgements in the opposite direction. The read is an iterator
 * that yields one StreamParsingResult for each result GenericEp2Serializer.Deserialize produces.
 * Because it is an iterator, no code in it runs until the caller starts enumerating. A mapping
 * failure does not end the sequence; it is stored in that item's ParsingException and the next
 * item is still processed. The three fields are readonly and set once in the constructor.
 */
using System.Collections.Generic;
using System.IO;

using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

using IUnversionedISubmSerializerServerSide=Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization.IMiSubmSerializerServerSide;
using DataSubmissionFileNotification_0630=Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileNotification;
using DataSubmissionFileNotificationMsg=Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.MISUBM.DataSubmissionFileNotificationMessage;
using BatchDataFinancial_0630=Raldatec.EP2.Model.DataDictionary.Unversioned.Container.BatchDataFinancial;
using BatchDataFinancial=Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container.BatchDataFinancial;
using BatchDataOfflineAdvice_0630=Raldatec.EP2.Model.DataDictionary.Unversioned.Container.BatchDataOfflineAdvice;
using BatchDataOfflineAdvice=Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container.BatchDataOfflineAdvice;
using DataSubmissionFileAck_0630=Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileAck;
using DataSubmissionFileAckMsg=Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.MISUBM.DataSubmissionFileAckMessage;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630
{
    /// <summary>
    /// Thread safety: Stateless. Can be scoped for lifetime of application.
    /// </summary>
    public class MiSubmSerializerServerSide : IUnversionedISubmSerializerServerSide
    {
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;
        private readonly GenericMapper mapper;

        /// <summary>
        /// Thread safety: Stateless. Can be scoped for lifetime of application.
        /// </summary>
        /// <param name="modelRepository"></param>
        /// <param name="logger"></param>
        /// <param name="mapper"></param>
        public MiSubmSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <inheritdoc cref="DeserializeDataSubmissionFileNotification&lt;TDsfNtf, TBdfin, TBdoffad&gt;"/>
        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification(Stream request)
        {
            // Fixes the three type arguments to the unversioned notification and batch types, so
            // callers that need no custom types can skip the generic overload.
            return this.DeserializeDataSubmissionFileNotification<DataSubmissionFileNotification_0630, BatchDataFinancial_0630, BatchDataOfflineAdvice_0630>(request);
        }

        /// <summary>
        /// The type arguments choose which types the mapper creates for the notification and for
        /// each of the two batch kinds.
        /// </summary>
        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification<TDsfNtf, TBdfin, TBdoffad>(Stream request) 
            where TDsfNtf : DataSubmissionFileNotification_0630, new()
            where TBdfin : ISubmission, new()
            where TBdoffad : ISubmission, new()
        {
            // The 0630 notification message type is passed as the root type to read from the
            // stream.
            var all = GenericEp2Serializer.Deserialize(logger, modelRepository, typeof(DataSubmissionFileNotificationMsg), request);

            foreach (var parsingResult in all)
            {
                // The parse exception and raw XML are copied first, so every result carries them
                // even when there is no container to map.
                var next = new StreamParsingResult { ParsingException = parsingResult.ParsingException, RawXml = parsingResult.RawXml };

                // A null container is not mapped; the result is yielded with only the copied
                // exception and XML.
                if (parsingResult.Container != null)
                {
                    try
                    {
                        // The container's runtime type selects the target type; the notification
                        // message and the two batch containers are the only types accepted here.
                        if (parsingResult.Container is DataSubmissionFileNotificationMsg)
                        {
                            next.Content = mapper.MapIncoming<TDsfNtf>(parsingResult.Container);
                        }
                        else if (parsingResult.Container is BatchDataFinancial)
                        {
                            next.Content = mapper.MapIncoming<TBdfin>(parsingResult.Container);
                        }
                        else if (parsingResult.Container is BatchDataOfflineAdvice)
                        {
                            next.Content = mapper.MapIncoming<TBdoffad>(parsingResult.Container);
                        }
                        else
                        {
                            // Any other container type becomes an Ep2ErrorException, which the
                            // catch just below stores on this result instead of letting it escape.
                            throw new Ep2ErrorException(ErrorCode.RuntimeError, $"Unsupported type {parsingResult.Container.GetType().FullName} during submission mapping.");
                        }
                    }
                    catch (Ep2ErrorException ep2Exception)
                    {
                        // Replaces any exception copied from parsing, so a mapping error takes
                        // precedence on that result.
                        next.ParsingException = ep2Exception;
                    }
                    catch (System.Exception e)
                    {
                        // Other exceptions are wrapped as a RuntimeError whose text is
                        // e.ToString(), including the stack trace.
                        next.ParsingException = new Ep2ErrorException(ErrorCode.RuntimeError, e.ToString());
                    }
                }

                // Exactly one result is yielded for each input result, whether mapping succeeded,
                // failed or was skipped.
                yield return next;
            }
        }

        public SerializationResponse SerializeDataSubmissionFileAck(DataSubmissionFileAck_0630 response)
        {
            // The unversioned acknowledgement is mapped to its 0630 message first, because the
            // serializer works on the versioned type.
            var msg = mapper.MapOutgoing<DataSubmissionFileAck_0630, DataSubmissionFileAckMsg>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, msg);
        }
    }
}
