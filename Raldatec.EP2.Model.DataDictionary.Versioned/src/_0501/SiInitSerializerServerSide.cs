/*
 * Server-side translation for the 0501 SIINIT messages. It writes three notifications and
 * SessionEnd, and reads three acks and SessionStart using the encrypted elements the caller
 * supplies. Outgoing model objects are mapped to 0501 message classes and then serialized, while
 * incoming XML is deserialized and then mapped to unversioned types, all through one shared
 * mapper, logger and model repository. Only SerializeConfigDataNotification screens its input: it
 * can return null instead of a SerializationResponse, so its callers must handle null.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SIINIT;
using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataAck;
using ActivateConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataNotification;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataAck;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataNotification;
using RemoveConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataAck;
using RemoveConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataNotification;
using SessionEnd = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd;
using SessionStart = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501
{
    public class SiInitSerializerServerSide : ISiInitSerializerServerSide
    {
        /// <summary>
        /// The shared mapper is the only component that knows how unversioned SIINIT types
        /// correspond to the 0501 message classes.
        /// </summary>
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public SiInitSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// The screen runs before mapping, so the mapper never sees
        /// TerminalContactlessApplicationConfigData. A null response throws at this first property
        /// access.
        /// </summary>
        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response)
        {
            // For example, a notification with this element set logs that element's runtime type
            // name together with response.Ep2SpecVersion and yields null. With the element null,
            // the message takes the usual map-then-serialize path below.
            if (response.TerminalContactlessApplicationConfigData != null)
            {
                logger.UnsupportedEp2Element(response.TerminalContactlessApplicationConfigData.GetType().ToString(), response.Ep2SpecVersion);
                // Returning null skips serialization entirely, so no partial message is produced
                // for a notification that contains the element.
                return null;
            }

            // Runs only when the contactless element is absent, using the same two steps as the
            // other Serialize methods.
            var message = mapper.MapOutgoing<ConfigDataNotification, ConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        public SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response)
        {
            var message = mapper.MapOutgoing<ActivateConfigDataNotification, ActivateConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        public SerializationResponse SerializeSessionEnd(SessionEnd response)
        {
            var message = mapper.MapOutgoing<SessionEnd, SessionEndMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Takes encryptedItems from the caller and passes it through unchanged. The client side
        /// always passes an empty list instead.
        /// </summary>
        public SessionStart DeserializeSessionStart(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var message = GenericEp2Serializer.Deserialize<SessionStartMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<SessionStart>(message);
        }

        public ConfigDataAck DeserializeConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var message = GenericEp2Serializer.Deserialize<ConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            // Maps to the unversioned SIINIT ConfigDataAck selected by the alias, not the SICONFIG
            // type of the same name.
            return mapper.MapIncoming<ConfigDataAck>(message);
        }

        public ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var message = GenericEp2Serializer.Deserialize<ActivateConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ActivateConfigDataAck>(message);
        }

        /// <summary>
        /// RemoveConfigDataNotification has no screening, unlike ConfigDataNotification, so any
        /// input is mapped and serialized.
        /// </summary>
        public SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response)
        {
            var message = mapper.MapOutgoing<RemoveConfigDataNotification, RemoveConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Reads the ack for the removal notification above. The two calls are independent, and
        /// nothing here checks that the notification was sent.
        /// </summary>
        public RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var message = GenericEp2Serializer.Deserialize<RemoveConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<RemoveConfigDataAck>(message);
        }
    }
}
