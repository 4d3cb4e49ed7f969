/*
 * Reads and writes error notification messages for spec version 0730. Reading follows the same
 * deserialize-then-map path as the COI serializers, with no encrypted items. Writing skips the
 * mapper: it fills the 0730 message directly from the arguments and returns only the XML.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730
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

    public class ErrorNotificationSerializer : IErrorNotificationSerializer
    {
        private readonly GenericMapper mapper;

        private readonly IEp2ModelLogger logger;

        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Stores the three dependencies without null checks. The mapper is used only when reading.
        /// </summary>
        public ErrorNotificationSerializer(
            IEp2ModelRepositorySerializer modelRepository,
            IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public ErrorNotification DeserializeErrorNotification(XDocument response)
        {
            // A new empty list is passed, so no encrypted data elements take part in reading the
            // notification.
            var document = GenericEp2Serializer.Deserialize<Versioned._0730.Messages.ErrorNotificationMessage>(
                this.logger,
                this.modelRepository,
                response,
                new List<EncryptedDataElementExpanded>());

            return this.mapper.MapIncoming<ErrorNotification>(document);
        }

        /// <summary>
        /// The ErrorCode enum is written as its underlying int value. The spec version goes on the
        /// outer message, while the ids go on the inner ErrorNotification. A null terminalId or id
        /// stays null in the message.
        /// </summary>
        public XDocument SerializeErrorNotification(
            ErrorCode ep2ErrorCode,
            string terminalId,
            long? scId,
            long? pmsId,
            long? acquirerId,
            string ep2SpecVersion)
        {
            // The message is built by hand rather than through MapOutgoing, so mapper
            // configuration has no effect on what this method writes.
            var errorNotification = new Versioned._0730.Messages.ErrorNotificationMessage
            {
                ErrorNotification = new Versioned._0730.Messages.ErrorNotification
                {
                    ErrorCode = (int)ep2ErrorCode,
                    SCId = scId,
                    TerminalId = terminalId,
                    PmsId = pmsId,
                    AcquirerId = acquirerId
                },
                Ep2SpecVersion = ep2SpecVersion
            };

            // Only the Xml part of the SerializationResponse reaches the caller, whereas the COI
            // serializers return the whole response.
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, errorNotification).Xml;
        }
    }
}
