/*
 * Client-side translation for the 0501 SIINIT messages, mirroring SiInitSerializerServerSide. It
 * reads the four message types that the server side writes (three notifications and SessionEnd)
 * and writes the four that the server side reads (three acks and SessionStart). Incoming XML is
 * read into the 0501 message class by GenericEp2Serializer and then mapped to the unversioned
 * SIINIT type. Outgoing model objects take the reverse path. Deserialize methods take no encrypted
 * elements from the caller, and the injected mapper, logger and model repository are the only
 * state.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SIINIT;
using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataAck;
using ActivateConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataNotification;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataAck;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataNotification;
using RemoveConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataAck;
using RemoveConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataNotification;
using SessionEnd = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd;
using SessionStart = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501
{
    public class SiInitSerializerClientSide : ISiInitSerializerClientSide
    {
        
        /// <summary>
        /// Converts between the unversioned SIINIT model types and the 0501 message classes for
        /// both directions.
        /// </summary>
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Takes the same three dependencies, in the same order, as the server-side serializers,
        /// and stores them without checks.
        /// </summary>
        public SiInitSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public ActivateConfigDataNotification DeserializeActivateConfigDataNotification(XDocument response)
        {
            // A new empty list is passed on each call, so the deserializer receives no encrypted
            // elements for this document and nothing carries over between calls. This is the main
            // difference from the server side, which takes the list from its caller.
            var message = GenericEp2Serializer.Deserialize<ActivateConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            // Maps the 0501 message to the unversioned SIINIT class named by the alias, so callers
            // only handle model types.
            return mapper.MapIncoming<ActivateConfigDataNotification>(message);
        }

        public ConfigDataNotification DeserializeConfigDataNotification(XDocument response)
        {
            var message = GenericEp2Serializer.Deserialize<ConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ConfigDataNotification>(message);
        }

        public RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(XDocument response)
        {
            var message = GenericEp2Serializer.Deserialize<RemoveConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<RemoveConfigDataNotification>(message);
        }

        /// <summary>
        /// SessionEnd is read like the notifications. This class does not track whether
        /// SessionStart was sent earlier.
        /// </summary>
        public SessionEnd DeserializeSessionEnd(XDocument response)
        {
            var message = GenericEp2Serializer.Deserialize<SessionEndMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<SessionEnd>(message);
        }

        /// <summary>
        /// Every Serialize method here maps the model object to its 0501 message and then
        /// serializes it. None screens its input beforehand, unlike the server-side
        /// SerializeConfigDataNotification.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataAck(ActivateConfigDataAck activateConfigDataAck)
        {
            var message = mapper.MapOutgoing<ActivateConfigDataAck, ActivateConfigDataAckMessage>(activateConfigDataAck);
            // Returns the serializer's SerializationResponse unchanged.
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        public SerializationResponse SerializeConfigDataAck(ConfigDataAck configDataAck)
        {
            var message = mapper.MapOutgoing<ConfigDataAck, ConfigDataAckMessage>(configDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        public SerializationResponse SerializeRemoveConfigDataAck(RemoveConfigDataAck removeConfigDataAck)
        {
            var message = mapper.MapOutgoing<RemoveConfigDataAck, RemoveConfigDataAckMessage>(removeConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// SessionStart is the only outgoing message here that is not an ack. It is handled with
        /// the same two steps.
        /// </summary>
        public SerializationResponse SerializeSessionStart(SessionStart sessionStart)
        {
            var message = mapper.MapOutgoing<SessionStart, SessionStartMessage>(sessionStart);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }
    }
}
