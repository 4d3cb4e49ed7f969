/*
 * Builds the outgoing objects for an SiInit exchange and turns the XML documents that come back
 * into typed notifications. The client first asks it for a SessionStart and the three
 * acknowledgement objects, each stamped with the given acquirer id, the context's EP2 version and
 * this builder's terminal id. GetSiInitRequest then serializes all four, runs the before-send
 * hooks on each XML, and packs them with the acquirer connection data from the context into one
 * request. After the exchange, the Get…Notification and GetSessionEnd methods pick the response
 * documents by the name of their first element and deserialize them with the same version-specific
 * serializer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Raldatec.EP2.Client.GenericClientInterface.Hooks;
using Raldatec.EP2.Client.GenericClientInterface.Types;
using Raldatec.EP2.Client.XmlMessageSender.SiInit;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;

namespace Raldatec.EP2.Client.GenericClientInterface.SiInit
{
    public class SiInitBuilder : BuilderBase
    {
        private readonly ISiInitSerializerClientSide serializer;
        /// <summary>
        /// Copied into every object and request this builder creates, so one builder serves exactly
        /// one terminal id.
        /// </summary>
        private readonly string terminalId;

        /// <summary>
        /// The context and hooks go to BuilderBase, which supplies the communicationContext field
        /// and ApplyBeforeSendMessageHooks used below.
        /// </summary>
        public SiInitBuilder(ISiInitSerializerClientSide serializer, CommunicationContext communicationContext, string terminalId, List<IHook> hooks)
            : base(communicationContext, hooks)
        {
            this.terminalId = terminalId;
            this.serializer = serializer;
        }

        public SiInitRequest GetSiInitRequest(long acquirerId, SessionStart sessionStart, ConfigDataAck configDataAck, RemoveConfigDataAck removeConfigDataAck, ActivateConfigDataAck activateConfigDataAck)
        {
            // All four messages are serialized before any hook runs; hooks then get each Xml in
            // turn, and the request below is filled from the same Xml properties.
            var sessionStartResponse = serializer.SerializeSessionStart(sessionStart);
            var configDataAckResponse = serializer.SerializeConfigDataAck(configDataAck);
            var removeConfigDataAckResponse = serializer.SerializeRemoveConfigDataAck(removeConfigDataAck);
            var activateConfigDataAckResponse = serializer.SerializeActivateConfigDataAck(activateConfigDataAck);

            ApplyBeforeSendMessageHooks(sessionStartResponse.Xml);
            ApplyBeforeSendMessageHooks(configDataAckResponse.Xml);
            ApplyBeforeSendMessageHooks(removeConfigDataAckResponse.Xml);
            ApplyBeforeSendMessageHooks(activateConfigDataAckResponse.Xml);

            // ToString("D") writes the id as plain decimal digits, for example 1234 gives "1234"
            // and -5 gives "-5"; endpoint, key, key format, secret and version all come from the
            // communication context.
            return new SiInitRequest
            {
                AcquirerEndPoint = communicationContext.EndPoint,
                AcquirerId = acquirerId.ToString("D"),
                AcquirerPublicKey = communicationContext.PublicKey,
                AcquirerPublicKeyFormat = communicationContext.PublicKeyFormat,
                ComponentSecret = communicationContext.ComponentSecret,
                Ep2SpecVersion = communicationContext.Ep2Version,
                TerminalId = terminalId,
                SessionStartMessage = sessionStartResponse.Xml,
                ConfigDataAcknowledgeMessage = configDataAckResponse?.Xml,
                RemoveConfigDataAcknowledgeMessage = removeConfigDataAckResponse?.Xml,
                ActivateConfigDataAcknowledgeMessage = activateConfigDataAckResponse?.Xml
            };
        }

        /// <summary>
        /// The enum value is cast to short because that is the type of the message field.
        /// </summary>
        public SessionStart GetSessionStart(long acquirerId, ConfigDownloadMode configDownloadMode)
        {
            return new SessionStart
            {
                AcquirerId = acquirerId,
                ConfigDownloadMode = (short)configDownloadMode,
                Ep2SpecVersion = communicationContext.Ep2Version,
                TerminalId = terminalId
            };
        }

        /// <summary>
        /// Only the first document named "sessend" is used; null is returned when there is none, so
        /// callers must handle a missing session end.
        /// </summary>
        public SessionEnd GetSessionEnd(List<XDocument> messages)
        {
            var sessionEndMessage = GetMessagesByName(messages, "sessend").FirstOrDefault();

            if (sessionEndMessage == null)
            {
                return null;
            }

            return serializer.DeserializeSessionEnd(sessionEndMessage);
        }

        /// <summary>
        /// Deferred: the Where and Select run, and each document is deserialized again, every time
        /// the result is enumerated.
        /// </summary>
        public IEnumerable<ConfigDataNotification> GetConfigDataNotifications(List<XDocument> messages)
        {
            return GetMessagesByName(messages, "cfgdatantf")
                .Select(message => serializer.DeserializeConfigDataNotification(message));
        }

        /// <summary>
        /// Deferred in the same way as the config data notifications; nothing is deserialized until
        /// the caller enumerates.
        /// </summary>
        public IEnumerable<RemoveConfigDataNotification> GetRemoveConfigDataNotifications(List<XDocument> messages)
        {
            return GetMessagesByName(messages, "remcfgdatantf")
                .Select(message => serializer.DeserializeRemoveConfigDataNotification(message));
        }

        /// <summary>
        /// Like GetSessionEnd, only the first "actcfgdatantf" document counts, and null means none
        /// was received.
        /// </summary>
        public ActivateConfigDataNotification GetActivateConfigDataNotification(List<XDocument> messages)
        {
            var activateConfigDataMessage = GetMessagesByName(messages, "actcfgdatantf").FirstOrDefault();

            if (activateConfigDataMessage == null)
            {
                return null;
            }

            return serializer.DeserializeActivateConfigDataNotification(activateConfigDataMessage);
        }

        /// <summary>
        /// The three acknowledgement factories set the same three fields; they differ only in the
        /// message type they return.
        /// </summary>
        public ConfigDataAck GetConfigDataAck(long acquirerId)
        {
            return new ConfigDataAck
            {
                AcquirerId = acquirerId,
                Ep2SpecVersion = communicationContext.Ep2Version,
                TerminalId = terminalId
            };
        }

        public RemoveConfigDataAck GetRemoveConfigDataAck(long acquirerId)
        {
            return new RemoveConfigDataAck
            {
                AcquirerId = acquirerId,
                Ep2SpecVersion = communicationContext.Ep2Version,
                TerminalId = terminalId
            };
        }

        public ActivateConfigDataAck GetActivateConfigDataAck(long acquirerId)
        {
            return new ActivateConfigDataAck
            {
                AcquirerId = acquirerId,
                Ep2SpecVersion = communicationContext.Ep2Version,
                TerminalId = terminalId
            };
        }

        /// <summary>
        /// Compares only the local name, so the element's namespace is ignored; the name tested is
        /// that of the first child under the document root, not the root itself.
        /// </summary>
        private IEnumerable<XDocument> GetMessagesByName(List<XDocument> messages, string name)
        {
            return messages.Where(m => m.Root.Elements()?.First().Name.LocalName == name);
        }
    }
}
