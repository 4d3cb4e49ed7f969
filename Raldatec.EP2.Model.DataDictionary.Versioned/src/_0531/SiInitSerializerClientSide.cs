/*
 * Converts version 0531 SIINIT messages on the client side. The notification and session-end
 * documents it receives are parsed into the _0531 SIINIT message classes and mapped to unversioned
 * types. The acknowledgements and session start it sends are mapped to those classes and then
 * serialized. Each Deserialize call passes a fresh empty list of encrypted items, so unlike the
 * server-side serializers, callers cannot supply encrypted elements here. The logger, model
 * repository and mapper are fixed at construction and used by every method.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.Security;
using System.Collections.Generic;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531
{
    public class SiInitSerializerClientSide : ISiInitSerializerClientSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        /// <summary>
        /// Handed to GenericEp2Serializer together with the logger; neither is used directly by
        /// this class.
        /// </summary>
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Stores the dependencies as given; the parameter order matches that of the two
        /// server-side serializers.
        /// </summary>
        public SiInitSerializerClientSide(
            IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Takes only the document, with no encrypted items parameter.
        /// </summary>
        public ActivateConfigDataNotification DeserializeActivateConfigDataNotification(XDocument response)
        {
            // A new empty list is built for each call and dropped afterwards, so no encrypted
            // items are shared between calls.
            var ep2Message = GenericEp2Serializer.Deserialize<
                _0531.Messages.SIINIT.ActivateConfigDataNotificationMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());

            // Mapping to the unversioned type happens only after parsing succeeds.
            return this.mapper.MapIncoming<ActivateConfigDataNotification>(ep2Message);
        }

        public ConfigDataNotification DeserializeConfigDataNotification(XDocument response)
        {
            var ep2Message = GenericEp2Serializer.Deserialize<
                _0531.Messages.SIINIT.ConfigDataNotificationMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());

            return this.mapper.MapIncoming<ConfigDataNotification>(ep2Message);
        }

        public RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(XDocument response)
        {
            var ep2Message = GenericEp2Serializer.Deserialize<
                _0531.Messages.SIINIT.RemoveConfigDataNotificationMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());

            return this.mapper.MapIncoming<RemoveConfigDataNotification>(ep2Message);
        }

        /// <summary>
        /// Session end uses SIINIT.SessionEndMessage, the same class SiInitSerializerServerSide
        /// serializes into.
        /// </summary>
        public SessionEnd DeserializeSessionEnd(XDocument response)
        {
            var ep2Message = GenericEp2Serializer.Deserialize<
                _0531.Messages.SIINIT.SessionEndMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());

            return this.mapper.MapIncoming<SessionEnd>(ep2Message);
        }

        /// <summary>
        /// Outgoing acknowledgements are mapped to the versioned SIINIT class first and only then
        /// serialized.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataAck(ActivateConfigDataAck activateConfigDataAck)
        {
            var mappedActivateConfigDataAck = this.mapper.MapOutgoing<ActivateConfigDataAck,
                _0531.Messages.SIINIT.ActivateConfigDataAckMessage>(activateConfigDataAck);

            // Returns the SerializationResponse as produced, without inspecting it.
            return GenericEp2Serializer.Serialize(
                this.logger, this.modelRepository, mappedActivateConfigDataAck);
        }

        public SerializationResponse SerializeConfigDataAck(ConfigDataAck configDataAck)
        {
            var mappedConfigDataAck = this.mapper.MapOutgoing<ConfigDataAck,
                _0531.Messages.SIINIT.ConfigDataAckMessage>(configDataAck);

            return GenericEp2Serializer.Serialize(
                this.logger, this.modelRepository, mappedConfigDataAck);
        }

        public SerializationResponse SerializeRemoveConfigDataAck(RemoveConfigDataAck removeConfigDataAck)
        {
            var mappedRemoveConfigDataAck = this.mapper.MapOutgoing<RemoveConfigDataAck,
                _0531.Messages.SIINIT.RemoveConfigDataAckMessage>(removeConfigDataAck);

            return GenericEp2Serializer.Serialize(
                this.logger, this.modelRepository, mappedRemoveConfigDataAck);
        }

        /// <summary>
        /// Builds the versioned SIINIT.SessionStartMessage, the class that
        /// SiInitSerializerServerSide.DeserializeSessionStart reads.
        /// </summary>
        public SerializationResponse SerializeSessionStart(SessionStart sessionStart)
        {
            var mappedSessionStart = this.mapper.MapOutgoing<SessionStart,
                _0531.Messages.SIINIT.SessionStartMessage>(sessionStart);

            return GenericEp2Serializer.Serialize(
                this.logger, this.modelRepository, mappedSessionStart);
        }
    }
}
