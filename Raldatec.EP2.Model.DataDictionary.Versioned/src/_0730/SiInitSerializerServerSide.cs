/*
 * Handles the SIINIT exchange from the server side: it reads session start and acks, and writes
 * notifications and session end, each through the 0730 message classes. Incoming XML is
 * deserialized into the versioned message and then mapped to the unversioned type. Outgoing models
 * are mapped first and then serialized into a SerializationResponse. The methods share only the
 * three collaborators injected at construction and require no order of calls.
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
    /// Implements ISiInitSerializerServerSide. Unlike the SICONFIG server class, it has no config
    /// data request, config data response or reset terminal messages.
    /// </summary>
    public class SiInitSerializerServerSide : ISiInitSerializerServerSide
    {
        // DI
        private readonly GenericMapper mapper;

        // DI
        private readonly IEp2ModelLogger logger;

        // DI
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Stores the dependencies without validation, so a null mapper only shows up as a
        /// NullReferenceException when a method first calls it.
        /// </summary>
        public SiInitSerializerServerSide(IEp2ModelRepositorySerializer modelRepository,
                                          IEp2ModelLogger logger,
                                          GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Outgoing config data notification: the unversioned SIINIT model is mapped to
        /// ConfigDataNotificationMessage before serialization, so GenericEp2Serializer only handles
        /// 0730 types.
        /// </summary>
        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response)
        {
            var message = mapper.MapOutgoing<ConfigDataNotification, Messages.SIINIT.ConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        public SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response)
        {
            var message = mapper.MapOutgoing<ActivateConfigDataNotification, Messages.SIINIT.ActivateConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        public SerializationResponse SerializeSessionEnd(SessionEnd response)
        {
            var message = mapper.MapOutgoing<SessionEnd, Messages.SIINIT.SessionEndMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Incoming session start. Unlike the client-side deserializers, this method forwards the
        /// caller's encryptedItems list to the serializer instead of an empty one.
        /// </summary>
        public SessionStart DeserializeSessionStart(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var result = GenericEp2Serializer.Deserialize<Messages.SIINIT.SessionStartMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<SessionStart>(result);
        }

        public ConfigDataAck DeserializeConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var result = GenericEp2Serializer.Deserialize<Messages.SIINIT.ConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ConfigDataAck>(result);
        }

        /// <summary>
        /// Any exception from deserialization or mapping is not caught here and reaches the caller.
        /// </summary>
        public ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var result = GenericEp2Serializer.Deserialize<Messages.SIINIT.ActivateConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ActivateConfigDataAck>(result);
        }

        /// <summary>
        /// The remove notification goes out through the same map-then-serialize path as the other
        /// notifications.
        /// </summary>
        public SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response)
        {
            var message = mapper.MapOutgoing<RemoveConfigDataNotification, Messages.SIINIT.RemoveConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Reads the remove config data ack. The generic argument to Deserialize and the alias
        /// given to MapIncoming must name the same message, since nothing else ties the two steps
        /// together.
        /// </summary>
        public RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var result = GenericEp2Serializer.Deserialize<Messages.SIINIT.RemoveConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<RemoveConfigDataAck>(result);
        }
    }
}
