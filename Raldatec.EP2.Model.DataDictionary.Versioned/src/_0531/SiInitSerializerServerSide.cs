/*
 * Converts version 0531 SIINIT messages on the server side, as the mirror of
 * SiInitSerializerClientSide. It parses session start and the three acknowledgements, and
 * serializes the three notifications and session end, using the same _0531 SIINIT message classes.
 * Deserialization reads the XDocument into the versioned class with the caller's encrypted items,
 * then maps it to the unversioned type; serialization maps first and then serializes. Unlike
 * SiConfigSerializerServerSide, it has no reset-terminal methods and no config data request and
 * response methods. The three collaborators are set once in the constructor.
 */
using System.Xml.Linq;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using System.Collections.Generic;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531
{
    public class SiInitSerializerServerSide : ISiInitSerializerServerSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        /// <summary>
        /// Shared with the logger in every GenericEp2Serializer call.
        /// </summary>
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Stores the injected dependencies as given, without null checks.
        /// </summary>
        public SiInitSerializerServerSide(
            IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Maps into SIINIT.ConfigDataNotificationMessage, the class the client side parses in
        /// DeserializeConfigDataNotification.
        /// </summary>
        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response)
        {
            var mappedResponse = this.mapper.MapOutgoing<
                ConfigDataNotification, _0531.Messages.SIINIT.ConfigDataNotificationMessage>(response);

            return GenericEp2Serializer.Serialize(
                this.logger, this.modelRepository, mappedResponse);
        }

        public SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response)
        {
            var mappedResponse = this.mapper.MapOutgoing<ActivateConfigDataNotification, _0531.Messages.SIINIT.ActivateConfigDataNotificationMessage>(response);

            return GenericEp2Serializer.Serialize(
                this.logger, this.modelRepository, mappedResponse);
        }

        /// <summary>
        /// Session end is only sent from this side; this class has no matching Deserialize method.
        /// </summary>
        public SerializationResponse SerializeSessionEnd(SessionEnd response)
        {
            var mappedResponse = this.mapper.MapOutgoing<SessionEnd, _0531.Messages.SIINIT.SessionEndMessage>(response);

            return GenericEp2Serializer.Serialize(
                this.logger, this.modelRepository, mappedResponse);
        }

        /// <summary>
        /// Unlike the client side, the encrypted items come from the caller and are passed straight
        /// through.
        /// </summary>
        public SessionStart DeserializeSessionStart(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var ep2Message = GenericEp2Serializer.Deserialize<
                _0531.Messages.SIINIT.SessionStartMessage>(this.logger, this.modelRepository, request, encryptedItems);

            // The mapper sees only the parsed versioned message, not the raw XML.
            return this.mapper.MapIncoming<SessionStart>(ep2Message);
        }

        public ConfigDataAck DeserializeConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var ep2Message = GenericEp2Serializer.Deserialize<
                _0531.Messages.SIINIT.ConfigDataAckMessage>(this.logger, this.modelRepository, request, encryptedItems);

            return this.mapper.MapIncoming<ConfigDataAck>(ep2Message);
        }

        public ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var ep2Message = GenericEp2Serializer.Deserialize<
                _0531.Messages.SIINIT.ActivateConfigDataAckMessage>(this.logger, this.modelRepository, request, encryptedItems);

            return this.mapper.MapIncoming<ActivateConfigDataAck>(ep2Message);
        }

        /// <summary>
        /// Same map-then-serialize order as the other notifications.
        /// </summary>
        public SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response)
        {
            var mappedResponse = this.mapper.MapOutgoing<
                RemoveConfigDataNotification, _0531.Messages.SIINIT.RemoveConfigDataNotificationMessage>(response);

            return GenericEp2Serializer.Serialize(
                this.logger, this.modelRepository, mappedResponse);
        }

        /// <summary>
        /// Reads the acknowledgement the client produces with SerializeRemoveConfigDataAck.
        /// </summary>
        public RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var ep2Message = GenericEp2Serializer.Deserialize<
                _0531.Messages.SIINIT.RemoveConfigDataAckMessage>(this.logger, this.modelRepository, request, encryptedItems);

            return this.mapper.MapIncoming<RemoveConfigDataAck>(ep2Message);
        }
    }
}
