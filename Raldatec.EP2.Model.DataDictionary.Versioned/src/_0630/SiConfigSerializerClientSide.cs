/*
 * Handles the client's half of the 0630 configuration exchange. Each Deserialize method reads an
 * XDocument as one 0630 message with GenericEp2Serializer.Deserialize, then maps the result to its
 * unversioned counterpart. Each Serialize method maps an unversioned message to its 0630 type and
 * passes it to GenericEp2Serializer.Serialize, returning the resulting SerializationResponse.
 * Every method is a self-contained pair of calls that keeps nothing between calls. The only shared
 * data are the three readonly fields set by the constructor.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using System.Xml.Linq;

using IUnversionedISubmSerializerClientSide = Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization.ISiConfigSerializerClientSide;
using IUnversionedISubmSerializerServerSide = Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization.ISiConfigSerializerServerSide;
using ActivateConfigDataNotification_0630 = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ActivateConfigDataNotification;
using ActivateConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SICONFIG.ActivateConfigDataNotificationMessage;
using ActivateConfigDataAck_0630 = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ActivateConfigDataAck;
using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SICONFIG.ActivateConfigDataAckMessage;
using ConfigDataNotification_0630 = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataNotification;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SICONFIG.ConfigDataNotificationMessage;
using ConfigDataAck_0630 = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataAck;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SICONFIG.ConfigDataAckMessage;
using RemoveConfigDataNotification_0630 = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataNotification;
using RemoveConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SICONFIG.RemoveConfigDataNotificationMessage;
using RemoveConfigDataAck_0630 = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataAck;
using RemoveConfigDataAck = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SICONFIG.RemoveConfigDataAckMessage;
using SessionEnd_0630 = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.SessionEnd;
using SessionEnd = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SICONFIG.SessionEndMessage;
using SessionStart_0630 = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.SessionStart;
using SessionStart = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SICONFIG.SessionStartMessage;
using ResetTerminalNotification_0630 = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ResetTerminalNotification;
using ResetTerminalNotification = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SICONFIG.ResetTerminalNotificationMessage;
using ResetTerminalAck_0630 = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ResetTerminalAck;
using ResetTerminalAck = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SICONFIG.ResetTerminalAckMessage;
using ConfigDataRequest_0630 = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataRequest;
using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SICONFIG.ConfigDataRequestMessage;
using ConfigDataResponse_0630 = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataResponse;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SICONFIG.ConfigDataResponseMessage;
using System.Collections.Generic;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630
{
    /// <summary>
    /// SiConfigSerializerClientSide. See <see cref="IUnversionedISubmSerializerClientSide"/> for instructions on usage.
    /// </summary>
    public class SiConfigSerializerClientSide : IUnversionedISubmSerializerClientSide
    {
        /// <summary>
        /// The logger, model repository and mapper are shared by every method and never replaced
        /// after construction.
        /// </summary>
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;
        private readonly GenericMapper mapper;

        /// <summary>
        /// Thread safety: Stateless
        /// </summary>
        /// <param name="modelRepository"></param>
        /// <param name="logger"></param>
        /// <param name="mapper"></param>
        public SiConfigSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            // The arguments are stored as given; no null check is made here.
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Reads the document as the 0630 ActivateConfigDataNotificationMessage and maps it to the
        /// unversioned notification; the other Deserialize methods repeat these two steps with
        /// their own types.
        /// </summary>
        public ActivateConfigDataNotification_0630 DeserializeActivateConfigDataNotification(XDocument response)
        {
            // A new empty list is created on every call, so no list instance is shared between
            // calls.
            var msg = GenericEp2Serializer.Deserialize<ActivateConfigDataNotification>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ActivateConfigDataNotification_0630>(msg);
        }

        /// <summary>
        /// The generic argument given to Deserialize decides which 0630 message type the document
        /// is read as; here that type is ConfigDataNotificationMessage.
        /// </summary>
        public ConfigDataNotification_0630 DeserializeConfigDataNotification(XDocument response)
        {
            var msg = GenericEp2Serializer.Deserialize<ConfigDataNotification>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ConfigDataNotification_0630>(msg);
        }

        /// <summary>
        /// Same read-then-map pattern; supporting a further incoming message takes one more alias
        /// pair and one more method of this shape.
        /// </summary>
        public RemoveConfigDataNotification_0630 DeserializeRemoveConfigDataNotification(XDocument response)
        {
            var msg = GenericEp2Serializer.Deserialize<RemoveConfigDataNotification>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<RemoveConfigDataNotification_0630>(msg);
        }

        /// <summary>
        /// SessionEnd is only read by this class, while SessionStart below is only written, so the
        /// client writes the start of a session and reads its end.
        /// </summary>
        public SessionEnd_0630 DeserializeSessionEnd(XDocument response)
        {
            var msg = GenericEp2Serializer.Deserialize<SessionEnd>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<SessionEnd_0630>(msg);
        }

        /// <summary>
        /// The reset notification is read here, and its reply is produced by
        /// SerializeResetTerminalAck further down.
        /// </summary>
        public ResetTerminalNotification_0630 DeserializeResetTerminalNotification(XDocument response)
        {
            var msg = GenericEp2Serializer.Deserialize<ResetTerminalNotification>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ResetTerminalNotification_0630>(msg);
        }

        /// <summary>
        /// The configuration request is read here, and its reply is written by
        /// SerializeConfigDataResponse.
        /// </summary>
        public ConfigDataRequest_0630 DeserializeConfigDataRequest(XDocument response)
        {
            var msg = GenericEp2Serializer.Deserialize<ConfigDataRequest>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ConfigDataRequest_0630>(msg);
        }

        /// <summary>
        /// Outgoing direction: MapOutgoing names both the source and the target type, turning the
        /// unversioned acknowledgement into its 0630 message before it is serialized.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataAck(ActivateConfigDataAck_0630 activateConfigDataAck)
        {
            var msg = mapper.MapOutgoing<ActivateConfigDataAck_0630, ActivateConfigDataAck>(activateConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, msg);
        }

        /// <summary>
        /// Acknowledges a configuration data notification read by
        /// DeserializeConfigDataNotification, using the same map-then-serialize steps.
        /// </summary>
        public SerializationResponse SerializeConfigDataAck(ConfigDataAck_0630 configDataAck)
        {
            var msg = mapper.MapOutgoing<ConfigDataAck_0630, ConfigDataAck>(configDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, msg);
        }

        /// <summary>
        /// Acknowledges a remove notification; only the alias pair differs from the other Serialize
        /// methods.
        /// </summary>
        public SerializationResponse SerializeRemoveConfigDataAck(RemoveConfigDataAck_0630 removeConfigDataAck)
        {
            var msg = mapper.MapOutgoing<RemoveConfigDataAck_0630, RemoveConfigDataAck>(removeConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, msg);
        }

        /// <summary>
        /// Opens a session by writing SessionStart; no matching read exists in this class.
        /// </summary>
        public SerializationResponse SerializeSessionStart(SessionStart_0630 sessionStart)
        {
            var msg = mapper.MapOutgoing<SessionStart_0630, SessionStart>(sessionStart);
            return GenericEp2Serializer.Serialize(logger, modelRepository, msg);
        }

        /// <summary>
        /// The reply to a reset notification goes through the same two steps as the other
        /// acknowledgements.
        /// </summary>
        public SerializationResponse SerializeResetTerminalAck(ResetTerminalAck_0630 resetTerminalAck)
        {
            var msg = mapper.MapOutgoing<ResetTerminalAck_0630, ResetTerminalAck>(resetTerminalAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, msg);
        }

        /// <summary>
        /// Answers a request read by DeserializeConfigDataRequest; the mapped 0630 response is
        /// serialized into the returned SerializationResponse.
        /// </summary>
        public SerializationResponse SerializeConfigDataResponse(ConfigDataResponse_0630 configDataResponse)
        {
            var msg = mapper.MapOutgoing<ConfigDataResponse_0630, ConfigDataResponse>(configDataResponse);
            return GenericEp2Serializer.Serialize(logger, modelRepository, msg);
        }
    }
}
