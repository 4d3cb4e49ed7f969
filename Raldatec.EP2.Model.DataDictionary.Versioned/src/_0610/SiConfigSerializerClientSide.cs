/*
 * Converts SI config messages between the unversioned model and the 0610 layout. Each Deserialize
 * method parses an XDocument into one specific 0610 message type through GenericEp2Serializer and
 * then maps it to the unversioned type. Each Serialize method maps an unversioned message to its
 * 0610 type and returns the generic serializer's SerializationResponse. The calls do not depend on
 * each other or on any call order, because the class holds only the three dependencies passed to
 * the constructor.
 */
#region Using Directives

using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using VersionedSiConfigM = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SICONFIG;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610
{
    public class SiConfigSerializerClientSide : ISiConfigSerializerClientSide
    {
        #region Constructors

        public SiConfigSerializerClientSide(
            IEp2ModelRepositorySerializer modelRepository,
            IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        #endregion

        #region Properties

        private readonly GenericMapper mapper;

        private readonly IEp2ModelLogger logger;

        private readonly IEp2ModelRepositorySerializer modelRepository;

        #endregion

        #region ISiConfigSerializer Members

        /// <summary>
        /// The 0610 type named in the generic argument decides which message the document is parsed
        /// as. Each call passes a new empty list of encrypted data elements, so no list is shared
        /// between calls.
        /// </summary>
        public ActivateConfigDataNotification DeserializeActivateConfigDataNotification(XDocument response)
        {
            var messageToDeserialize = GenericEp2Serializer.Deserialize<VersionedSiConfigM.ActivateConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

            // map message
            return mapper.MapIncoming<ActivateConfigDataNotification>(messageToDeserialize);
        }

        /// <summary>
        /// Uses the same two steps as the other Deserialize methods: parse as the 0610 config data
        /// notification, then map to the unversioned notification.
        /// </summary>
        public ConfigDataNotification DeserializeConfigDataNotification(XDocument response)
        {
            var messageToDeserialize = GenericEp2Serializer.Deserialize<VersionedSiConfigM.ConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

            // map message
            return mapper.MapIncoming<ConfigDataNotification>(messageToDeserialize);
        }

        /// <summary>
        /// Parses the document as the 0610 remove config data message and maps it to the
        /// unversioned type.
        /// </summary>
        public RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(XDocument response)
        {
            var messageToDeserialize = GenericEp2Serializer.Deserialize<VersionedSiConfigM.RemoveConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

            // map message
            return mapper.MapIncoming<RemoveConfigDataNotification>(messageToDeserialize);
        }

        /// <summary>
        /// Parses the document as the 0610 session end message and maps it to the unversioned type.
        /// </summary>
        public SessionEnd DeserializeSessionEnd(XDocument response)
        {
            var messageToDeserialize = GenericEp2Serializer.Deserialize<VersionedSiConfigM.SessionEndMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

            // map message
            return mapper.MapIncoming<SessionEnd>(messageToDeserialize);
        }

        /// <summary>
        /// Parses the document as the 0610 reset terminal notification and maps it to the
        /// unversioned type.
        /// </summary>
        public ResetTerminalNotification DeserializeResetTerminalNotification(XDocument response)
        {
            var messageToDeserialize = GenericEp2Serializer.Deserialize<VersionedSiConfigM.ResetTerminalNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

            // map message
            return mapper.MapIncoming<ResetTerminalNotification>(messageToDeserialize);
        }


        /// <summary>
        /// Follows the same parse-then-map pattern for the 0610 config data request.
        /// </summary>
        public ConfigDataRequest DeserializeConfigDataRequest(XDocument response)
        {
            var messageToDeserialize = GenericEp2Serializer.Deserialize<VersionedSiConfigM.ConfigDataRequestMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

            // map message
            return mapper.MapIncoming<ConfigDataRequest>(messageToDeserialize);
        }

        /// <summary>
        /// The target 0610 type is given explicitly as the second generic argument of MapOutgoing,
        /// so each Serialize method fixes the message type it produces.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataAck(ActivateConfigDataAck activateConfigDataAck)
        {
            var messageToSerialize = mapper.MapOutgoing<ActivateConfigDataAck, VersionedSiConfigM.ActivateConfigDataAckMessage>(activateConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, messageToSerialize);
        }

        /// <summary>
        /// Maps the config data acknowledgement to its 0610 message, then serializes it.
        /// </summary>
        public SerializationResponse SerializeConfigDataAck(ConfigDataAck configDataAck)
        {
            var messageToSerialize = mapper.MapOutgoing<ConfigDataAck, VersionedSiConfigM.ConfigDataAckMessage>(configDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, messageToSerialize);
        }

        /// <summary>
        /// Maps the remove config data acknowledgement to its 0610 message, then serializes it.
        /// </summary>
        public SerializationResponse SerializeRemoveConfigDataAck(RemoveConfigDataAck removeConfigDataAck)
        {
            var messageToSerialize = mapper.MapOutgoing<RemoveConfigDataAck, VersionedSiConfigM.RemoveConfigDataAckMessage>(removeConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, messageToSerialize);
        }

        /// <summary>
        /// Maps the session start message to its 0610 type, then serializes it.
        /// </summary>
        public SerializationResponse SerializeSessionStart(SessionStart sessionStart)
        {
            var messageToSerialize = mapper.MapOutgoing<SessionStart, VersionedSiConfigM.SessionStartMessage>(sessionStart);
            return GenericEp2Serializer.Serialize(logger, modelRepository, messageToSerialize);
        }

        /// <summary>
        /// Maps the reset terminal acknowledgement to its 0610 message, then serializes it.
        /// </summary>
        public SerializationResponse SerializeResetTerminalAck(ResetTerminalAck resetTerminalAck)
        {
            var messageToSerialize = mapper.MapOutgoing<ResetTerminalAck, VersionedSiConfigM.ResetTerminalAckMessage>(resetTerminalAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, messageToSerialize);
        }

        /// <summary>
        /// Maps the config data response to its 0610 message, then serializes it.
        /// </summary>
        public SerializationResponse SerializeConfigDataResponse(ConfigDataResponse configDataResponse)
        {
            var messageToSerialize = mapper.MapOutgoing<ConfigDataResponse, VersionedSiConfigM.ConfigDataResponseMessage>(configDataResponse);
            return GenericEp2Serializer.Serialize(logger, modelRepository, messageToSerialize);
        }

        #endregion
    }
}
