/*
 * Handles the client side of SIINIT exchanges for the 0710 message set: it reads notifications and
 * session end from XML and writes acknowledgements and session start. Reading deserializes the
 * document into a 0710 message and maps it to the unversioned type. Writing maps the unversioned
 * object to a 0710 message and then serializes it. Unlike the server-side classes, the read
 * methods take no encrypted items and pass a new empty list instead. The logger, repository and
 * mapper set in the constructor are the only state.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using UnversionedSIINIT = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710
{
    public class SiInitSerializerClientSide : ISiInitSerializerClientSide
    {
        /// <summary>
        /// Converts between unversioned SIINIT types and the 0710 classes named through
        /// Messages.SIINIT, which resolves inside the _0710 namespace.
        /// </summary>
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Stores the dependencies as given; they are not changed afterwards.
        /// </summary>
        public SiInitSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Takes only the document; no encrypted items come with it.
        /// </summary>
        public UnversionedSIINIT.ActivateConfigDataNotification DeserializeActivateConfigDataNotification(XDocument response)
        {
            // A new empty list is passed as the encrypted items, so the deserializer receives
            // none, and no list is shared between calls.
            var result = GenericEp2Serializer.Deserialize<Messages.SIINIT.ActivateConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<UnversionedSIINIT.ActivateConfigDataNotification>(result);
        }

        /// <summary>
        /// Same pattern: deserialize into ConfigDataNotificationMessage with an empty encrypted
        /// list, then map.
        /// </summary>
        public UnversionedSIINIT.ConfigDataNotification DeserializeConfigDataNotification(XDocument response)
        {
            var result = GenericEp2Serializer.Deserialize<Messages.SIINIT.ConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<UnversionedSIINIT.ConfigDataNotification>(result);
        }

        /// <summary>
        /// Same pattern, reading into RemoveConfigDataNotificationMessage.
        /// </summary>
        public UnversionedSIINIT.RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(XDocument response)
        {
            var result = GenericEp2Serializer.Deserialize<Messages.SIINIT.RemoveConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<UnversionedSIINIT.RemoveConfigDataNotification>(result);
        }

        /// <summary>
        /// Same pattern, reading into SessionEndMessage.
        /// </summary>
        public UnversionedSIINIT.SessionEnd DeserializeSessionEnd(XDocument response)
        {
            var result = GenericEp2Serializer.Deserialize<Messages.SIINIT.SessionEndMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<UnversionedSIINIT.SessionEnd>(result);
        }

        /// <summary>
        /// For outgoing acknowledgements, the object is mapped to its 0710 message first, because
        /// Serialize takes the message class.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataAck(UnversionedSIINIT.ActivateConfigDataAck activateConfigDataAck)
        {
            var result = mapper.MapOutgoing<UnversionedSIINIT.ActivateConfigDataAck, Messages.SIINIT.ActivateConfigDataAckMessage>(activateConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, result);
        }

        /// <summary>
        /// Same pattern, mapping to ConfigDataAckMessage before serializing.
        /// </summary>
        public SerializationResponse SerializeConfigDataAck(UnversionedSIINIT.ConfigDataAck configDataAck)
        {
            var result = mapper.MapOutgoing<UnversionedSIINIT.ConfigDataAck, Messages.SIINIT.ConfigDataAckMessage>(configDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, result);
        }

        /// <summary>
        /// Same pattern, mapping to RemoveConfigDataAckMessage before serializing.
        /// </summary>
        public SerializationResponse SerializeRemoveConfigDataAck(UnversionedSIINIT.RemoveConfigDataAck removeConfigDataAck)
        {
            var result = mapper.MapOutgoing<UnversionedSIINIT.RemoveConfigDataAck, Messages.SIINIT.RemoveConfigDataAckMessage>(removeConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, result);
        }

        /// <summary>
        /// Same pattern, mapping to SessionStartMessage before serializing.
        /// </summary>
        public SerializationResponse SerializeSessionStart(UnversionedSIINIT.SessionStart sessionStart)
        {
            var result = mapper.MapOutgoing<UnversionedSIINIT.SessionStart, Messages.SIINIT.SessionStartMessage>(sessionStart);
            return GenericEp2Serializer.Serialize(logger, modelRepository, result);
        }
    }
}
