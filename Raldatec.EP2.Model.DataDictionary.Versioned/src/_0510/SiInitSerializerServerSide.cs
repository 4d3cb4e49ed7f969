using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510
{
    /// <summary>
    /// EP+ Serializer for SI-Init messages, server side.
    /// </summary>
    public class SiInitSerializerServerSide : ISiInitSerializerServerSide
    {
        /// <summary>
        /// This is the server side of SI-Init, the mirror of the client-side class: it writes
        /// notifications and the session end, and reads the session start and acknowledgements.
        /// </summary>
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Initializes a new instance of the <see cref="SiInitSerializerServerSide" /> class.
        /// </summary>
        /// <param name="modelRepository">The model repository.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="mapper">The mapper.</param>
        public SiInitSerializerServerSide(
            IEp2ModelRepositorySerializer modelRepository,
            IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            // Constructor arguments arrive in a different order from the field order, but each one
            // is assigned by name, so changing the order here has no effect.
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Serializes the config data notification.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response)
        {
            // The server writes SI-Init notifications through the 0510 SI-Init message types;
            // swapping in the SI-Config types of the same name would produce a different message
            // set.
            var message = mapper.MapOutgoing<ConfigDataNotification,
                _0510.Messages.SIINIT.ConfigDataNotificationMessage>(response);

            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message);
        }

        /// <summary>
        /// Serializes the activate config data notification.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response)
        {
            var message = mapper.MapOutgoing<ActivateConfigDataNotification,
                _0510.Messages.SIINIT.ActivateConfigDataNotificationMessage>(response);

            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message);
        }

        /// <summary>
        /// Serializes the session end.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public SerializationResponse SerializeSessionEnd(SessionEnd response)
        {
            var message = mapper.MapOutgoing<SessionEnd,
                _0510.Messages.SIINIT.SessionEndMessage>(response);

            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message);
        }

        /// <summary>
        /// Deserializes the session start.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="encryptedItems">The encrypted items.</param>
        /// <returns></returns>
        public SessionStart DeserializeSessionStart(
            XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // Unlike the client side, the server passes the caller's encryptedItems through, so
            // elements the terminal encrypts can be resolved while reading.
            var message = GenericEp2Serializer.Deserialize<_0510.Messages.SIINIT.SessionStartMessage>(
                this.logger, this.modelRepository, request, encryptedItems);

            return mapper.MapIncoming<SessionStart>(message);
        }

        /// <summary>
        /// Deserializes the config data ack.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="encryptedItems">The encrypted items.</param>
        /// <returns></returns>
        public ConfigDataAck DeserializeConfigDataAck(
            XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // The config data ack is read with the encrypted items supplied by the caller, as in
            // every other server-side read.
            var message = GenericEp2Serializer.Deserialize<_0510.Messages.SIINIT.ConfigDataAckMessage>(
                this.logger, this.modelRepository, request, encryptedItems);

            return mapper.MapIncoming<ConfigDataAck>(message);
        }

        /// <summary>
        /// Deserializes the activate config data ack.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="encryptedItems">The encrypted items.</param>
        /// <returns></returns>
        public ActivateConfigDataAck DeserializeActivateConfigDataAck(
            XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // The activate config data ack is read the same way, so its encrypted elements also
            // come only from encryptedItems.
            var message = GenericEp2Serializer.Deserialize<_0510.Messages.SIINIT.ActivateConfigDataAckMessage>(
                this.logger, this.modelRepository, request, encryptedItems);

            return mapper.MapIncoming<ActivateConfigDataAck>(message);
        }

        /// <summary>
        /// Serializes the remove config data notification.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response)
        {
            // The remove config data notification is mapped first and then written, in the same
            // order as every other outgoing message.
            var message = mapper.MapOutgoing<RemoveConfigDataNotification,
                _0510.Messages.SIINIT.RemoveConfigDataNotificationMessage>(response);

            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message);
        }

        /// <summary>
        /// Deserializes the remove config data ack.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="encryptedItems">The encrypted items.</param>
        /// <returns></returns>
        public RemoveConfigDataAck DeserializeRemoveConfigDataAck(
            XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // The remove config data ack is the last of the acknowledgements and is read with the
            // caller's encrypted items like the others.
            var message = GenericEp2Serializer.Deserialize<_0510.Messages.SIINIT.RemoveConfigDataAckMessage>(
                this.logger, this.modelRepository, request, encryptedItems);

            return mapper.MapIncoming<RemoveConfigDataAck>(message);
        }
    }
}
