/*
 * Converts MISUBM data-submission traffic between the unversioned model and the _0531 message
 * classes. On the client side, Start maps the notification header and opens an
 * Ep2XmlStreamSerializer on the output stream. Each Write then maps one batch container and
 * appends it, and Finish checks that the serializer expects nothing more. The serializer field is
 * the state these calls share, so Start must come first. The server side reads a submission stream
 * lazily and maps each parsed container back to an unversioned type; it maps and serializes the
 * acknowledgement in a single call.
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
using DataSubmissionFileNotificationMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.MISUBM.DataSubmissionFileNotificationMessage;
using DataSubmissionFileAckMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.MISUBM.DataSubmissionFileAckMessage;
using BatchDataFinancial = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container.BatchDataFinancial;
using BatchDataOfflineAdvice = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container.BatchDataOfflineAdvice;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531
{
    /// <summary>
    /// Owns the stream serializer that Start creates, so the instance should be disposed once the
    /// stream is written.
    /// </summary>
    public class MiSubmSerializerClientSide : IMiSubmSerializerClientSide, IDisposable
    {
        /// <summary>
        /// Null until Start runs, and Write and Finish test it to refuse use before Start. It is
        /// not readonly because Start assigns it after construction.
        /// </summary>
        private Ep2XmlStreamSerializer serializer;
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public MiSubmSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public void Start(DataSubmissionFileNotification dsfNtf, Stream outputStream)
        {
            // Each call to Start builds a new serializer bound to the repository and logger given
            // to the constructor.
            serializer = new Ep2XmlStreamSerializer(modelRepository, logger);
            // The notification is mapped to the _0531 message type before the serializer sees it.
            // The serializer then begins writing to outputStream with it.
            var dsfNtfVersioned = mapper.MapOutgoing<DataSubmissionFileNotification, DataSubmissionFileNotificationMessage>(dsfNtf);
            serializer.StartSerialization(dsfNtfVersioned, outputStream);
        }

        public void Write(Unversioned.Container.BatchDataFinancial batchDataFinancial)
        {
            // This guard raises a clear InvalidOperationException instead of a
            // NullReferenceException when Start has not run.
            if (serializer == null)
            {
                throw new InvalidOperationException($"Cannot serialize Submission. DSF serialization must start with {nameof(Start)}");
            }
            var bdfinVersioned = mapper.MapOutgoing<Unversioned.Container.BatchDataFinancial, BatchDataFinancial>(batchDataFinancial);
            // Each call appends one mapped financial batch, and the method may be called once per
            // batch.
            serializer.WriteItem(bdfinVersioned);
        }

        public void Write(Unversioned.Container.BatchDataOfflineAdvice batchDataOfflineAdvice)
        {
            if (serializer == null)
            {
                throw new InvalidOperationException($"Cannot serialize Submission. DSF serialization must start with {nameof(Start)}");
            }
            var bdoffadVersioned = mapper.MapOutgoing<Unversioned.Container.BatchDataOfflineAdvice, BatchDataOfflineAdvice>(batchDataOfflineAdvice);
            // Offline-advice batches go into the same stream as financial ones, so the two Write
            // overloads can be mixed after Start.
            serializer.WriteItem(bdoffadVersioned);
        }

        public void Finish()
        {
            if (serializer == null)
            {
                throw new InvalidOperationException($"DsfNtf serialization cannot be finished before calling {nameof(Start)}");
            }
            // The code treats a non-null result as a type the serializer still expects and null as
            // a completed stream.
            var stillExpectedType = serializer.WriteToNextStreamItemOrEnd();
            if (stillExpectedType != null)
            {
                // An unfinished stream is reported as an error instead of being closed silently.
                // The message names both the serializer type and this class.
                throw new InvalidOperationException(
                    $"{serializer.GetType().FullName} still expects items of type {stillExpectedType.FullName} to be serilized, but DsfNtf serialization is finished. {GetType().FullName} does not correspond the ep2 model used.");
            }
        }

        public void Dispose()
        {
            // This null check lets an instance that never called Start be disposed without error.
            if (serializer != null)
            {
                serializer.Dispose();
            }
        }
    }


    /// <summary>
    /// Holds no per-request state, so each call works only on its arguments and the three injected
    /// dependencies.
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

        /// <summary>
        /// Uses the unversioned library types. The generic overload below lets a caller receive
        /// subclasses of them instead, provided they have parameterless constructors.
        /// </summary>
        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification(Stream request)
        {
            return DeserializeDataSubmissionFileNotification<
                Unversioned.Messages.MISUBM.DataSubmissionFileNotification,
                Unversioned.Container.BatchDataFinancial,
                Unversioned.Container.BatchDataOfflineAdvice>(request);
        }

        /// <summary>
        /// A lazy iterator: nothing is read from request until the caller enumerates, and each item
        /// is yielded as soon as it is mapped. Mapping errors do not stop enumeration; they are
        /// stored in that item's ParsingException.
        /// </summary>
        public IEnumerable<StreamParsingResult> DeserializeDataSubmissionFileNotification<TDsfNtf, TBdfin, TBdoffad>(Stream request)
            where TDsfNtf : Unversioned.Messages.MISUBM.DataSubmissionFileNotification, new()
            where TBdfin : Unversioned.Interfaces.ISubmission, new()
            where TBdoffad : Unversioned.Interfaces.ISubmission, new()
        {
            foreach (var parsingResult in GenericEp2Serializer.Deserialize(logger, modelRepository, typeof(DataSubmissionFileNotificationMessage), request))
            {
                // The parser's exception and raw XML are copied first, so a result without a
                // container still reports why.
                var result = new StreamParsingResult
                {
                    ParsingException = parsingResult.ParsingException,
                    RawXml = parsingResult.RawXml
                };
                // When Container is null, Content stays unset and only the parser's data reaches
                // the caller.
                if (parsingResult.Container != null)
                {
                    try
                    {
                        // Each versioned container type maps to its matching type argument. For
                        // example, a BatchDataFinancial container becomes TBdfin.
                        if (parsingResult.Container is DataSubmissionFileNotificationMessage)
                        {
                            result.Content = mapper.MapIncoming<TDsfNtf>(parsingResult.Container);
                        }
                        else if (parsingResult.Container is BatchDataFinancial)
                        {
                            result.Content = mapper.MapIncoming<TBdfin>(parsingResult.Container);
                        }
                        else if (parsingResult.Container is BatchDataOfflineAdvice)
                        {
                            result.Content = mapper.MapIncoming<TBdoffad>(parsingResult.Container);
                        }
                        else
                        {
                            // This is thrown inside the try, so the catch below stores it on the
                            // result instead of letting it escape.
                            throw new Ep2ErrorException(ErrorCode.E319_MONETARY_AMOUNT_SUBMISSION_TYPE_MISCMATCH,
                                $"Unsupported type {parsingResult.Container.GetType().FullName} during submission mapping.");
                        }
                    }
                    catch (Ep2ErrorException e)
                    {
                        // An Ep2 error replaces the parser's exception unchanged and keeps its own
                        // error code.
                        result.ParsingException = e;
                    }
                    catch (Exception e)
                    {
                        // Any other failure is wrapped with code E319 and the exception's full
                        // ToString text, stack trace included.
                        result.ParsingException = new Ep2ErrorException(ErrorCode.E319_MONETARY_AMOUNT_SUBMISSION_TYPE_MISCMATCH, e.ToString());
                    }
                }

                yield return result;
            }
        }

        /// <summary>
        /// Maps the unversioned ack to the _0531 message and serializes it in one pass; nothing is
        /// streamed here.
        /// </summary>
        public SerializationResponse SerializeDataSubmissionFileAck(DataSubmissionFileAck response)
        {
            var message = mapper.MapOutgoing<DataSubmissionFileAck, DataSubmissionFileAckMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }
    }
}
