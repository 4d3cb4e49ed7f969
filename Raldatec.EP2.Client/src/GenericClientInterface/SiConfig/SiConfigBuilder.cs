/*
 * Produces the outbound SI configuration messages for one terminal and reads the inbound ones.
 * GetSessionStart and each Get...Ack method stamp a new message with the context's EP2 version and
 * the service center and terminal ids held in the fields. GetSiConfigRequest then serializes the
 * five messages, passes each resulting XML to ApplyBeforeSendMessageHooks, and packs them with the
 * context's endpoint, key and secret into one request. The inbound methods pick response documents
 * by the local name of the root's first child element and hand them to the serializer.
 */
using Raldatec.EP2.Client.GenericClientInterface.Helpers;
using Raldatec.EP2.Client.GenericClientInterface.Hooks;
using Raldatec.EP2.Client.GenericClientInterface.Types;
using Raldatec.EP2.Client.XmlMessageSender.SiConfig;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Raldatec.EP2.Client.GenericClientInterface.SiConfig
{
    public class SiConfigBuilder : BuilderBase
    {
        /// <summary>
        /// Both ids are fixed at construction and copied into every outbound message and into the
        /// request, so one builder serves one terminal and one service center.
        /// </summary>
        private readonly string terminalId;
        private readonly long serviceCenterId;
        /// <summary>
        /// Used in both directions: outbound messages are serialized through it and inbound
        /// documents are deserialized through it.
        /// </summary>
        private readonly ISiConfigSerializerClientSide serializer;

        public SiConfigBuilder(CommunicationContext communicationContext, List<IHook> hooks, ISiConfigSerializerClientSide serializer, long serviceCenterId, string terminalId) : base(communicationContext, hooks)
        {
            this.serializer = serializer;
            this.terminalId = terminalId;
            this.serviceCenterId = serviceCenterId;
        }

        public SessionStart GetSessionStart(ConfigDownloadMode configDownloadMode)
        {
            return new SessionStart
            {
                ConfigDownloadMode = (short)configDownloadMode,

                Ep2SpecVersion = communicationContext.Ep2Version,
                SCId = serviceCenterId,
                TerminalId = terminalId
            };
        }

        public ActivateConfigDataAck GetActivateConfigDataAck()
        {
            return new ActivateConfigDataAck
            {
                Ep2SpecVersion = communicationContext.Ep2Version,
                SCId = serviceCenterId,
                TerminalId = terminalId
            };
        }

        public RemoveConfigDataAck GetRemoveConfigDataAck()
        {
            return new RemoveConfigDataAck
            {
                Ep2SpecVersion = communicationContext.Ep2Version,
                SCId = serviceCenterId,
                TerminalId = terminalId
            };
        }

        public ResetTerminalAck GetResetTerminalAck()
        {
            return new ResetTerminalAck
            {
                Ep2SpecVersion = communicationContext.Ep2Version,
                SCId = serviceCenterId,
                TerminalId = terminalId
            };
        }

        public ConfigDataAck GetConfigDataAck()
        {
            return new ConfigDataAck
            {
                Ep2SpecVersion = communicationContext.Ep2Version,
                SCId = serviceCenterId,
                TerminalId = terminalId
            };
        }

        public SiConfigRequest GetSiConfigRequest(SessionStart sessionStart, ConfigDataAck configDataAck, RemoveConfigDataAck removeConfigDataAck, ActivateConfigDataAck activateConfigDataAck, ResetTerminalAck resetTerminalAck)
        {
            // All five messages are serialized first, and the hooks are then given the same Xml
            // values that the request below is built from.
            var SessionStartResult = serializer.SerializeSessionStart(sessionStart);
            var ConfigDataAckResult = serializer.SerializeConfigDataAck(configDataAck);
            var RemoveConfigDataAckResult = serializer.SerializeRemoveConfigDataAck(removeConfigDataAck);
            var ActivateConfigDataAckResult = serializer.SerializeActivateConfigDataAck(activateConfigDataAck);
            var ResetTerminalAckResult = serializer.SerializeResetTerminalAck(resetTerminalAck);

            ApplyBeforeSendMessageHooks(SessionStartResult.Xml);
            ApplyBeforeSendMessageHooks(ConfigDataAckResult.Xml);
            ApplyBeforeSendMessageHooks(RemoveConfigDataAckResult.Xml);
            ApplyBeforeSendMessageHooks(ActivateConfigDataAckResult.Xml);
            ApplyBeforeSendMessageHooks(ResetTerminalAckResult.Xml);

            // The connection details come from the shared context rather than from the messages,
            // so endpoint, key, key format and secret travel alongside the XML in one request
            // object.
            return new SiConfigRequest
            {
                ComponentSecret = communicationContext.ComponentSecret,
                Ep2SpecVersion = communicationContext.Ep2Version,
                ServiceCenterEndPoint = communicationContext.EndPoint,
                ServiceCenterId = serviceCenterId,
                ServiceCenterPublicKey = communicationContext.PublicKey,
                ServiceCenterPublicKeyFormat = communicationContext.PublicKeyFormat,
                TerminalId = terminalId,

                SessionStartMessage = SessionStartResult.Xml,
                ConfigDataAcknowledgeMessage = ConfigDataAckResult.Xml,
                RemoveConfigDataAcknowledgeMessage = RemoveConfigDataAckResult.Xml,
                ActivateConfigDataAcknowledgeMessage = ActivateConfigDataAckResult?.Xml,
                ResetTerminalAcknowledgeMessage = ResetTerminalAckResult.Xml
            };
        }

        public SessionEnd GetSessionEnd(List<XDocument> messages)
        {
            // Only the first document whose element is named sessend is used and any later ones
            // are ignored; when none is present the result is null rather than an exception.
            var xml = GetMessagesByName(messages, "sessend").FirstOrDefault();

            if (xml == null)
            {
                return null;
            }

            return serializer.DeserializeSessionEnd(xml);
        }

        public IEnumerable<ConfigDataNotification> GetConfigDataNotifications(List<XDocument> messages)
        {
            // Select is lazy, so nothing is deserialized until the result is enumerated, and each
            // enumeration deserializes every matching document again.
            return GetMessagesByName(messages, "cfgdatantf").Select(message => serializer.DeserializeConfigDataNotification(message));
        }

        public IEnumerable<RemoveConfigDataNotification> GetRemoveConfigDataNotifications(List<XDocument> messages)
        {
            return GetMessagesByName(messages, "remcfgdatantf").Select(message => serializer.DeserializeRemoveConfigDataNotification(message));
        }

        public ActivateConfigDataNotification GetActivateConfigDataNotification(List<XDocument> messages)
        {
            var xml = GetMessagesByName(messages, "actcfgdatantf").FirstOrDefault();

            if (xml == null)
            {
                return null;
            }

            return serializer.DeserializeActivateConfigDataNotification(xml);
        }

        public ResetTerminalNotification GetResetTerminalNotification(List<XDocument> messages)
        {
            var xml = GetMessagesByName(messages, "resettrmntf").FirstOrDefault();

            if (xml == null)
            {
                return null;
            }

            return serializer.DeserializeResetTerminalNotification(xml);
        }

        /// <summary>
        /// Only the root's first child element is compared, and only by local name, so its
        /// namespace is ignored: a document whose root holds a cfgdatantf element first matches
        /// cfgdatantf, whatever follows it. The filter runs lazily, and a root with no child
        /// element makes First throw when the sequence is enumerated.
        /// </summary>
        private IEnumerable<XDocument> GetMessagesByName(List<XDocument> messages, string name)
        {
            return messages.Where(m => m.Root.Elements()?.First().Name.LocalName == name);
        }
    }
}
