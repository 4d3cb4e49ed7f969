/*
 * Reads and writes error notifications. Reading deserializes the XML with an empty
 * encrypted-element list and maps the result to the domain ErrorNotification through
 * GenericMapper. Writing skips the mapper and fills the message object by hand from the call's
 * arguments before serializing it.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    using Raldatec.EP2.Common.Types;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
    using Raldatec.EP2.Model.ModelRepository.Contract;
    using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
    using Raldatec.EP2.Model.Security;

    using ErrorNotificationMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.ErrorNotificationMessage;

    public class ErrorNotificationSerializer: IErrorNotificationSerializer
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

        public ErrorNotification DeserializeErrorNotification(XDocument response)
        {
            var errorNotificationMessage = GenericEp2Serializer.Deserialize<ErrorNotificationMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<ErrorNotification>(errorNotificationMessage);
        }

        public XDocument SerializeErrorNotification(ErrorCode ep2ErrorCode, string terminalId, long? scId, long? pmsId, long? acquirerId, string ep2SpecVersion)
        {
            // The error code enum is cast to its int value, and the nullable ids are copied as
            // given, so a null id stays null in the message.
            var message = new ErrorNotificationMessage
            {
                ErrorNotification = new Messages.ErrorNotification
                {
                    ErrorCode = (int) ep2ErrorCode,
                    SCId = scId,
                    TerminalId = terminalId,
                    PmsId = pmsId,
                    AcquirerId = acquirerId
                },
                Ep2SpecVersion = ep2SpecVersion
            };
            // Only the Xml of the SerializationResponse is returned, and the rest of that response
            // is dropped here.
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message).Xml;
        }
    }
}
