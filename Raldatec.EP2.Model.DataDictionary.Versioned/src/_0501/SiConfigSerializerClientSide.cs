/*
 * Client-side 0501 translator for configuration messages. The Deserialize methods parse an
 * incoming XDocument into one versioned message type with GenericEp2Serializer and map it to its
 * unversioned counterpart. The Serialize methods go the other way: they map an unversioned message
 * to its versioned type, hand it to GenericEp2Serializer.Serialize and return its
 * SerializationResponse. The generic type argument given to Deserialize names the message each
 * document is read as. No state is kept between calls beyond the injected logger, model repository
 * and mapper.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501
{
    public class SiConfigSerializerClientSide : ISiConfigSerializerClientSide
    {
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;
        private readonly GenericMapper mapper;

        public SiConfigSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Reads the document as ActivateConfigDataNotificationMessage, with a fresh empty
        /// encrypted-element list for this parse, then maps it to the unversioned notification.
        /// </summary>
        public Unversioned.Messages.SICONFIG.ActivateConfigDataNotification DeserializeActivateConfigDataNotification(XDocument response)
        {
            var resp = GenericEp2Serializer.Deserialize<Messages.SICONFIG.ActivateConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<Unversioned.Messages.SICONFIG.ActivateConfigDataNotification>(resp);
        }

        /// <summary>
        /// Follows the same parse-then-map steps for a plain configuration data notification.
        /// </summary>
        public Unversioned.Messages.SICONFIG.ConfigDataNotification DeserializeConfigDataNotification(XDocument response)
        {
            var resp = GenericEp2Serializer.Deserialize<Messages.SICONFIG.ConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<Unversioned.Messages.SICONFIG.ConfigDataNotification>(resp);
        }

        /// <summary>
        /// Parses the document into RemoveConfigDataNotificationMessage before mapping it to the
        /// unversioned removal notification.
        /// </summary>
        public Unversioned.Messages.SICONFIG.RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(XDocument response)
        {
            var resp = GenericEp2Serializer.Deserialize<Messages.SICONFIG.RemoveConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<Unversioned.Messages.SICONFIG.RemoveConfigDataNotification>(resp);
        }

        /// <summary>
        /// Session end is read in this class, while session start is only written, by
        /// SerializeSessionStart.
        /// </summary>
        public Unversioned.Messages.SICONFIG.SessionEnd DeserializeSessionEnd(XDocument response)
        {
            var resp = GenericEp2Serializer.Deserialize<Messages.SICONFIG.SessionEndMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<Unversioned.Messages.SICONFIG.SessionEnd>(resp);
        }

        /// <summary>
        /// Parses a reset terminal notification and maps it to its unversioned form.
        /// </summary>
        public Unversioned.Messages.SICONFIG.ResetTerminalNotification DeserializeResetTerminalNotification(XDocument response)
        {
            var resp = GenericEp2Serializer.Deserialize<Messages.SICONFIG.ResetTerminalNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<Unversioned.Messages.SICONFIG.ResetTerminalNotification>(resp);
        }

        /// <summary>
        /// A configuration data request is read here, and SerializeConfigDataResponse writes the
        /// response type.
        /// </summary>
        public Unversioned.Messages.SICONFIG.ConfigDataRequest DeserializeConfigDataRequest(XDocument response)
        {
            var resp = GenericEp2Serializer.Deserialize<Messages.SICONFIG.ConfigDataRequestMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<Unversioned.Messages.SICONFIG.ConfigDataRequest>(resp);
        }

        /// <summary>
        /// Each Serialize method maps first because GenericEp2Serializer.Serialize is given the
        /// versioned 0501 message rather than the unversioned input.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataAck(Unversioned.Messages.SICONFIG.ActivateConfigDataAck activateConfigDataAck)
        {
            var resp = mapper.MapOutgoing<Unversioned.Messages.SICONFIG.ActivateConfigDataAck, Messages.SICONFIG.ActivateConfigDataAckMessage>(activateConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, resp);
        }

        /// <summary>
        /// Writes the configuration data acknowledgement and returns the generic serializer's
        /// SerializationResponse unchanged.
        /// </summary>
        public SerializationResponse SerializeConfigDataAck(Unversioned.Messages.SICONFIG.ConfigDataAck configDataAck)
        {
            var msg = mapper.MapOutgoing<Unversioned.Messages.SICONFIG.ConfigDataAck, Messages.SICONFIG.ConfigDataAckMessage>(configDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, msg);
        }

        /// <summary>
        /// Maps the removal acknowledgement to RemoveConfigDataAckMessage and serializes it.
        /// </summary>
        public SerializationResponse SerializeRemoveConfigDataAck(Unversioned.Messages.SICONFIG.RemoveConfigDataAck removeConfigDataAck)
        {
            var resp = mapper.MapOutgoing<Unversioned.Messages.SICONFIG.RemoveConfigDataAck, Messages.SICONFIG.RemoveConfigDataAckMessage>(removeConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, resp);
        }

        /// <summary>
        /// Produces the outgoing session start message from its unversioned form.
        /// </summary>
        public SerializationResponse SerializeSessionStart(Unversioned.Messages.SICONFIG.SessionStart sessionStart)
        {
            var resp = mapper.MapOutgoing<Unversioned.Messages.SICONFIG.SessionStart, Messages.SICONFIG.SessionStartMessage>(sessionStart);
            return GenericEp2Serializer.Serialize(logger, modelRepository, resp);
        }

        /// <summary>
        /// Maps and serializes the reset terminal acknowledgement the same way.
        /// </summary>
        public SerializationResponse SerializeResetTerminalAck(Unversioned.Messages.SICONFIG.ResetTerminalAck resetTerminalAck)
        {
            var resp = mapper.MapOutgoing<Unversioned.Messages.SICONFIG.ResetTerminalAck, Messages.SICONFIG.ResetTerminalAckMessage>(resetTerminalAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, resp);
        }

        /// <summary>
        /// Writes the configuration data response through the same map-then-serialize steps.
        /// </summary>
        public SerializationResponse SerializeConfigDataResponse(Unversioned.Messages.SICONFIG.ConfigDataResponse configDataResponse)
        {
            var resp = mapper.MapOutgoing<Unversioned.Messages.SICONFIG.ConfigDataResponse, Messages.SICONFIG.ConfigDataResponseMessage>(configDataResponse);
            return GenericEp2Serializer.Serialize(logger, modelRepository, resp);
        }
    }
}
