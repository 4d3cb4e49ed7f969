/*
 * Server-side 0501 handling of data submission files. It reads an incoming notification stream
 * into a lazy sequence of StreamParsingResult items and serializes the acknowledgement sent back.
 * Deserialization walks the raw items produced by GenericEp2Serializer, copies each item's parse
 * error and raw XML, and maps the versioned container to a caller-chosen unversioned type based on
 * its runtime class. Mapping errors are stored on the result instead of thrown, so one badly
 * mapped item does not end the enumeration.
 */
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using System.Collections.Generic;
using System.IO;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501
{
    public class MiSubmSerializerServerSide : IMiSubmSerializerServerSide
    {
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;
        private readonly GenericMapper mapper;

        public MiSubmSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Binds the generic overload to the default unversioned notification and batch types.
        /// </summary>
        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification(Stream request)
        {
            return this.DeserializeDataSubmissionFileNotification<
                Unversioned.Messages.MISUBM.DataSubmissionFileNotification,
                Unversioned.Container.BatchDataFinancial,
                Unversioned.Container.BatchDataOfflineAdvice>(request);
        }

        /// <summary>
        /// Uses yield return, so nothing is read from the request until the caller enumerates the
        /// result, and the stream must stay open for the whole enumeration. For example, raw items
        /// notification message, BatchDataFinancial, BatchDataOfflineAdvice give three results
        /// whose Content is TDsfNtf, TBdfin and TBdoffad in that order.
        /// </summary>
        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification<TDsfNtf, TBdfin, TBdoffad>(Stream request)
            where TDsfNtf : Unversioned.Messages.MISUBM.DataSubmissionFileNotification, new()
            where TBdfin : ISubmission, new()
            where TBdoffad : ISubmission, new()
        {
            foreach (var item in GenericEp2Serializer.Deserialize(logger, modelRepository, typeof(Messages.MISUBM.DataSubmissionFileNotificationMessage), request))
            {
                var itemContainer = new StreamParsingResult
                {
                    ParsingException = item.ParsingException,
                    RawXml = item.RawXml
                };

                // A null container means the parser produced no object for this item, so the
                // result carries only the copied exception and raw XML, and Content stays unset.
                if (item.Container != null)
                {
                    try
                    {
                        if (item.Container is Messages.MISUBM.DataSubmissionFileNotificationMessage) // DsfNtf is container -> all other items are (bdfin | bdoffad)
                        {
                            itemContainer.Content = mapper.MapIncoming<TDsfNtf>(item.Container);
                        }
                        else if (item.Container is Container.BatchDataFinancial)
                        {
                            itemContainer.Content = mapper.MapIncoming<TBdfin>(item.Container);
                        }
                        else if (item.Container is Container.BatchDataOfflineAdvice)
                        {
                            itemContainer.Content = mapper.MapIncoming<TBdoffad>(item.Container);
                        }
                        else
                        {
                            // Any other versioned type is reported through the same catch path as
                            // a mapping failure, with the offending type name in the message.
                            throw new Ep2ErrorException(ErrorCode.UnableToSerialize, string.Format("Unsupported type {0} during submission mapping.", item.Container.GetType().FullName));
                        }
                    }
                    catch (Ep2ErrorException ex)
                    {
                        // A mapping error overwrites any parse exception already copied from the
                        // raw item.
                        itemContainer.ParsingException = ex;
                    }
                    catch (System.Exception ex)
                    {
                        // Non-Ep2 exceptions are wrapped with UnableToSerialize, keeping the full
                        // exception text including its stack trace.
                        itemContainer.ParsingException = new Ep2ErrorException(ErrorCode.UnableToSerialize, ex.ToString());
                    }
                }
                yield return itemContainer;
            }
        }

        public SerializationResponse SerializeDataSubmissionFileAck(Unversioned.Messages.MISUBM.DataSubmissionFileAck response)
        {
            // The acknowledgement is mapped to the 0501 message first because GenericEp2Serializer
            // is given the versioned type.
            var dataSubmissionFileAckMessage = mapper.MapOutgoing<Unversioned.Messages.MISUBM.DataSubmissionFileAck, Messages.MISUBM.DataSubmissionFileAckMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, dataSubmissionFileAckMessage);
        }
    }
}
