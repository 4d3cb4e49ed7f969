/*
 * Reads and writes error notification messages. Deserialization goes from XML to the versioned
 * ErrorNotificationMessage and then, through the mapper, to an unversioned ErrorNotification,
 * using an empty encrypted-items list. Serialization bypasses the mapper: it builds the versioned
 * message directly from its arguments, serializes it and returns only the XML.
 */
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using System.Xml.Linq;
using Security = Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610
{
    public class ErrorNotificationSerializer : IErrorNotificationSerializer
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public ErrorNotificationSerializer(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// There is no generic overload here, unlike the COI serializers, so the result is always
        /// ErrorNotification itself.
        /// </summary>
        public ErrorNotification DeserializeErrorNotification(XDocument response)
        {
            var message = GenericEp2Serializer.Deserialize<Messages.ErrorNotificationMessage>(logger, modelRepository, response, encryptedItems: new System.Collections.Generic.List<Security.EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ErrorNotification>(message);
        }

        /// <summary>
        /// The error code enum is stored as its int value. The nullable ids are copied as given, so
        /// a null scId, pmsId or acquirerId stays null in the message. Only response.Xml is
        /// returned, and any other content of the SerializationResponse is dropped.
        /// </summary>
        public XDocument SerializeErrorNotification(ErrorCode ep2ErrorCode, string terminalId, long? scId, long? pmsId, long? acquirerId, string ep2SpecVersion)
        {
            var message = new Messages.ErrorNotificationMessage
            {
                ErrorNotification = new Messages.ErrorNotification
                {
                    ErrorCode = (int)ep2ErrorCode,
                    SCId = scId,
                    TerminalId = terminalId,
                    PmsId = pmsId,
                    AcquirerId = acquirerId,
                },
                Ep2SpecVersion = ep2SpecVersion,
            };

            var response = GenericEp2Serializer.Serialize(logger, modelRepository, message);

            return response.Xml;
        }
    }
}
