/*
 * Handles the server side of SIINIT for the 0710 message set and mirrors the client-side
 * serializer. It writes config data, activate and remove notifications and session end, and it
 * reads session start and the matching acknowledgements. Writing maps an unversioned object to its
 * 0710 message class and serializes it into a SerializationResponse. Reading deserializes the XML,
 * with the encrypted items the caller supplies, into a 0710 message and maps that to the
 * unversioned type. The three constructor dependencies are the only state, and every method shares
 * them.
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
    public class SiInitSerializerServerSide : ISiInitSerializerServerSide
    {
        /// <summary>
        /// Translates between unversioned SIINIT types and the 0710 message classes in both
        /// directions.
        /// </summary>
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Stores the dependencies as given; no method reassigns them.
        /// </summary>
        public SiInitSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Mapping comes before Serialize, which works on the 0710 message class.
        /// </summary>
        public SerializationResponse SerializeConfigDataNotification(UnversionedSIINIT.ConfigDataNotification response)
        {
            var result = mapper.MapOutgoing<UnversionedSIINIT.ConfigDataNotification, Messages.SIINIT.ConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, result);
        }

        /// <summary>
        /// Same pattern, mapping to ActivateConfigDataNotificationMessage before serializing.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataNotification(UnversionedSIINIT.ActivateConfigDataNotification response)
        {
            var result = mapper.MapOutgoing<UnversionedSIINIT.ActivateConfigDataNotification, Messages.SIINIT.ActivateConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, result);
        }

        /// <summary>
        /// Same pattern, mapping to SessionEndMessage before serializing.
        /// </summary>
        public SerializationResponse SerializeSessionEnd(UnversionedSIINIT.SessionEnd response)
        {
            var result = mapper.MapOutgoing<UnversionedSIINIT.SessionEnd, Messages.SIINIT.SessionEndMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, result);
        }

        /// <summary>
        /// Unlike the client side, the caller's encryptedItems list is forwarded unchanged to the
        /// deserializer.
        /// </summary>
        public UnversionedSIINIT.SessionStart DeserializeSessionStart(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var result = GenericEp2Serializer.Deserialize<Messages.SIINIT.SessionStartMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<UnversionedSIINIT.SessionStart>(result);
        }

        /// <summary>
        /// Same pattern, reading into ConfigDataAckMessage with the caller's encrypted items, then
        /// mapping.
        /// </summary>
        public UnversionedSIINIT.ConfigDataAck DeserializeConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var result = GenericEp2Serializer.Deserialize<Messages.SIINIT.ConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<UnversionedSIINIT.ConfigDataAck>(result);
        }

        /// <summary>
        /// Same pattern, reading into ActivateConfigDataAckMessage, then mapping.
        /// </summary>
        public UnversionedSIINIT.ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var result = GenericEp2Serializer.Deserialize<Messages.SIINIT.ActivateConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<UnversionedSIINIT.ActivateConfigDataAck>(result);
        }

        /// <summary>
        /// Same pattern, mapping to RemoveConfigDataNotificationMessage before serializing.
        /// </summary>
        public SerializationResponse SerializeRemoveConfigDataNotification(UnversionedSIINIT.RemoveConfigDataNotification response)
        {
            var result = mapper.MapOutgoing<UnversionedSIINIT.RemoveConfigDataNotification, Messages.SIINIT.RemoveConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, result);
        }

        /// <summary>
        /// Same pattern, reading into RemoveConfigDataAckMessage, then mapping.
        /// </summary>
        public UnversionedSIINIT.RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var result = GenericEp2Serializer.Deserialize<Messages.SIINIT.RemoveConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<UnversionedSIINIT.RemoveConfigDataAck>(result);
        }
    }
}
