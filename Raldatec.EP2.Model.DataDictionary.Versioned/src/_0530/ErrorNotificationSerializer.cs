/*
 * Reads and writes error notification messages. Reading deserializes the XML into
 * ErrorNotificationMessage with no encrypted elements and maps it to the unversioned
 * ErrorNotification. Writing builds the versioned message directly from its arguments, without the
 * mapper, and returns only the XML produced by the serializer.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages;
using ErrorNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.ErrorNotification;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530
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

        public ErrorNotification DeserializeErrorNotification(XDocument response)
        {

            // An empty encrypted-items list is passed, so error notifications are read without any
            // encrypted elements.
            var deserialized = GenericEp2Serializer.Deserialize<ErrorNotificationMessage>(logger, modelRepository, response, new List<Security.EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ErrorNotification>(deserialized);            
        }

        /// <summary>
        /// The ids are nullable and are copied into the message unchanged, so a null id stays null
        /// in the message.
        /// </summary>
        public XDocument SerializeErrorNotification(ErrorCode ep2ErrorCode, string terminalId, long? scId, long? pmsId, long? acquirerId, string ep2SpecVersion)
        {
            // The enum is cast to its int value, so for example an ErrorCode whose underlying
            // value is 5 is written as 5. The spec version goes on the outer message and not on
            // the inner notification.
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

            var response = GenericEp2Serializer.Serialize(logger, modelRepository, message);

            // Only the Xml part of the SerializationResponse is returned, and anything else it
            // carries is dropped.
            return response.Xml;
        }

    }
}
