/*
 * Reads and writes EP2 error notifications for spec 0600. Reading deserializes the XDocument into
 * ErrorNotificationMessage with an empty encrypted-element list and maps the result to the
 * unversioned ErrorNotification. Writing skips the mapper and builds the versioned message
 * directly from the given values. It returns only the XML part of the serializer's result.
 */
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using System.Collections.Generic;
using System.Xml.Linq;
using ErrorNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.ErrorNotification;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600
{
    public class ErrorNotificationSerializer : IErrorNotificationSerializer
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Collaborators are stored as given, with no null checks.
        /// </summary>
        public ErrorNotificationSerializer(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public ErrorNotification DeserializeErrorNotification(XDocument response)
        {
            var ep2Response = GenericEp2Serializer.Deserialize<ErrorNotificationMessage>(this.logger, this.modelRepository, response, new List<Security.EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<ErrorNotification>(ep2Response);
        }

        /// <summary>
        /// The enum is cast to its int value. The nullable ids are copied as given, so a null scId,
        /// pmsId or acquirerId stays null in the message. The spec version goes on the outer
        /// message, not on the inner notification.
        /// </summary>
        public XDocument SerializeErrorNotification(ErrorCode ep2ErrorCode, string terminalId, long? scId, long? pmsId, long? acquirerId, string ep2SpecVersion)
        {
            var message = new ErrorNotificationMessage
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

            // Only the Xml of the SerializationResponse is returned, so anything else it carries
            // is dropped here.
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message).Xml;
        }
    }
}
