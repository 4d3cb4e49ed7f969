using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

using JetBrains.Annotations;

using SICONFIG = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620
{
    /// <summary>
    /// Implements ISiConfigSerializerClientSide for data dictionary 6.2.0
    /// </summary>
    public class SiConfigSerializerClientSide : ISiConfigSerializerClientSide
    {
        /// <summary>
        /// Mapper used to map our model objects to the serializable netcomm model and vice versa.
        /// </summary>
        private readonly GenericMapper mapper;

        /// <summary>
        /// Logger for logging plain formatted xml messages to the shared database.
        /// Is injected to the model from the mpi or the ig via dependency injection.
        /// </summary>
        private readonly IEp2ModelLogger logger;

        /// <summary>
        /// Repository containing parser and schema based validators for the model.
        /// Is injected to the model from the ig via dependency injection.
        /// </summary>
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Initializes a new instance of the <see cref="SiConfigSerializerClientSide"/> class.
        /// </summary>
        /// <param name="modelRepository">The model repository providing the model schema.</param>
        /// <param name="logger">The logger logging ep2 xml messages persistently.</param>
        /// <param name="mapper">The mapper used to map our model objects to the serializable netcomm model and the other way around</param>
        public SiConfigSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            // Like the other 6.2.0 serializers, this class only stores its dependencies. Every
            // method is stateless, so one instance can be reused for many messages.
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        #region Response Deserializer Methods

        /// <summary>
        /// Deserializes the ActivateConfigDataNotification from Stream to the data object type.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns>The deserialized DataObject.</returns>
        [NotNull]
        public ActivateConfigDataNotification DeserializeActivateConfigDataNotification([NotNull] XDocument response)
        {
            // The incoming XDocument is first turned into the versioned 6.2.0 message type and
            // then mapped to the unversioned model. The target type of the mapping must match the
            // message type or MapIncoming fails. A new empty list is passed for encrypted data
            // elements, so nothing collected during deserialization is kept by this method.
            var serializableActivateConfigDataNotification = GenericEp2Serializer.Deserialize<SICONFIG.ActivateConfigDataNotificationMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<ActivateConfigDataNotification>(serializableActivateConfigDataNotification);
        }

        /// <summary>
        /// Deserializes the ConfigDataNotification from Stream to the data object type.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns>The deserialized DataObject.</returns>
        [NotNull]
        public ConfigDataNotification DeserializeConfigDataNotification([NotNull] XDocument response)
        {
            // This follows the same two-step pattern as the other notification readers:
            // deserialize against the 6.2.0 schema type, then map. A fresh list is created for
            // each call, so no encrypted-element state is shared between messages.
            var serializableConfigDataNotification = GenericEp2Serializer.Deserialize<SICONFIG.ConfigDataNotificationMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<ConfigDataNotification>(serializableConfigDataNotification);
        }

        /// <summary>
        /// Deserializes the RemoveConfigDataNotification from Stream to the data object type.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns>The deserialized DataObject.</returns>
        [NotNull]
        public RemoveConfigDataNotification DeserializeRemoveConfigDataNotification([NotNull] XDocument response)
        {
            // Remove notifications use the same pattern. Any element the versioned type cannot
            // represent is lost before mapping, so new schema fields need changes to both the
            // message type and the mapping.
            var serializableRemoveConfigDataNotification = GenericEp2Serializer.Deserialize<SICONFIG.RemoveConfigDataNotificationMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<RemoveConfigDataNotification>(serializableRemoveConfigDataNotification);
        }

        /// <summary>
        /// Deserializes the SessionEnd from Stream to the data object type.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns>The deserialized DataObject.</returns>
        [NotNull]
        public SessionEnd DeserializeSessionEnd([NotNull] XDocument response)
        {
            // SessionEnd goes through the same generic deserializer and is logged in the same way
            // as the config notifications.
            var serializableSessionEnd = GenericEp2Serializer.Deserialize<SICONFIG.SessionEndMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<SessionEnd>(serializableSessionEnd);
        }

        /// <summary>
        /// Deserializes the ResetTerminalNotification from Stream to the data object type.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns>The deserialized DataObject.</returns>
        [NotNull]
        public ResetTerminalNotification DeserializeResetTerminalNotification([NotNull] XDocument response)
        {
            // The reset notification is deserialized and mapped like the other notifications. Only
            // the generic type arguments differ between these readers.
            var serializableResetTerminalNotification = GenericEp2Serializer.Deserialize<SICONFIG.ResetTerminalNotificationMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<ResetTerminalNotification>(serializableResetTerminalNotification);
        }

        /// <summary>
        /// Deserializes the ConfigDataRequest from Stream to the data object type.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns>The deserialized DataObject.</returns>
        [NotNull]
        public ConfigDataRequest DeserializeConfigDataRequest([NotNull] XDocument response)
        {
            // ConfigDataRequest is read here on the client side although it is named a request.
            // The method only fixes which message type the document is parsed as.
            var serializableConfigDataRequest = GenericEp2Serializer.Deserialize<SICONFIG.ConfigDataRequestMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<ConfigDataRequest>(serializableConfigDataRequest);
        }
        #endregion

        #region Request Serializer Methods incl. Validation against Schema

        /// <summary>
        /// Serializes the ActivateConfigDataAck object into the the <see cref="SerializationResponse"/>.
        /// </summary>
        /// <param name="activateConfigDataAck">The ActivateConfigDataAck.</param>
        /// <returns>
        /// The serialization response containing OutputStream, RawResponse, OutputStreamIsXml, OutputStreamIsEmpty or possible Exceptions inside TryStatus.
        /// </returns>
        [NotNull]
        public SerializationResponse SerializeActivateConfigDataAck([NotNull] ActivateConfigDataAck activateConfigDataAck)
        {
            // The outgoing direction is mapped first, because the generic serializer only accepts
            // the versioned message types. Passing the unversioned acknowledgement directly would
            // skip the 6.2.0 schema mapping.
            SICONFIG.ActivateConfigDataAckMessage serializableActivateConfigDataAck = this.mapper.MapOutgoing<ActivateConfigDataAck, SICONFIG.ActivateConfigDataAckMessage>(activateConfigDataAck);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, serializableActivateConfigDataAck);
        }

        /// <summary>
        /// Serializes the ConfigDataAck object into the the <see cref="SerializationResponse"/>.
        /// </summary>
        /// <param name="configDataAck">The ConfigDataAck.</param>
        /// <returns>
        /// The serialization response containing OutputStream, RawResponse, OutputStreamIsXml, OutputStreamIsEmpty or possible Exceptions inside TryStatus.
        /// </returns>
        [NotNull]
        public SerializationResponse SerializeConfigDataAck([NotNull] ConfigDataAck configDataAck)
        {
            // ConfigDataAck uses the same map-then-serialize order. The serializer validates
            // against the schema held by the model repository.
            SICONFIG.ConfigDataAckMessage serializableConfigDataAck = this.mapper.MapOutgoing<ConfigDataAck, SICONFIG.ConfigDataAckMessage>(configDataAck);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, serializableConfigDataAck);
        }

        /// <summary>
        /// Serializes the RemoveConfigDataAck object into the the <see cref="SerializationResponse"/>.
        /// </summary>
        /// <param name="removeConfigDataAck">The RemoveConfigDataAck.</param>
        /// <returns>
        /// The serialization response containing OutputStream, RawResponse, OutputStreamIsXml, OutputStreamIsEmpty or possible Exceptions inside TryStatus.
        /// </returns>
        [NotNull]
        public SerializationResponse SerializeRemoveConfigDataAck([NotNull] RemoveConfigDataAck removeConfigDataAck)
        {
            // RemoveConfigDataAck is mapped to its 6.2.0 message type before serialization.
            SICONFIG.RemoveConfigDataAckMessage serializableRemoveConfigDataAck = this.mapper.MapOutgoing<RemoveConfigDataAck, SICONFIG.RemoveConfigDataAckMessage>(removeConfigDataAck);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, serializableRemoveConfigDataAck);
        }

        /// <summary>
        /// Serializes the SessionStart object into the the <see cref="SerializationResponse"/>.
        /// </summary>
        /// <param name="sessionStart">The SessionStart.</param>
        /// <returns>
        /// The serialization response containing OutputStream, RawResponse, OutputStreamIsXml, OutputStreamIsEmpty or possible Exceptions inside TryStatus.
        /// </returns>
        [NotNull]
        public SerializationResponse SerializeSessionStart([NotNull] SessionStart sessionStart)
        {
            // SessionStart goes through the same path as the acknowledgements, so it is logged and
            // validated in the same way.
            SICONFIG.SessionStartMessage serializableSessionStart = this.mapper.MapOutgoing<SessionStart, SICONFIG.SessionStartMessage>(sessionStart);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, serializableSessionStart);
        }

        /// <summary>
        /// Serializes the ResetTerminalAck object into the the <see cref="SerializationResponse"/>.
        /// </summary>
        /// <param name="resetTerminalAck">The ResetTerminalAck.</param>
        /// <returns>
        /// The serialization response containing OutputStream, RawResponse, OutputStreamIsXml, OutputStreamIsEmpty or possible Exceptions inside TryStatus.
        /// </returns>
        [NotNull]
        public SerializationResponse SerializeResetTerminalAck([NotNull] ResetTerminalAck resetTerminalAck)
        {
            // ResetTerminalAck is mapped to its 6.2.0 message type and then serialized.
            SICONFIG.ResetTerminalAckMessage serializableResetTerminalAck = this.mapper.MapOutgoing<ResetTerminalAck, SICONFIG.ResetTerminalAckMessage>(resetTerminalAck);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, serializableResetTerminalAck);
        }

        /// <summary>
        /// Serializes the ConfigDataResponse object into the the <see cref="SerializationResponse"/>.
        /// </summary>
        /// <param name="configDataResponse">The ConfigDataResponse.</param>
        /// <returns>
        /// The serialization response containing OutputStream, RawResponse, OutputStreamIsXml, OutputStreamIsEmpty or possible Exceptions inside TryStatus.
        /// </returns>
        [NotNull]
        public SerializationResponse SerializeConfigDataResponse([NotNull] ConfigDataResponse configDataResponse)
        {
            // ConfigDataResponse is the reply paired with ConfigDataRequest. It is mapped and
            // serialized in the same way as the acknowledgements.
            SICONFIG.ConfigDataResponseMessage serializableConfigDataResponse = this.mapper.MapOutgoing<ConfigDataResponse, SICONFIG.ConfigDataResponseMessage>(configDataResponse);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, serializableConfigDataResponse);
        }
    }
    #endregion
}
