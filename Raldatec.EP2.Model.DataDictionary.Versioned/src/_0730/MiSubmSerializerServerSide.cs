/*
 * Parses an incoming data submission stream and produces the acknowledgement that answers it.
 * GenericEp2Serializer splits the stream into parsed versioned containers, and each container is
 * mapped by its runtime type to the caller's unversioned type. Parse and mapping failures are not
 * thrown; they are stored in each result's ParsingException, so one bad item does not stop the
 * items after it. The iterator runs lazily, so nothing is read from the stream until the caller
 * enumerates the results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
using unversionedInterface = Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using v0720Container = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730
{
    public class MiSubmSerializerServerSide : unversioned.Serialization.IMiSubmSerializerServerSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public MiSubmSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification(Stream request)
        {
            // Uses the default unversioned notification and batch types as the mapping targets.
            return DeserializeDataSubmissionFileNotification<DataSubmissionFileNotification,
                Unversioned.Container.BatchDataFinancial, Unversioned.Container.BatchDataOfflineAdvice>(request);
        }


        /// <summary>
        /// The type parameters choose the unversioned classes the notification and both batch kinds
        /// are mapped into; each must have a parameterless constructor.
        /// </summary>
        public IEnumerable<StreamParsingResult>
            DeserializeDataSubmissionFileNotification<TDsfNtf, TBdfin, TBdoffad>(Stream request)
            where TDsfNtf : DataSubmissionFileNotification, new()
            where TBdfin : unversionedInterface.ISubmission, new()
            where TBdoffad : unversionedInterface.ISubmission, new()

        {
            var results = GenericEp2Serializer.Deserialize(logger, modelRepository,
                typeof(Messages.MISUBM.DataSubmissionFileNotificationMessage), request);
            foreach (var resultObj in results)
            {
                // Parser output is copied first, so the caller gets the raw XML and any parse
                // error even when no container was produced.
                var result = new StreamParsingResult()
                {
                    ParsingException = resultObj.ParsingException,
                    RawXml = resultObj.RawXml
                };
                // With no container the result carries no Content, only what the parser reported.
                if (resultObj.Container != null)
                {
                    try
                    {
                        if (resultObj.Container is Messages.MISUBM.DataSubmissionFileNotificationMessage)
                        {
                            result.Content = mapper.MapIncoming<TDsfNtf>(resultObj.Container);
                        }
                        else if (resultObj.Container is Container.BatchDataFinancial)
                        {
                            result.Content = mapper.MapIncoming<TBdfin>(resultObj.Container);
                        }
                        else if (resultObj.Container is Container.BatchDataOfflineAdvice)
                        {
                            result.Content = mapper.MapIncoming<TBdoffad>(resultObj.Container);
                        }
                        else if (resultObj.Container is Container.BatchDataDeferredFinancial)
                        {
                            result.Content = mapper.MapIncoming<TBdfin>(resultObj.Container);
                        }
                        else
                        {
                            // An unexpected container type becomes a generic validation failure,
                            // which the catch below stores in the result.
                            throw new Ep2ErrorException(ErrorCode.Ep2MessageGenericValidationFailure,
                                string.Format("Unsupported type {0} during submission mapping.",
                                    resultObj.Container.GetType().FullName));
                        }
                    }
                    catch (Ep2ErrorException e)
                    {
                        // A mapping error replaces any ParsingException copied from the parser.
                        result.ParsingException = e;
                    }
                    catch (Exception e)
                    {
                        // Other exceptions are wrapped with their full ToString text, which
                        // includes the stack trace.
                        result.ParsingException = new Ep2ErrorException(ErrorCode.Ep2MessageGenericValidationFailure,
                            e.ToString());
                    }
                }

                yield return result;
            }
        }

        public SerializationResponse SerializeDataSubmissionFileAck(DataSubmissionFileAck response)
        {
            // Maps the unversioned acknowledgement to this version's message class before it is
            // serialized.
            var responseOut =
                mapper.MapOutgoing<DataSubmissionFileAck, Messages.MISUBM.DataSubmissionFileAckMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, responseOut);
        }
    }
}
