/*
 * Reads an incoming data submission file stream in the 0610 layout and writes the matching
 * acknowledgement. Deserialization is lazy: each item the generic deserializer yields becomes one
 * StreamParsingResult. The notification message and each batch container are mapped to the
 * caller's chosen types. Mapping errors are stored in the result instead of being thrown, so the
 * caller receives every item and can decide how to handle the failures. The non-generic overload
 * uses the default unversioned types. Serializing the acknowledgement maps it to the 0610 message
 * and hands it to the generic serializer.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Raldatec.EP2.Common.Types;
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
using VersionedBatchDataFi = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.BatchDataFinancial;
using VersionedBatchDataOffAdv = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.BatchDataOfflineAdvice;
using VersionedMiSubmCont = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.MISUBM;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610
{
    public class MiSubmSerializerServerSide : IMiSubmSerializerServerSide
    {
        #region Constructors

        public MiSubmSerializerServerSide(
            IEp2ModelRepositorySerializer modelRepository,
            IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        #endregion

        #region Properties

        private readonly GenericMapper mapper;

        private readonly IEp2ModelLogger logger;

        private readonly IEp2ModelRepositorySerializer modelRepository;

        #endregion

        #region IMiSubmSerializer Members

        /// <summary>
        /// Uses the default unversioned notification and batch types for the three generic
        /// parameters.
        /// </summary>
        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification(Stream request)
        {
            return DeserializeDataSubmissionFileNotification<DataSubmissionFileNotification, BatchDataFinancial, BatchDataOfflineAdvice>(request);
        }

        /// <summary>
        /// Because this is an iterator, nothing is read from the stream until the caller enumerates
        /// the results.
        /// </summary>
        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification<TDsfNtf, TBdfin, TBdoffad>(Stream request)
            where TDsfNtf : DataSubmissionFileNotification, new()
            where TBdfin : ISubmission, new()
            where TBdoffad : ISubmission, new()

        {
            foreach (var ret in GenericEp2Serializer.Deserialize(
                logger,
                modelRepository,
                typeof(VersionedMiSubmCont.DataSubmissionFileNotificationMessage),
                request))
            {
                // The parsing error and raw XML are copied from the deserializer, so even an item
                // with no container reaches the caller with that information.
                var result = new StreamParsingResult
                {
                    ParsingException = ret.ParsingException,
                    RawXml = ret.RawXml
                };

                // Mapping runs only when a container was parsed; otherwise Content stays unset.
                if (ret.Container != null)
                {
                    try
                    {
                        // Each 0610 type maps to one generic parameter, for example a
                        // VersionedBatchDataFi container becomes a TBdfin.
                        if (ret.Container is VersionedMiSubmCont.DataSubmissionFileNotificationMessage)
                        {
                            result.Content = mapper.MapIncoming<TDsfNtf>(ret.Container);
                        }
                        else if (ret.Container is VersionedBatchDataFi)
                        {
                            result.Content = mapper.MapIncoming<TBdfin>(ret.Container);
                        }
                        else if (ret.Container is VersionedBatchDataOffAdv)
                        {
                            result.Content = mapper.MapIncoming<TBdoffad>(ret.Container);
                        }
                        else
                        {
                            // An unknown container type is raised here and caught below, so it
                            // ends up in the result instead of stopping the enumeration.
                            throw new Ep2ErrorException(
                                ErrorCode.ProcessingFailed,
                                $"Unsupported type {ret.Container.GetType().FullName} during submission mapping.");
                        }
                    }
                    catch (Ep2ErrorException e)
                    {
                        // The mapping error replaces any parsing exception copied from the
                        // deserializer.
                        result.ParsingException = e;
                    }
                    catch (Exception e)
                    {
                        // Other exceptions are wrapped as ProcessingFailed, with the full
                        // exception text as the message.
                        result.ParsingException = new Ep2ErrorException(ErrorCode.ProcessingFailed, e.ToString());
                    }
                }

                // Each item is yielded, including failed ones.
                yield return result;
            }
        }

        public SerializationResponse SerializeDataSubmissionFileAck(DataSubmissionFileAck response)
        {
            // The acknowledgement is mapped to its 0610 message before serialization, so the
            // output follows the 0610 schema.
            var versionedDsfAck = mapper.MapOutgoing<DataSubmissionFileAck, VersionedMiSubmCont.DataSubmissionFileAckMessage>(response);

            return GenericEp2Serializer.Serialize(logger, modelRepository, versionedDsfAck);
        }

        #endregion
    }
}
