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
    /// EP+ Serializer for SI-Init messages, client side.
    /// </summary>
    public class SiInitSerializerClientSide : ISiInitSerializerClientSide
    {
        /// <summary>
        /// This is the terminal side of SI-Init: it reads notifications and the session end coming
        /// from the server, and writes acknowledgements and the session start.
        /// </summary>
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Initializes a new instance of the <see cref="SiInitSerializerClientSide" /> class.
        /// </summary>
        /// <param name="modelRepository">The model repository.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="mapper">The mapper.</param>
        public SiInitSerializerClientSide(
            IEp2ModelRepositorySerializer modelRepository,
            IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Deserializes the activate config data notification.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public ActivateConfigDataNotification DeserializeActivateConfigDataNotification(XDocument response)
        {
            // A new empty list is passed on every call, so this side never supplies encrypted
            // elements and any encrypted element in the message cannot be resolved from this list.
            var message = GenericEp2Serializer.Deserialize<_0510.Messages.SIINIT.ActivateConfigDataNotificationMessage>(
                this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());

            // Mapping runs only after the document has been fully read into the 0510 SI-Init type,
            // so the model object is built from a complete message.
            return mapper.MapIncoming<ActivateConfigDataNotification>(message);
        }

        /// <summary>
        /// Deserializes the config data notification.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public ConfigDataNotification DeserializeConfigDataNotification(XDocument response)
        {
            // A fresh list per call keeps one deserialization from seeing items that another call
            // added to a shared list.
            var message = GenericEp2Serializer.Deserialize<_0510.Messages.SIINIT.ConfigDataNotificationMessage>(
                this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());

            return mapper.MapIncoming<ConfigDataNotification>(message);
        }

        /// <summary>
        /// Deserializes the remove config data notification.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(XDocument response)
        {
            var message = GenericEp2Serializer.Deserialize<_0510.Messages.SIINIT.RemoveConfigDataNotificationMessage>(
                this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());

            return mapper.MapIncoming<RemoveConfigDataNotification>(message);
        }

        /// <summary>
        /// Deserializes the session end.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public SessionEnd DeserializeSessionEnd(XDocument response)
        {
            // The session end is read with an empty encrypted-item list, the same as the
            // notifications in this class.
            var message = GenericEp2Serializer.Deserialize<_0510.Messages.SIINIT.SessionEndMessage>(
                this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());

            return mapper.MapIncoming<SessionEnd>(message);
        }

        /// <summary>
        /// Serializes the activate config data ack.
        /// </summary>
        /// <param name="activateConfigDataAck">The activate config data ack.</param>
        /// <returns></returns>
        public SerializationResponse SerializeActivateConfigDataAck(ActivateConfigDataAck activateConfigDataAck)
        {
            // The activate config data ack is mapped into the SI-Init 0510 type; the SI-Config
            // type of the same name is a different wire type.
            var message = mapper.MapOutgoing<ActivateConfigDataAck,
                _0510.Messages.SIINIT.ActivateConfigDataAckMessage>(activateConfigDataAck);

            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message);
        }

        /// <summary>
        /// Serializes the config data ack.
        /// </summary>
        /// <param name="configDataAck">The config data ack.</param>
        /// <returns></returns>
        public SerializationResponse SerializeConfigDataAck(ConfigDataAck configDataAck)
        {
            var message = mapper.MapOutgoing<ConfigDataAck,
                _0510.Messages.SIINIT.ConfigDataAckMessage>(configDataAck);

            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message);
        }

        /// <summary>
        /// Serializes the remove config data ack.
        /// </summary>
        /// <param name="removeConfigDataAck">The remove config data ack.</param>
        /// <returns></returns>
        public SerializationResponse SerializeRemoveConfigDataAck(RemoveConfigDataAck removeConfigDataAck)
        {
            var message = mapper.MapOutgoing<RemoveConfigDataAck,
                _0510.Messages.SIINIT.RemoveConfigDataAckMessage>(removeConfigDataAck);

            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message);
        }

        /// <summary>
        /// Serializes the session start.
        /// </summary>
        /// <param name="sessionStart">The session start.</param>
        /// <returns></returns>
        public SerializationResponse SerializeSessionStart(SessionStart sessionStart)
        {
            var message = mapper.MapOutgoing<SessionStart,
                _0510.Messages.SIINIT.SessionStartMessage>(sessionStart);

            // A session start is written by the same serializer as the acknowledgements, so it
            // follows the same output rules.
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message);
        }
    }
}
