/*
 * Translates the server side of the SIINIT exchange between version-neutral message objects and
 * the 0520 XML model. Outgoing notifications and the session end are mapped by the GenericMapper
 * into versioned message classes and then serialized by GenericEp2Serializer. Incoming session
 * start and acknowledgement documents take the reverse path: they are deserialized into versioned
 * messages together with the caller's expanded encrypted elements, then mapped back. The logger
 * and model repository are shared by every call and passed unchanged to the serializer. No
 * per-call state is kept between methods.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using System.Collections.Generic;
using System.Xml.Linq;
using SiInitMessages = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520
{
    public class SiInitSerializerServerSide : ISiInitSerializerServerSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// All three dependencies are stored exactly as given, with no null checks.
        /// </summary>
        public SiInitSerializerServerSide(
            IEp2ModelRepositorySerializer modelRepository,
            IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Each serialize method takes two steps. It maps the neutral object onto the versioned
        /// message class named as the second type argument, then hands that message to the shared
        /// serializer and returns its SerializationResponse unchanged.
        /// </summary>
        public SerializationResponse SerializeConfigDataNotification(SiInitMessages.ConfigDataNotification response)
        {
            var message = mapper.MapOutgoing<SiInitMessages.ConfigDataNotification, ConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// The versioned target here is marked only as a response message, which matches its use on
        /// this outgoing path.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataNotification(
            SiInitMessages.ActivateConfigDataNotification response)
        {
            var message = mapper.MapOutgoing<SiInitMessages.ActivateConfigDataNotification, ActivateConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        public SerializationResponse SerializeSessionEnd(SiInitMessages.SessionEnd response)
        {
            var message = mapper.MapOutgoing<SiInitMessages.SessionEnd, SessionEndMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Each deserialize method reverses the serialize order. The XML and the caller's encrypted
        /// items go to the shared serializer, typed by the versioned message class. Only then is
        /// the result mapped to the neutral type named in MapIncoming's type argument.
        /// </summary>
        public SiInitMessages.SessionStart DeserializeSessionStart(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            SessionStartMessage message = GenericEp2Serializer.Deserialize<SessionStartMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<SiInitMessages.SessionStart>(message);
        }

        public SiInitMessages.ConfigDataAck DeserializeConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // ConfigDataAckMessage is declared as a request with Mac encoding, which fits its role
            // here as an incoming message that is deserialized.
            ConfigDataAckMessage message = GenericEp2Serializer.Deserialize<ConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<SiInitMessages.ConfigDataAck>(message);
        }

        public SiInitMessages.ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            ActivateConfigDataAckMessage message = GenericEp2Serializer.Deserialize<ActivateConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<SiInitMessages.ActivateConfigDataAck>(message);
        }

        /// <summary>
        /// The remove-configuration pair follows the same two patterns: the notification goes out
        /// through the mapper and serializer, and the acknowledgement comes back in the reverse
        /// order.
        /// </summary>
        public SerializationResponse SerializeRemoveConfigDataNotification(SiInitMessages.RemoveConfigDataNotification response)
        {
            var message = mapper.MapOutgoing<SiInitMessages.RemoveConfigDataNotification, RemoveConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        public SiInitMessages.RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            RemoveConfigDataAckMessage message = GenericEp2Serializer.Deserialize<RemoveConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<SiInitMessages.RemoveConfigDataAck>(message);
        }
    }
}
