/*
 * Converts SICONFIG messages on the server side between the unversioned model types used by the
 * rest of the program and the 0730 versioned message classes. Each incoming method deserializes an
 * XDocument into a versioned message with GenericEp2Serializer, then maps it to the unversioned
 * type with GenericMapper.MapIncoming. Each outgoing method runs the reverse path: it maps with
 * MapOutgoing, then serializes into a SerializationResponse. The three collaborators are injected
 * once and shared by every method, and no method keeps state between calls, so the methods can be
 * called in any order.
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
using ActivateConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ActivateConfigDataNotification;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataNotification;
using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataRequest;
using RemoveConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataNotification;
using ResetTerminalNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ResetTerminalNotification;
using SessionEnd = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.SessionEnd;

using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ActivateConfigDataAck;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataAck;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataResponse;
using RemoveConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataAck;
using ResetTerminalAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ResetTerminalAck;
using SessionStart = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.SessionStart;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730
{
    /// <summary>
    /// Implements ISiConfigSerializerServerSide. Every method signature uses only the aliased
    /// unversioned SICONFIG types, so callers never see the 0730 message classes.
    /// </summary>
    public class SiConfigSerializerServerSide : ISiConfigSerializerServerSide
    {
        // DI
        private readonly GenericMapper mapper;

        // DI
        private readonly IEp2ModelLogger logger;

        // DI
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Stores the injected collaborators as given, with no null checks. A null mapper fails
        /// with a NullReferenceException the first time any method calls it, while logger and
        /// modelRepository are handed on to GenericEp2Serializer unchanged.
        /// </summary>
        public SiConfigSerializerServerSide(IEp2ModelRepositorySerializer modelRepository,
                                            IEp2ModelLogger logger,
                                            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // Parses the XML into the 0730 ActivateConfigDataAckMessage. The caller's
            // encryptedItems list is passed straight through to the serializer, unchanged.
            var result = GenericEp2Serializer.Deserialize<Messages.SICONFIG.ActivateConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            // Only the mapped unversioned ack is returned, and the versioned message object is not
            // kept after mapping.
            return mapper.MapIncoming<ActivateConfigDataAck>(result);
        }

        public ConfigDataAck DeserializeConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var result = GenericEp2Serializer.Deserialize<Messages.SICONFIG.ConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ConfigDataAck>(result);
        }

        /// <summary>
        /// Follows the same two-step path with ConfigDataResponseMessage as the intermediate type.
        /// The generic arguments of the two calls must name the same message, since nothing else
        /// ties the steps together.
        /// </summary>
        public ConfigDataResponse DeserializeConfigDataResponse(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var result = GenericEp2Serializer.Deserialize<Messages.SICONFIG.ConfigDataResponseMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ConfigDataResponse>(result);
        }

        public RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var result = GenericEp2Serializer.Deserialize<Messages.SICONFIG.RemoveConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<RemoveConfigDataAck>(result);
        }

        public ResetTerminalAck DeserializeResetTerminalAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var result = GenericEp2Serializer.Deserialize<Messages.SICONFIG.ResetTerminalAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ResetTerminalAck>(result);
        }

        /// <summary>
        /// SessionStart is one of the incoming types in this class: the server deserializes it
        /// rather than sending it.
        /// </summary>
        public SessionStart DeserializeSessionStart(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var result = GenericEp2Serializer.Deserialize<Messages.SICONFIG.SessionStartMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<SessionStart>(result);
        }

        /// <summary>
        /// Outgoing path: the unversioned model is mapped first, so the serializer only ever
        /// handles 0730 message classes. The SerializationResponse is returned without further
        /// handling here.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response)
        {
            var message = mapper.MapOutgoing<ActivateConfigDataNotification, Messages.SICONFIG.ActivateConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response)
        {
            var message = mapper.MapOutgoing<ConfigDataNotification, Messages.SICONFIG.ConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Although it is named a request, this message is outgoing on this side, so it takes the
        /// same map-then-serialize path as the notifications.
        /// </summary>
        public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest response)
        {
            var message = mapper.MapOutgoing<ConfigDataRequest, Messages.SICONFIG.ConfigDataRequestMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        public SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response)
        {
            var message = mapper.MapOutgoing<RemoveConfigDataNotification, Messages.SICONFIG.RemoveConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        public SerializationResponse SerializeResetTerminalNotification(ResetTerminalNotification response)
        {
            var message = mapper.MapOutgoing<ResetTerminalNotification, Messages.SICONFIG.ResetTerminalNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// As in every method here, nothing is caught, so any mapping or serialization exception
        /// reaches the caller.
        /// </summary>
        public SerializationResponse SerializeSessionEnd(SessionEnd response)
        {
            var message = mapper.MapOutgoing<SessionEnd, Messages.SICONFIG.SessionEndMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }
    }
}
