/*
 * Reads incoming data submission files and writes their acknowledgement. Deserialization
 * enumerates the generic parser's results for the 0530 notification message and converts each one
 * into a StreamParsingResult. That result carries the raw XML, any parsing error and, when a
 * container was parsed, its unversioned mapping. Mapping failures are stored on the result instead
 * of being thrown, so one bad item does not end the enumeration. Because the method uses yield
 * return, nothing is parsed until the caller enumerates. The acknowledgement is mapped to the 0530
 * message and then serialized.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530
{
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
            // Fixes the type arguments to the plain unversioned notification and batch types.
            return DeserializeDataSubmissionFileNotification<DataSubmissionFileNotification, Unversioned.Container.BatchDataFinancial, Unversioned.Container.BatchDataOfflineAdvice>(request);
        }

        /// <summary>
        /// Lets callers supply derived target types. The new() constraints let the mapper create
        /// instances of them.
        /// </summary>
        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification<TDsfNtf, TBdfin, TBdoffad>(Stream request)
             where TDsfNtf : DataSubmissionFileNotification, new()
             where TBdfin : ISubmission, new()
             where TBdoffad : ISubmission, new()
        {
            var parsingResults = GenericEp2Serializer.Deserialize(logger, modelRepository, typeof(Messages.MISUBM.DataSubmissionFileNotificationMessage), request);
            // The foreach casts each element to Ep2StreamParsingResult, so an element of another
            // type throws InvalidCastException here. That exception is not caught below.
            foreach (Ep2StreamParsingResult parsingResult in parsingResults)
            {
                StreamParsingResult result = new StreamParsingResult()
                {
                    ParsingException = parsingResult.ParsingException,
                    RawXml = parsingResult.RawXml,
                };
                // Items without a container keep Content null and pass on only the parsing
                // exception and raw XML.
                if (parsingResult.Container != null)
                {
                    try
                    {
                        // The runtime type of the versioned container selects which generic target
                        // type the mapper creates.
                        if (parsingResult.Container is Messages.MISUBM.DataSubmissionFileNotificationMessage)
                        {
                            result.Content = mapper.MapIncoming<TDsfNtf>(parsingResult.Container);
                        }
                        else if (parsingResult.Container is Versioned._0530.Container.BatchDataFinancial)
                        {
                            result.Content = mapper.MapIncoming<TBdfin>(parsingResult.Container);
                        }
                        else if (parsingResult.Container is Versioned._0530.Container.BatchDataOfflineAdvice)
                        {
                            result.Content = mapper.MapIncoming<TBdoffad>(parsingResult.Container);
                        }
                        else
                        {
                            // Thrown inside the try, so the catch below stores it on the result.
                            throw new Ep2ErrorException(ErrorCode.Ep2InvalidMapping, String.Format("Unsupported type {0} during submission mapping.", parsingResult.Container.GetType().FullName));
                        }
                    }
                    catch (Ep2ErrorException ex)
                    {
                        // Replaces any parsing exception already copied from the parsing result.
                        result.ParsingException = ex;
                    }
                    catch (Exception ex)
                    {
                        // Non-Ep2 exceptions are wrapped with their full ToString text, so every
                        // failure reaches the caller as an Ep2ErrorException with
                        // ErrorCode.Ep2InvalidMapping.
                        result.ParsingException = new Ep2ErrorException(ErrorCode.Ep2InvalidMapping, ex.ToString());
                    }
                }
                // Exactly one result is yielded per parsing result, including failed ones, so
                // result order matches stream order.
                yield return result;
            }
        }


        public Unversioned.Serialization.SerializationResponse SerializeDataSubmissionFileAck(DataSubmissionFileAck response)
        {
            var versionedResponse = mapper.MapOutgoing<DataSubmissionFileAck, Versioned._0530.Messages.MISUBM.DataSubmissionFileAckMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, versionedResponse);
        }
    }
}
