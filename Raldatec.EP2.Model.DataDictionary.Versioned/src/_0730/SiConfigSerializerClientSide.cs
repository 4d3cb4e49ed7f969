/*
 * Converts configuration-session messages between the unversioned model and this version's XML
 * message classes on the client side. Each Deserialize method parses an XDocument as one fixed
 * versioned message class and maps the result into the unversioned model. Each Serialize method
 * maps an unversioned message out to its versioned class and serializes it into a
 * SerializationResponse. The methods share only the injected repository, logger and mapper, and
 * keep no state between calls, so they can be called in any order and independently of each other.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
using v = Raldatec.EP2.Model.DataDictionary.Versioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730
{
    public class SiConfigSerializerClientSide : unversioned.Serialization.ISiConfigSerializerClientSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public SiConfigSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public unversioned.Messages.SICONFIG.ActivateConfigDataNotification DeserializeActivateConfigDataNotification(
            XDocument response)
        {
            // A fresh list is passed to the parser on each call; any entries recorded in it are
            // not read here and are dropped when the method returns.
            var encryptedDataElements = new List<EncryptedDataElementExpanded>();
            // The type argument fixes which versioned message class the document is parsed as.
            var responseOut =
                GenericEp2Serializer
                    .Deserialize<Messages.SICONFIG.ActivateConfigDataNotificationMessage>(logger, modelRepository,
                        response, encryptedDataElements);
            // MapIncoming is given only the target type; the source type comes from the parsed
            // object at run time.
            return mapper
                .MapIncoming<unversioned.Messages.SICONFIG.ActivateConfigDataNotification>(responseOut);
        }

        public unversioned.Messages.SICONFIG.ConfigDataNotification DeserializeConfigDataNotification(
            XDocument response)
        {
            // Same parse-then-map sequence, with a versioned ConfigDataNotificationMessage in and
            // an unversioned ConfigDataNotification out.
            var encryptedDataElements = new List<EncryptedDataElementExpanded>();
            var responseOut =
                GenericEp2Serializer.Deserialize<Messages.SICONFIG.ConfigDataNotificationMessage>(logger,
                    modelRepository, response, encryptedDataElements);
            return mapper.MapIncoming<unversioned.Messages.SICONFIG.ConfigDataNotification>(responseOut);
        }

        public unversioned.Messages.SICONFIG.RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(
            XDocument response)
        {
            // The encrypted-element list again lives only for this one call.
            var encryptedDataElements = new List<EncryptedDataElementExpanded>();
            var responseOut =
                GenericEp2Serializer.Deserialize<Messages.SICONFIG.RemoveConfigDataNotificationMessage>(logger,
                    modelRepository, response, encryptedDataElements);
            return mapper
                .MapIncoming<unversioned.Messages.SICONFIG.RemoveConfigDataNotification>(responseOut);
        }

        public unversioned.Messages.SICONFIG.SessionEnd DeserializeSessionEnd(XDocument response)
        {
            // The session end is parsed like the other notifications; nothing in this class tracks
            // whether a session is open.
            var encryptedDataElements = new List<EncryptedDataElementExpanded>();
            var responseOut =
                GenericEp2Serializer.Deserialize<Messages.SICONFIG.SessionEndMessage>(
                    logger,
                    modelRepository, response, encryptedDataElements);
            return mapper.MapIncoming<unversioned.Messages.SICONFIG.SessionEnd>(responseOut);
        }

        public unversioned.Messages.SICONFIG.ResetTerminalNotification DeserializeResetTerminalNotification(
            XDocument response)
        {
            // The parse type and the mapping target must name the same message, here the terminal
            // reset notification.
            var encryptedDataElements = new List<EncryptedDataElementExpanded>();
            var responseOut =
                GenericEp2Serializer.Deserialize<Messages.SICONFIG.ResetTerminalNotificationMessage>(
                    logger,
                    modelRepository, response, encryptedDataElements);
            return mapper.MapIncoming<unversioned.Messages.SICONFIG.ResetTerminalNotification>(responseOut);
        }

        public unversioned.Messages.SICONFIG.ConfigDataRequest DeserializeConfigDataRequest(XDocument response)
        {
            // The XDocument is parsed as a ConfigDataRequestMessage although the parameter is
            // named response, as in every Deserialize method here.
            var encryptedDataElements = new List<EncryptedDataElementExpanded>();
            var responseOut =
                GenericEp2Serializer.Deserialize<Messages.SICONFIG.ConfigDataRequestMessage>(logger,
                    modelRepository,
                    response, encryptedDataElements);
            return mapper.MapIncoming<unversioned.Messages.SICONFIG.ConfigDataRequest>(responseOut);
        }

        public unversioned.Serialization.SerializationResponse SerializeActivateConfigDataAck(
            unversioned.Messages.SICONFIG.ActivateConfigDataAck activateConfigDataAck)
        {
            // MapOutgoing takes both the source and target types explicitly, unlike MapIncoming,
            // which infers the source.
            var responseOut =
                mapper
                    .MapOutgoing<unversioned.Messages.SICONFIG.ActivateConfigDataAck, Messages.SICONFIG.ActivateConfigDataAckMessage>(
                        activateConfigDataAck);
            // The versioned object is what gets serialized, so the output follows this version's
            // message layout.
            return GenericEp2Serializer.Serialize(logger, modelRepository, responseOut);
        }

        public unversioned.Serialization.SerializationResponse SerializeConfigDataAck(
            unversioned.Messages.SICONFIG.ConfigDataAck configDataAck)
        {
            // Same map-then-serialize sequence for the config data acknowledgement.
            var responseOut =
                mapper
                    .MapOutgoing<unversioned.Messages.SICONFIG.ConfigDataAck, Messages.SICONFIG.ConfigDataAckMessage>(
                        configDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, responseOut);
        }

        public unversioned.Serialization.SerializationResponse SerializeRemoveConfigDataAck(
            unversioned.Messages.SICONFIG.RemoveConfigDataAck removeConfigDataAck)
        {
            // Each Serialize method creates its response independently; no ack is linked here to
            // the notification it answers.
            var responseOut =
                mapper
                    .MapOutgoing<unversioned.Messages.SICONFIG.RemoveConfigDataAck, Messages.SICONFIG.RemoveConfigDataAckMessage>(
                        removeConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, responseOut);
        }

        public unversioned.Serialization.SerializationResponse SerializeSessionStart(
            unversioned.Messages.SICONFIG.SessionStart sessionStart)
        {
            // In this class SessionStart is serialized outgoing, while SessionEnd arrives through
            // DeserializeSessionEnd.
            var responseOut =
                mapper
                    .MapOutgoing<unversioned.Messages.SICONFIG.SessionStart, Messages.SICONFIG.SessionStartMessage>(
                        sessionStart);
            return GenericEp2Serializer.Serialize(logger, modelRepository, responseOut);
        }

        public unversioned.Serialization.SerializationResponse SerializeResetTerminalAck(
            unversioned.Messages.SICONFIG.ResetTerminalAck resetTerminalAck)
        {
            // The reset acknowledgement follows the same two steps: map to
            // ResetTerminalAckMessage, then serialize.
            var responseOut =
                mapper
                    .MapOutgoing<unversioned.Messages.SICONFIG.ResetTerminalAck, Messages.SICONFIG.ResetTerminalAckMessage>(
                        resetTerminalAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, responseOut);
        }

        public unversioned.Serialization.SerializationResponse SerializeConfigDataResponse(
            unversioned.Messages.SICONFIG.ConfigDataResponse configDataResponse)
        {
            // By name this pairs with the ConfigDataRequest parsed above, but any link between the
            // two is left to the caller.
            var responseOut =
                mapper
                    .MapOutgoing<unversioned.Messages.SICONFIG.ConfigDataResponse, Messages.SICONFIG.ConfigDataResponseMessage>(
                        configDataResponse);
            return GenericEp2Serializer.Serialize(logger, modelRepository, responseOut);
        }
    }
}
