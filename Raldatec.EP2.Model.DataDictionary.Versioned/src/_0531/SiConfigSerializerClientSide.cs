/*
 * Translates client-side SICONFIG messages between the unversioned model and the _0531 message
 * classes. Each Deserialize method reads an XDocument as one _0531 message type through
 * GenericEp2Serializer, then maps it to the unversioned type with MapIncoming. Each Serialize
 * method goes the other way: it maps an unversioned object to its _0531 message with MapOutgoing
 * and serializes that. Apart from the three injected dependencies the class keeps no state, so the
 * methods need no particular call order.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using ActivateConfigDataAckMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG.ActivateConfigDataAckMessage;
using ActivateConfigDataNotificationMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG.ActivateConfigDataNotificationMessage;
using ConfigDataAckMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG.ConfigDataAckMessage;
using ConfigDataNotificationMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG.ConfigDataNotificationMessage;
using ConfigDataRequestMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG.ConfigDataRequestMessage;
using ConfigDataResponseMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG.ConfigDataResponseMessage;
using RemoveConfigDataAckMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG.RemoveConfigDataAckMessage;
using RemoveConfigDataNotificationMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG.RemoveConfigDataNotificationMessage;
using ResetTerminalAckMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG.ResetTerminalAckMessage;
using ResetTerminalNotificationMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG.ResetTerminalNotificationMessage;
using SessionEndMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG.SessionEndMessage;
using SessionStartMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG.SessionStartMessage;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531
{
    /// <summary>
    /// Every method is one mapping plus one serializer call. Adding a message means pairing its
    /// unversioned type with a _0531 alias in the using list above.
    /// </summary>
    public class SiConfigSerializerClientSide : ISiConfigSerializerClientSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// The constructor stores all three dependencies exactly as given, and every method uses
        /// them. It does not check them for null.
        /// </summary>
        public SiConfigSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// The generic argument chooses which _0531 message class the XML is read as; the mapper
        /// then returns the unversioned notification.
        /// </summary>
        public ActivateConfigDataNotification DeserializeActivateConfigDataNotification(XDocument response)
        {
            // Each call passes a new empty list of encrypted elements, so no list is shared
            // between calls or kept afterwards.
            var message = GenericEp2Serializer.Deserialize<ActivateConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

            return mapper.MapIncoming<ActivateConfigDataNotification>(message);
        }

        /// <summary>
        /// Follows the same read-then-map steps as above; only the message class differs.
        /// </summary>
        public ConfigDataNotification DeserializeConfigDataNotification(XDocument response)
        {
            var message = GenericEp2Serializer.Deserialize<ConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

            return mapper.MapIncoming<ConfigDataNotification>(message);
        }

        /// <summary>
        /// Removal notifications also follow the read-then-map path, each with its own fresh
        /// encrypted-element list.
        /// </summary>
        public RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(XDocument response)
        {
            var message = GenericEp2Serializer.Deserialize<RemoveConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

            return mapper.MapIncoming<RemoveConfigDataNotification>(message);
        }

        /// <summary>
        /// Session end arrives as a response document and goes through the same read-then-map steps
        /// as the notifications.
        /// </summary>
        public SessionEnd DeserializeSessionEnd(XDocument response)
        {
            var message = GenericEp2Serializer.Deserialize<SessionEndMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

            return mapper.MapIncoming<SessionEnd>(message);
        }

        /// <summary>
        /// Reset notifications are mapped back to the unversioned type; the matching
        /// acknowledgement leaves through SerializeResetTerminalAck.
        /// </summary>
        public ResetTerminalNotification DeserializeResetTerminalNotification(XDocument response)
        {
            var message = GenericEp2Serializer.Deserialize<ResetTerminalNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

            return mapper.MapIncoming<ResetTerminalNotification>(message);
        }

        /// <summary>
        /// ConfigDataRequest is read on this side even though it is a request. The reply goes out
        /// through SerializeConfigDataResponse below.
        /// </summary>
        public ConfigDataRequest DeserializeConfigDataRequest(XDocument response)
        {
            var message = GenericEp2Serializer.Deserialize<ConfigDataRequestMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

            return mapper.MapIncoming<ConfigDataRequest>(message);
        }

        /// <summary>
        /// Outgoing messages reverse the path: the unversioned object is mapped first, so the
        /// serializer receives the _0531 message class.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataAck(ActivateConfigDataAck activateConfigDataAck)
        {
            var message = mapper.MapOutgoing<ActivateConfigDataAck, ActivateConfigDataAckMessage>(activateConfigDataAck);

            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Acknowledges a configuration notification read by DeserializeConfigDataNotification,
        /// using the same map-then-serialize steps.
        /// </summary>
        public SerializationResponse SerializeConfigDataAck(ConfigDataAck configDataAck)
        {
            var message = mapper.MapOutgoing<ConfigDataAck, ConfigDataAckMessage>(configDataAck);

            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Acknowledges a notification read by DeserializeRemoveConfigDataNotification.
        /// </summary>
        public SerializationResponse SerializeRemoveConfigDataAck(RemoveConfigDataAck removeConfigDataAck)
        {
            var message = mapper.MapOutgoing<RemoveConfigDataAck, RemoveConfigDataAckMessage>(removeConfigDataAck);

            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// SessionStart is the only outgoing message here that is neither an ack nor a response,
        /// yet it uses the same steps.
        /// </summary>
        public SerializationResponse SerializeSessionStart(SessionStart sessionStart)
        {
            var message = mapper.MapOutgoing<SessionStart, SessionStartMessage>(sessionStart);

            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Answers a notification read by DeserializeResetTerminalNotification.
        /// </summary>
        public SerializationResponse SerializeResetTerminalAck(ResetTerminalAck resetTerminalAck)
        {
            var message = mapper.MapOutgoing<ResetTerminalAck, ResetTerminalAckMessage>(resetTerminalAck);

            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Answers a request read by DeserializeConfigDataRequest and returns the serializer's
        /// SerializationResponse unchanged.
        /// </summary>
        public SerializationResponse SerializeConfigDataResponse(ConfigDataResponse configDataResponse)
        {
            var message = mapper.MapOutgoing<ConfigDataResponse, ConfigDataResponseMessage>(configDataResponse);

            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }
    }
}
