/*
 * Reads submission streams and writes their acknowledgement on the server side for model 0600.
 * Deserialization parses a stream into 0600 items, maps each one to unversioned types and yields
 * one StreamParsingResult per item. Because the method uses yield return, nothing is read until
 * the caller enumerates, and the request stream must stay readable while that happens. Mapping
 * failures are stored on the result instead of being thrown, so later items are still produced.
 * The acknowledgement is mapped to its 0600 message and serialized in a single call.
 */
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

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600
{
    public class MiSubmSerializerServerSide : IMiSubmSerializerServerSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public MiSubmSerializerServerSide(
            IEp2ModelRepositorySerializer modelRepository,
            IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Uses the default unversioned types for the header and both batch kinds.
        /// </summary>
        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification(Stream request)
        {
            return DeserializeDataSubmissionFileNotification<DataSubmissionFileNotification, BatchDataFinancial, BatchDataOfflineAdvice>(request);
        }

        /// <summary>
        /// The type parameters let a caller receive its own subtypes of the notification and of
        /// ISubmission for the two batch kinds.
        /// </summary>
        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification<TDsfNtf, TBdfin, TBdoffad>(Stream request)
            where TDsfNtf : DataSubmissionFileNotification, new()
            where TBdfin : ISubmission, new()
            where TBdoffad : ISubmission, new()
        {
            // The notification message type is given as the root, so the serializer reads the
            // header and the batch items nested under it as a sequence.
            var incomingItems = GenericEp2Serializer.Deserialize(this.logger, this.modelRepository, typeof(Messages.MISUBM.DataSubmissionFileNotificationMessage), request);

            foreach (var incomingItem in incomingItems)
            {
                // Parse errors and raw XML are always carried over, so an item that failed to
                // parse still reaches the caller with Content left unset.
                var unversionedItem = new StreamParsingResult
                {
                    ParsingException = incomingItem.ParsingException,
                    RawXml = incomingItem.RawXml
                };

                // Only items with a container are mapped. For items without one, the copied parse
                // result is returned unchanged.
                if (incomingItem.Container != null)
                {
                    try
                    {
                        // The checks dispatch on the concrete 0600 type: header message, financial
                        // batch, then offline advice. Any other type raises ContentInvalid, which
                        // the handlers below catch.
                        if (incomingItem.Container is Messages.MISUBM.DataSubmissionFileNotificationMessage)
                        {
                            unversionedItem.Content = this.mapper.MapIncoming<TDsfNtf>(incomingItem.Container);
                        }
                        else if (incomingItem.Container is Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container.BatchDataFinancial)
                        {
                            unversionedItem.Content = this.mapper.MapIncoming<TBdfin>(incomingItem.Container);
                        }
                        else if (incomingItem.Container is Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container.BatchDataOfflineAdvice)
                        {
                            unversionedItem.Content = this.mapper.MapIncoming<TBdoffad>(incomingItem.Container);
                        }
                        else
                        {
                            throw new Ep2ErrorException(ErrorCode.ContentInvalid, $"Unsupported type {incomingItem.Container.GetType().FullName} during submission mapping.");
                        }
                    }
                    catch (Ep2ErrorException e)
                    {
                        // A mapping error replaces whatever ParsingException was copied from the
                        // parse step.
                        unversionedItem.ParsingException = e;
                    }
                    catch (System.Exception e)
                    {
                        // Any other exception is wrapped as ContentInvalid, with its full text
                        // (including the stack) as the message, so callers only ever see
                        // Ep2ErrorException.
                        unversionedItem.ParsingException = new Ep2ErrorException(ErrorCode.ContentInvalid, e.ToString());
                    }
                }

                // Each result is produced when the consumer asks for it. Stopping enumeration
                // early leaves the remaining stream unread.
                yield return unversionedItem;
            }
        }

        public SerializationResponse SerializeDataSubmissionFileAck(DataSubmissionFileAck response)
        {
            // The unversioned acknowledgement is mapped to the 0600 message first, because the
            // serializer works only on versioned message types.
            var versionedMessage = this.mapper.MapOutgoing<DataSubmissionFileAck, Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.MISUBM.DataSubmissionFileAckMessage>(response);
            return GenericEp2Serializer.Serialize<Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.MISUBM.DataSubmissionFileAckMessage>(this.logger, this.modelRepository, versionedMessage);
        }
    }
}
