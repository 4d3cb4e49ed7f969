/*
 * Reads and writes ep2 error notifications using the 0510 message container. Deserialization
 * parses the XML with no encrypted items and maps the resulting ErrorNotificationMessage to the
 * model type. Serialization builds the container directly from its arguments instead of using the
 * mapper, and returns only the XML part of the serializer result.
 */
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using System.Collections.Generic;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510
{
    public class ErrorNotificationSerializer : IErrorNotificationSerializer
    {
        readonly GenericMapper mapper;
        readonly IEp2ModelLogger logger;
        readonly IEp2ModelRepositorySerializer modelRepository;

        public ErrorNotificationSerializer(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public ErrorNotification DeserializeErrorNotification(XDocument response)
        {
            // A new empty list is passed, so the deserializer is given no encrypted elements for
            // error notifications.
            var container = GenericEp2Serializer.Deserialize<Messages.ErrorNotificationMessage>(
                logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ErrorNotification>(container);
        }

        public XDocument SerializeErrorNotification(
            ErrorCode ep2ErrorCode, string terminalId, long? scId, long? pmsId,
            long? acquirerId, string ep2SpecVersion)
        {
            // The error code enum is cast to its int value. The nullable ids are copied as given,
            // so a null scId, pmsId or acquirerId stays null in the container.
            var container = new Messages.ErrorNotificationMessage
            {
                ErrorNotification = new Messages.ErrorNotification
                {
                    ErrorCode = (int)ep2ErrorCode,
                    SCId = scId,
                    TerminalId = terminalId,
                    PmsId = pmsId,
                    AcquirerId = acquirerId
                },
                Ep2SpecVersion = ep2SpecVersion
            };
            // Only the Xml of the SerializationResponse is returned, and anything else it carries
            // is dropped.
            return GenericEp2Serializer.Serialize(logger, modelRepository, container).Xml;
        }
    }
}
