/*
 * Turns COI inputs into the two outgoing transport requests and reads the two reply messages back.
 * A caller first builds a ConfigDataNotification or ConfigDataRequest from ids, flags and the
 * admin and terminal data held by the builder. It then passes that message to the matching
 * Get...Request method, which serializes it through the version-specific serializer and runs the
 * before-send hooks on the XML. That method then wraps the XML with the endpoint, key and secret
 * taken from the communication context. The builder holds only what its constructor receives, so a
 * new one reflects whatever data the client holds at that moment.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Client.GenericClientInterface.Ep2.Unversioned;
using Raldatec.EP2.Client.GenericClientInterface.Hooks;
using Raldatec.EP2.Client.GenericClientInterface.Types;
using Raldatec.EP2.Client.XmlMessageSender.Coi;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;

namespace Raldatec.EP2.Client.GenericClientInterface.Coi
{
    public class CoiBuilder : BuilderBase
    {
        /// <summary>
        /// Either of these may be null; the message builders gate them by ConfigDataObject flags
        /// and the envelope builders read them with null-conditional access.
        /// </summary>
        private readonly AdminData adminData;
        private readonly TerminalConfigData terminalConfigData;
        private readonly ICoiSerializerClientSide coiSerializer;

        public CoiBuilder(ICoiSerializerClientSide coiSerializer,
            CommunicationContext communicationContext,
            AdminData adminData,
            TerminalConfigData terminalConfigData,
            List<IHook> hooks) 
            : base(communicationContext, hooks)
        {
            this.adminData = adminData;
            this.terminalConfigData = terminalConfigData;
            this.coiSerializer = coiSerializer;
        }

        /// <summary>
        /// Ids in the envelope are rendered with the "D" format, e.g. AcquirerId 1234 becomes
        /// "1234". MerchantId and TerminalId are read from the notification, so they stay null
        /// unless the ConfigDataObject flags put AdminData or Terminal into it.
        /// </summary>
        public SendCoiRequest GetSendCoiRequest(ConfigDataNotification configDataNotification)
        {
            SerializationResponse serializationResponse = coiSerializer.SerializeConfigDataNotification(configDataNotification);

            // The before-send hooks get the serialized XML ahead of building the envelope that
            // carries it.
            ApplyBeforeSendMessageHooks(serializationResponse.Xml);

            return new SendCoiRequest
            {
                AcquirerEndPoint = communicationContext.EndPoint,
                AcquirerId = configDataNotification.AcquirerId.ToString("D"),
                AcquirerPublicKey = communicationContext.PublicKey,
                AcquirerPublicKeyFormat = communicationContext.PublicKeyFormat,
                Ep2Version = communicationContext.Ep2Version,
                SCComponentSecret = communicationContext.ComponentSecret,
                SCId = configDataNotification.SCId.ToString("D"),
                MerchantId = configDataNotification.AdminData?.MerchantId,
                TerminalId = configDataNotification.Terminal?.TerminalId,
                ConfigDataNotificationMessage = serializationResponse.Xml
            };
        }

        /// <summary>
        /// Unlike GetSendCoiRequest, MerchantId and TerminalId here come from the builder's own
        /// adminData and terminalConfigData, not from the message. They are filled whenever that
        /// data was supplied, regardless of the ConfigDataObject flags.
        /// </summary>
        public ReceiveCoiRequest GetReceiveCoiRequest(ConfigDataRequest configDataRequest)
        {
            SerializationResponse serializationResponse = coiSerializer.SerializeConfigDataRequest(configDataRequest);

            ApplyBeforeSendMessageHooks(serializationResponse.Xml);

            return new ReceiveCoiRequest
            {
                AcquirerEndPoint = communicationContext.EndPoint,
                MerchantId = adminData?.MerchantId,
                Ep2Version = communicationContext.Ep2Version,
                AcquirerPublicKey = communicationContext.PublicKey,
                AcquirerPublicKeyFormat = communicationContext.PublicKeyFormat,
                AcquirerId = configDataRequest.AcquirerId.ToString("D"),
                SCComponentSecret = communicationContext.ComponentSecret,
                TerminalId = terminalConfigData?.TerminalId,
                SCId = configDataRequest.SCId.ToString("D"),
                ConfigDataRequestMessage = serializationResponse.Xml
            };
        }

        public ConfigDataAck GetConfigDataAck(XDocument message)
        {
            return coiSerializer.DeserializeConfigDataAck(message);
        }

        /// <summary>
        /// ReceiveCoi reaches this through CoiClient's Deserialize, which receives the builder
        /// itself as its deserializer object.
        /// </summary>
        public ConfigDataResponse GetConfigDataResponse(XDocument message)
        {
            return coiSerializer.DeserializeConfigDataResponse(message);
        }

        /// <summary>
        /// Each flag decides whether the builder's data goes in: AdminData | Terminal includes both
        /// objects, while AdminData alone leaves Terminal null. The included objects are the same
        /// instances the builder was given, not copies, and MessageNumber is always 1.
        /// </summary>
        public ConfigDataNotification GetConfigDataNotification(
            long acquirerId, 
            long scId,
            DataProcessingCommand dataProcessingCommand, 
            ConfigDataObject configDataObject)
        {
            return new ConfigDataNotification
            {
                AcquirerId = acquirerId,

                AdminData = configDataObject.HasFlag(ConfigDataObject.AdminData) ? adminData : null,

                DataProcessingCommand = GetDataProcessingCommand(dataProcessingCommand),

                Ep2SpecVersion = communicationContext.Ep2Version,

                MessageNumber = 1,

                SCId = scId,

                Terminal = configDataObject.HasFlag(ConfigDataObject.Terminal) ? terminalConfigData : null
            };
        }

        /// <summary>
        /// CommunicationType is sent only when the TerminalGroupPolicy flag is set; otherwise it is
        /// dropped even if passed. TerminalId goes out for the Terminal or TerminalGroup flag,
        /// MerchantId only for AdminData. DataRequestType is cast to short, ConfigDataObject is
        /// sent as its string form.
        /// </summary>
        public ConfigDataRequest GetConfigDataRequest(
            long acquirerId, 
            long scId,
            ConfigDataObject configDataObject,
            DataRequestType dataRequestType = DataRequestType.Full, 
            CommunicationType? communicationType = null)
        {
            return new ConfigDataRequest
            {
                AcquirerId = acquirerId,

                Ep2SpecVersion = communicationContext.Ep2Version,

                MerchantId = configDataObject.HasFlag(ConfigDataObject.AdminData)
                    ? adminData?.MerchantId : null,

                MessageNumber = 1,

                ConfigDataObject = configDataObject.ToString(),

                CommunicationType = configDataObject.HasFlag(ConfigDataObject.TerminalGroupPolicy)
                    ? (short?) communicationType : null,

                SCId = scId,

                TerminalId = configDataObject.HasFlag(ConfigDataObject.Terminal) ||
                             configDataObject.HasFlag(ConfigDataObject.TerminalGroup)
                    ? terminalConfigData?.TerminalId : null,

                DataRequestType = (short) dataRequestType
            };
        }

        /// <summary>
        /// Maps the common enum onto the data-dictionary enum of the same name. Any value other
        /// than Download, Minimal or Remove falls back to Download rather than failing.
        /// </summary>
        private static Model.DataDictionary.Unversioned.DataElements.DataProcessingCommand GetDataProcessingCommand(
            Common.Types.DataProcessingCommand dataProcessingCommand)
        {
            switch (dataProcessingCommand)
            {
                case Common.Types.DataProcessingCommand.Download:
                    return Model.DataDictionary.Unversioned.DataElements.DataProcessingCommand.Download;
                case Common.Types.DataProcessingCommand.Minimal:
                    return Model.DataDictionary.Unversioned.DataElements.DataProcessingCommand.Minimal;
                case Common.Types.DataProcessingCommand.Remove:
                    return Model.DataDictionary.Unversioned.DataElements.DataProcessingCommand.Remove;
                default:
                    return Model.DataDictionary.Unversioned.DataElements.DataProcessingCommand.Download;
            }
        }
    }
}
