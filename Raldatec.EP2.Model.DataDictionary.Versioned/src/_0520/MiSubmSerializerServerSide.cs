/*
 * Handles the server side of data submission files. An incoming notification stream is read item
 * by item. Each 0520 item is mapped by its runtime type to the caller's notification, financial or
 * offline advice type and returned as a StreamParsingResult. An acknowledgement is mapped to its
 * 0520 message and serialized in one call. Mapping errors are stored on each result as
 * Ep2ErrorException instead of being thrown, so later items are still produced.
 */
using System.Collections.Generic;
using System.IO;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using MiSub0520 = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.MISUBM.DataSubmissionFileNotificationMessage;
using MiSubAck0520 = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.MISUBM.DataSubmissionFileAckMessage;
using BatchDataFinancial0520 = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container.BatchDataFinancial;
using BatchDataOfflineAdvice0520 = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container.BatchDataOfflineAdvice;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520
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

        /// <summary>
        /// Uses the unversioned notification, financial and offline advice classes as the three
        /// target types.
        /// </summary>
        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification(Stream request)
        {
            return DeserializeDataSubmissionFileNotification<DataSubmissionFileNotification, BatchDataFinancial, BatchDataOfflineAdvice>(request);
        }

        /// <summary>
        /// The financial and offline advice targets only need to implement ISubmission and have a
        /// parameterless constructor. This is an iterator, so nothing, including the call to
        /// GenericEp2Serializer.Deserialize, runs until enumeration starts, and the request stream
        /// must still be open then.
        /// </summary>
        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification<TDsfNtf, TBdfin, TBdoffad>(Stream request)
            where TDsfNtf : DataSubmissionFileNotification, new()
            where TBdfin : ISubmission, new()
            where TBdoffad : ISubmission, new()
        {
            foreach (Ep2StreamParsingResult itemContainerFromXml in GenericEp2Serializer.Deserialize(logger, modelRepository, typeof(MiSub0520), request))
            {
                // Parse error and raw XML are copied before mapping, so items that failed to parse
                // are still reported, with Content unset.
                var result = new StreamParsingResult
                {
                    ParsingException = itemContainerFromXml.ParsingException,
                    RawXml = itemContainerFromXml.RawXml
                };
                // Without a container there is nothing to map, and the result carries only what
                // parsing reported.
                if (itemContainerFromXml.Container != null)
                {
                    // A mapping failure replaces the parse exception copied above; exceptions from
                    // enumerating the stream itself are outside this try.
                    try
                    {
                        // The top-level notification message and each batch record arrive as
                        // separate containers, and dispatch is on their 0520 runtime type.
                        if (itemContainerFromXml.Container is MiSub0520)
                        {
                            result.Content = mapper.MapIncoming<TDsfNtf>(itemContainerFromXml.Container);
                        }
                        else if (itemContainerFromXml.Container is BatchDataFinancial0520)
                        {
                            result.Content = mapper.MapIncoming<TBdfin>(itemContainerFromXml.Container);
                        }
                        else if (itemContainerFromXml.Container is BatchDataOfflineAdvice0520)
                        {
                            result.Content = mapper.MapIncoming<TBdoffad>(itemContainerFromXml.Container);
                        }
                        else
                        {
                            // Unknown container types become E102 on the result through the catch
                            // below.
                            throw new Ep2ErrorException(ErrorCode.E102_VIOLATES_STRUCTURE, string.Format("Unsupported type {0} during submission mapping.", itemContainerFromXml.Container.GetType().FullName));
                        }
                    }
                    catch (Ep2ErrorException e)
                    {
                        result.ParsingException = e;
                    }
                    catch (System.Exception e)
                    {
                        // Other exceptions are wrapped as E102 carrying the full exception text.
                        result.ParsingException = new Ep2ErrorException(ErrorCode.E102_VIOLATES_STRUCTURE, e.ToString());
                    }
                }
                yield return result;
            }
        }


        public SerializationResponse SerializeDataSubmissionFileAck(DataSubmissionFileAck response)
        {
            // Maps to the 0520 ack message first because the serializer works on version-specific
            // classes.
            MiSubAck0520 dsfAckRsp = mapper.MapOutgoing<DataSubmissionFileAck, MiSubAck0520>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, dsfAckRsp);
        }
    }
}
