/*
 * Reads a data submission file notification in the 0700 model from a stream and writes its
 * acknowledgement. For reading, GenericEp2Serializer gets the stream with the 0700 notification
 * message as the expected type. Each parsed container (the notification header, a financial batch
 * item or an offline advice item) is then mapped back to an unversioned type, giving one
 * StreamParsingResult per parsed piece. For writing, the acknowledgement is mapped to its 0700
 * message and serialized in one call.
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
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700
{
    public class MiSubmSerializerServerSide : IMiSubmSerializerServerSide
    {
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;
        private readonly GenericMapper mapper;

        public MiSubmSerializerServerSide(
         IEp2ModelRepositorySerializer modelRepository,
         IEp2ModelLogger logger,
         GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification(Stream request)
        {
            // Uses the unversioned base types for all three targets, and callers needing derived
            // types use the generic overload.
            return this.DeserializeDataSubmissionFileNotification<DataSubmissionFileNotification, BatchDataFinancial, BatchDataOfflineAdvice>(request);
        }

        /// <summary>
        /// Runs lazily as an iterator, so nothing is read from the stream until the caller
        /// enumerates, and each result is produced as the underlying parse yields it.
        /// </summary>
        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification<TDsfNtf, TBdfin, TBdoffad>(Stream request)
            where TDsfNtf : DataSubmissionFileNotification, new()
            where TBdfin : ISubmission, new()
            where TBdoffad : ISubmission, new()
        {
            IEnumerable<Ep2StreamParsingResult> result = GenericEp2Serializer.Deserialize(
                this.logger, 
                this.modelRepository, 
                typeof(Messages.MISUBM.DataSubmissionFileNotificationMessage),
                request);

            foreach (var parsingResult in result)
            {
                // The parsing exception and raw XML are copied first, so a piece that failed to
                // parse still comes through with its XML even when it has no container.
                var finalResult = new StreamParsingResult
                {
                    ParsingException = parsingResult.ParsingException,
                    RawXml = parsingResult.RawXml
                };

                // With no container there is nothing to map, so Content stays unset and the result
                // carries only what parsing reported.
                if (parsingResult.Container != null)
                {
                    try
                    {
                        if (parsingResult.Container is Messages.MISUBM.DataSubmissionFileNotificationMessage)
                        {
                            finalResult.Content = this.mapper.MapIncoming<TDsfNtf>(parsingResult.Container);
                        }
                        else if (parsingResult.Container is Container.BatchDataFinancial)
                        {
                            finalResult.Content = this.mapper.MapIncoming<TBdfin>(parsingResult.Container);
                        }
                        else if (parsingResult.Container is Container.BatchDataOfflineAdvice)
                        {
                            finalResult.Content = this.mapper.MapIncoming<TBdoffad>(parsingResult.Container);
                        }
                        else
                        {
                            // A container of any other type becomes an EP_ERR_401 result through
                            // the catch below rather than stopping enumeration.
                            throw new Ep2ErrorException(ErrorCode.EP_ERR_401, $"Unsupported type {parsingResult.Container.GetType().FullName} during submission mapping.");
                        }
                    }
                    catch (Ep2ErrorException ee)
                    {
                        // A mapping error replaces any exception already copied from parsing and
                        // is stored, not thrown, so the remaining items are still yielded.
                        finalResult.ParsingException = ee;
                    }
                    catch (Exception e)
                    {
                        // Any other exception is wrapped as EP_ERR_401 carrying its full text.
                        finalResult.ParsingException = new Ep2ErrorException(ErrorCode.EP_ERR_401, e.ToString());
                    }
                }

                yield return finalResult;
            }
        }

        public SerializationResponse SerializeDataSubmissionFileAck(DataSubmissionFileAck response)
        {
            // Unlike reading, this handles the whole message at once rather than streaming it.
            var result = mapper.MapOutgoing<DataSubmissionFileAck, Messages.MISUBM.DataSubmissionFileAckMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, result);
        }
    }
}
