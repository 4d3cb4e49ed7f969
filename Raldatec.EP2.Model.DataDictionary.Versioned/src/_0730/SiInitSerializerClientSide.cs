/*
 * Handles the SIINIT exchange from the client side, converting between unversioned SIINIT model
 * types and the 0730 message classes. Notifications and session end arrive as XDocuments, are
 * deserialized into the versioned message and are then mapped with MapIncoming. Acks and session
 * start go out by being mapped with MapOutgoing and serialized into a SerializationResponse. The
 * injected logger, repository and mapper are the only shared state, and they are set once in the
 * constructor.
 */
using Raldatec.EP2.Common.Security;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using System.Collections.Generic;
using System.Xml.Linq;

// Messages that have to be sent by another module are called response even if they do not belong to a request-response pair.
using ActivateConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataNotification;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataNotification;
using RemoveConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataNotification;
using SessionEnd = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd;

using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataAck;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataAck;
using RemoveConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataAck;
using SessionStart = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730
{
    /// <summary>
    /// Implements ISiInitSerializerClientSide. It handles the same message types as
    /// SiInitSerializerServerSide, but with each message going in the opposite direction.
    /// </summary>
    public class SiInitSerializerClientSide : ISiInitSerializerClientSide
    {
        // DI
        private readonly GenericMapper mapper;

        // DI
        private readonly IEp2ModelLogger logger;

        // DI
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Keeps the three injected dependencies as given. Nothing else needs initialising, so
        /// every method can be used right after construction.
        /// </summary>
        public SiInitSerializerClientSide(IEp2ModelRepositorySerializer modelRepository,
                                          IEp2ModelLogger logger,
                                          GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public ActivateConfigDataNotification DeserializeActivateConfigDataNotification(XDocument response)
        {
            // Unlike the server-side deserializers, these methods take no encrypted-element list
            // from their caller. A fresh empty list is built for every call, so the deserializer
            // is given no encrypted elements for this document.
            var result = GenericEp2Serializer.Deserialize<Messages.SIINIT.ActivateConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ActivateConfigDataNotification>(result);
        }

        public ConfigDataNotification DeserializeConfigDataNotification(XDocument response)
        {
            var result = GenericEp2Serializer.Deserialize<Messages.SIINIT.ConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ConfigDataNotification>(result);
        }

        public RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(XDocument response)
        {
            var result = GenericEp2Serializer.Deserialize<Messages.SIINIT.RemoveConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<RemoveConfigDataNotification>(result);
        }

        public SessionEnd DeserializeSessionEnd(XDocument response)
        {
            // Session end takes the same path. A new empty list is again created on each call, so
            // no list instance is shared between calls.
            var result = GenericEp2Serializer.Deserialize<Messages.SIINIT.SessionEndMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<SessionEnd>(result);
        }

        /// <summary>
        /// Outgoing ack: it is mapped to the 0730 ActivateConfigDataAckMessage and then serialized.
        /// The local is named ack but plays the same role as message in the other methods.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataAck(ActivateConfigDataAck activateConfigDataAck)
        {
            var ack = mapper.MapOutgoing<ActivateConfigDataAck, Messages.SIINIT.ActivateConfigDataAckMessage>(activateConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, ack);
        }

        public SerializationResponse SerializeConfigDataAck(ConfigDataAck configDataAck)
        {
            var message = mapper.MapOutgoing<ConfigDataAck, Messages.SIINIT.ConfigDataAckMessage>(configDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        public SerializationResponse SerializeRemoveConfigDataAck(RemoveConfigDataAck removeConfigDataAck)
        {
            var ack = mapper.MapOutgoing<RemoveConfigDataAck, Messages.SIINIT.RemoveConfigDataAckMessage>(removeConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, ack);
        }

        /// <summary>
        /// SessionStart is sent by the client. It uses the same 0730 SessionStartMessage type that
        /// DeserializeSessionStart reads in the server-side class.
        /// </summary>
        public SerializationResponse SerializeSessionStart(SessionStart sessionStart)
        {
            var message = mapper.MapOutgoing<SessionStart, Messages.SIINIT.SessionStartMessage>(sessionStart);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }
    }
}
