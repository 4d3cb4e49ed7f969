/*
 * Server-side translation for the 0501 SICONFIG messages, converting between XML documents and the
 * unversioned SICONFIG model classes. Each Deserialize method reads the XML into the matching 0501
 * message class through GenericEp2Serializer, using the caller's encrypted elements. It then maps
 * that message to its unversioned counterpart. Each Serialize method runs the other way: it maps
 * the model object to its 0501 message class and then serializes it. All calls share one mapper,
 * logger and model repository, injected once. The class keeps no other state, and no method
 * depends on another having been called first.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG;
using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ActivateConfigDataAck;
using ActivateConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ActivateConfigDataNotification;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataAck;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataNotification;
using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataRequest;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataResponse;
using RemoveConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataAck;
using RemoveConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataNotification;
using ResetTerminalAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ResetTerminalAck;
using ResetTerminalNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ResetTerminalNotification;
using SessionEnd = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.SessionEnd;
using SessionStart = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.SessionStart;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501
{
    public class SiConfigSerializerServerSide : ISiConfigSerializerServerSide
    {
        /// <summary>
        /// Converts in both directions between the version-neutral model objects and the 0501
        /// message classes.
        /// </summary>
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        /// <summary>
        /// Passed to every GenericEp2Serializer call along with the logger; these three references
        /// are the only state the class holds.
        /// </summary>
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Stores the three dependencies as given, with no null checks, so a missing dependency
        /// only shows up when a method uses it.
        /// </summary>
        public SiConfigSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// All six Deserialize methods follow these same two steps: read the XML into a 0501
        /// message, then map it to the unversioned type.
        /// </summary>
        public ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // The type argument decides which 0501 message class the XML is read into.
            // encryptedItems is handed through unchanged, so the caller must supply the encrypted
            // elements that belong to this document.
            var message = GenericEp2Serializer.Deserialize<ActivateConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            // The target type is the unversioned SICONFIG class named by the alias at the top, so
            // callers never see the 0501 message class.
            return mapper.MapIncoming<ActivateConfigDataAck>(message);
        }

        public ConfigDataAck DeserializeConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var message = GenericEp2Serializer.Deserialize<ConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ConfigDataAck>(message);
        }

        /// <summary>
        /// Shares its name stem with SerializeConfigDataRequest, but nothing in this class links
        /// the two calls or checks that a request was sent first.
        /// </summary>
        public ConfigDataResponse DeserializeConfigDataResponse(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var message = GenericEp2Serializer.Deserialize<ConfigDataResponseMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ConfigDataResponse>(message);
        }

        public RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var message = GenericEp2Serializer.Deserialize<RemoveConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<RemoveConfigDataAck>(message);
        }

        public ResetTerminalAck DeserializeResetTerminalAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var message = GenericEp2Serializer.Deserialize<ResetTerminalAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ResetTerminalAck>(message);
        }

        /// <summary>
        /// Reads SessionStart with the same two steps as the acks. No method here enforces that it
        /// arrives before the other messages, so sequencing is left to the caller.
        /// </summary>
        public SessionStart DeserializeSessionStart(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var message = GenericEp2Serializer.Deserialize<SessionStartMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<SessionStart>(message);
        }

        /// <summary>
        /// All six Serialize methods map first and serialize second. The order is required because
        /// GenericEp2Serializer.Serialize takes the 0501 message class, not the model object.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response)
        {
            var message = mapper.MapOutgoing<ActivateConfigDataNotification, ActivateConfigDataNotificationMessage>(response);
            // Returns the SerializationResponse exactly as the serializer produced it; this class
            // adds nothing to it.
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response)
        {
            var message = mapper.MapOutgoing<ConfigDataNotification, ConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Unlike SiInitSerializerServerSide.SerializeConfigDataNotification, no Serialize method
        /// here screens the model for unsupported elements, so every input goes straight to the
        /// mapper.
        /// </summary>
        public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest response)
        {
            var message = mapper.MapOutgoing<ConfigDataRequest, ConfigDataRequestMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        public SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response)
        {
            var message = mapper.MapOutgoing<RemoveConfigDataNotification, RemoveConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Of the serializers shown, only this SICONFIG one handles ResetTerminal. Its
        /// acknowledgement comes back through DeserializeResetTerminalAck.
        /// </summary>
        public SerializationResponse SerializeResetTerminalNotification(ResetTerminalNotification response)
        {
            var message = mapper.MapOutgoing<ResetTerminalNotification, ResetTerminalNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Outgoing SessionEnd and incoming SessionStart are the only session messages this class
        /// handles.
        /// </summary>
        public SerializationResponse SerializeSessionEnd(SessionEnd response)
        {
            var message = mapper.MapOutgoing<SessionEnd, SessionEndMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }
    }
}
