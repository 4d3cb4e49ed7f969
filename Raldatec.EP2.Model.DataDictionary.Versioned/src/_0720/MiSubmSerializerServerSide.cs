/*
 * Reads an incoming data submission file on the server side and writes its acknowledgement. The
 * deserialize methods pass the request stream to the generic deserializer, which yields one parsed
 * container at a time. Each container is mapped to a caller-chosen unversioned type and wrapped in
 * a StreamParsingResult. Mapping errors are stored on that item rather than thrown, so a single
 * bad item does not stop the remaining ones. Because the main method is an iterator, the stream is
 * read only as the caller enumerates the results. SerializeDataSubmissionFileAck maps an
 * acknowledgement and serializes it in a single call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.MISUBM;
using DataSubmissionFileAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileAck;
using DataSubmissionFileNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileNotification;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720
{
    /// <summary>
    /// Serializer for Data Submissions. Can only be used from the server side.
    /// </summary>
    public class MiSubmSerializerServerSide : IMiSubmSerializerServerSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public MiSubmSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification(Stream request)
        {
            // The non-generic overload fixes the target types to the default unversioned
            // notification, financial and offline advice classes.
            return DeserializeDataSubmissionFileNotification<DataSubmissionFileNotification, BatchDataFinancial, BatchDataOfflineAdvice>(request);
        }

        /// <summary>
        /// With the type parameters, callers can receive derived or other ISubmission types, and
        /// each must have a parameterless constructor to satisfy the new() constraint.
        /// </summary>
        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification<TDsfNtf, TBdfin, TBdoffad>(Stream request)
            where TDsfNtf : DataSubmissionFileNotification, new()
            where TBdfin : ISubmission, new()
            where TBdoffad : ISubmission, new()
        {
            // The enumeration is lazy, so the stream is not touched until the caller starts
            // iterating, and the request stream must stay open while iteration goes on.
            foreach (var stream in GenericEp2Serializer.Deserialize(logger, modelRepository, typeof(DataSubmissionFileNotificationMessage), request))
            {
                // The parser's own exception and the raw XML are copied first, so a result keeps
                // them even when it has no content.
                var mappedItem = new StreamParsingResult
                {
                    ParsingException = stream.ParsingException,
                    RawXml = stream.RawXml
                };

                // When the parser yields no container, no mapping is tried, and the item carries
                // only the parser's exception and raw XML.
                if (stream.Container != null)
                {
                    try
                    {
                        if (stream.Container is DataSubmissionFileNotificationMessage)
                        {
                            mappedItem.Content = mapper.MapIncoming<TDsfNtf>(stream.Container);
                        }
                        else if (stream.Container is Container.BatchDataFinancial)
                        {
                            mappedItem.Content = mapper.MapIncoming<TBdfin>(stream.Container);
                        }
                        else if (stream.Container is Container.BatchDataOfflineAdvice)
                        {
                            mappedItem.Content = mapper.MapIncoming<TBdoffad>(stream.Container);
                        }
                        else if (stream.Container is Container.BatchDataDeferredFinancial)
                        {
                            // Deferred financial containers are mapped into TBdfin just like
                            // ordinary ones, so the caller receives both as the same type.
                            mappedItem.Content = mapper.MapIncoming<TBdfin>(stream.Container);
                        }
                        else
                        {
                            // This exception is caught by the handler below, so an unknown
                            // container type turns into a per-item error instead of ending the
                            // enumeration.
                            throw new Ep2ErrorException(ErrorCode.BusinessDataContentsError,
                                string.Format("Unsupported type {0} during submission mapping.", stream.Container.GetType().FullName));
                        }
                    }
                    catch (Ep2ErrorException exc)
                    {
                        // This handler comes first so an Ep2ErrorException keeps its original
                        // error code, and it replaces any exception the parser had set.
                        mappedItem.ParsingException = exc;
                    }
                    catch (Exception exc)
                    {
                        // Any other exception is wrapped as a business data contents error, and
                        // its full ToString text, stack trace included, is kept.
                        mappedItem.ParsingException = new Ep2ErrorException(ErrorCode.BusinessDataContentsError, exc.ToString());
                    }
                }

                // One result is yielded for each parsed container, whether mapping succeeded or
                // failed.
                yield return mappedItem;
            }
        }
        
        public SerializationResponse SerializeDataSubmissionFileAck(DataSubmissionFileAck response)
        {
            // The acknowledgement is mapped to the 0720 message type before the generic serializer
            // writes it.
            var serialized = mapper.MapOutgoing<DataSubmissionFileAck, DataSubmissionFileAckMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, serialized);
        }
    }
}
