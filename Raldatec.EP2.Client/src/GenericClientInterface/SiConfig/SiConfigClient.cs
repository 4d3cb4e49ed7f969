/*
 * Runs one SI configuration exchange for a terminal through a chainable client built only by the
 * CreateInstance overloads, which supply a default repository and sender when none is given.
 * SetTerminalId, AddHook and SetCommunicationContext change the state read by the next
 * RunConfiguration call. That call builds and sends the request, keeps every response XML, and
 * then records an error notification, returns an empty result when validation is ignored, or
 * deserializes the configuration notifications.
 */
using Raldatec.EP2.Client.GenericClientInterface.Helpers;
using Raldatec.EP2.Client.GenericClientInterface.Hooks;
using Raldatec.EP2.Client.GenericClientInterface.Hooks.ResponseValidation;
using Raldatec.EP2.Client.GenericClientInterface.Types;
using Raldatec.EP2.Client.XmlMessageSender.SiConfig;
using Raldatec.EP2.Model.ModelRepository.Contract;
using System.Linq;

namespace Raldatec.EP2.Client.GenericClientInterface.SiConfig
{
    public class SiConfigClient : ClientBase, ISiConfigClient
    {
        private readonly ISiConfigXmlMessageSender xmlMessageSender;
        /// <summary>
        /// Set only by SetTerminalId; until then it is null, and that null goes into every message
        /// RunConfiguration builds.
        /// </summary>
        private string terminalId;

        private SiConfigClient(IEp2ModelRepositoryClientSide ep2ModelRepository, ISiConfigXmlMessageSender xmlMessageSender) : base(ep2ModelRepository)
        {
            this.xmlMessageSender = xmlMessageSender;
        }

        public static ISiConfigClient CreateInstance(CommunicationContext communicationContext)
        {
            return CreateInstance(Ep2ModelRepositoryFactoryProvider.Instance.Ep2ModelRepositoryFactory.GetEp2ModelRepositoryClientSide(), communicationContext);
        }

        public static ISiConfigClient CreateInstance(CommunicationContext communicationContext, ISiConfigXmlMessageSender xmlMessageSender)
        {
            return CreateInstance(Ep2ModelRepositoryFactoryProvider.Instance.Ep2ModelRepositoryFactory.GetEp2ModelRepositoryClientSide(), communicationContext, xmlMessageSender);
        }

        public static ISiConfigClient CreateInstance(IEp2ModelRepositoryClientSide ep2ModelRepositoryClientSide, CommunicationContext communicationContext)
        {
            return CreateInstance(ep2ModelRepositoryClientSide, communicationContext, new SiConfigXmlMessageSender());
        }

        public static ISiConfigClient CreateInstance(IEp2ModelRepositoryClientSide ep2ModelRepositoryClientSide, CommunicationContext communicationContext, ISiConfigXmlMessageSender xmlMessageSender)
        {
            var client = new SiConfigClient(ep2ModelRepositoryClientSide, xmlMessageSender);
            return client.SetCommunicationContext(communicationContext);
        }

        public TypedResponse<RunConfigurationResponse> RunConfiguration(long serviceCenterId, ConfigDownloadMode configDownloadMode = ConfigDownloadMode.ForcedDownload)
        {
            var response = new TypedResponse<RunConfigurationResponse>();

            // The serializer and builder are created on every call from the current context and
            // hooks, so settings changed between calls take effect on the next one.
            var serializer = ep2ModelRepository.GetSiConfigSerializer(communicationContext.Ep2Version);
            var builder = new SiConfigBuilder(communicationContext, hooks, serializer, serviceCenterId, terminalId);
            var SessionStart = builder.GetSessionStart(configDownloadMode);
            var ConfigDataAck = builder.GetConfigDataAck();
            var ActivateConfigDataAck = builder.GetActivateConfigDataAck();
            var RemoveConfigDataAck = builder.GetRemoveConfigDataAck();
            var ResetTerminalAck = builder.GetResetTerminalAck();

            var request = builder.GetSiConfigRequest(SessionStart, ConfigDataAck, RemoveConfigDataAck, ActivateConfigDataAck, ResetTerminalAck);

            // Hook presence is turned into flags for the sender, while the hooks list itself goes
            // to the builder for the before-send step.
            var xmls = xmlMessageSender.RunConfiguration(request, false, IsIgnoreSecurity(), IsTerminalErrorNotification());

            response.Xmls.AddRange(xmls);

            // Only the last response is checked for an error notification; in that case Typed is
            // not assigned and ErrorNotification carries the parsed error.
            if (response.LastResponseXml != null && response.LastResponseXml.IsErrorNotification())
            {
                response.ErrorNotification = GetErrorNotification(response.LastResponseXml);
            }
            else if (hooks.OfType<IgnoreValidationHook>().Any())
            {
                // An IgnoreValidationHook skips all parsing of the responses.
                response.Typed = new RunConfigurationResponse();
            }
            else
            {
                builder.GetActivateConfigDataNotification(response.Xmls);
                builder.GetRemoveConfigDataNotifications(response.Xmls);
                builder.GetResetTerminalNotification(response.Xmls);
                builder.GetSessionEnd(response.Xmls);

                // This sequence is lazy, so each use below deserializes the matching documents
                // again, and AcquirerInitServerData stays lazy as well.
                var configDataNotifications = builder.GetConfigDataNotifications(response.Xmls);

                // The last notification carrying terminal data wins: with three notifications
                // where the first and third have TerminalConfigData, the third's is used, and null
                // if none has it.
                response.Typed = new RunConfigurationResponse
                {
                    TerminalConfigData = configDataNotifications.LastOrDefault(cdn => cdn.TerminalConfigData != null)?.TerminalConfigData,
                    AcquirerInitServerData = configDataNotifications.Where(cdn => cdn.AcquirerInitServerData != null).Select(cdn => cdn.AcquirerInitServerData)
                };
            }

            return response;
        }

        public ISiConfigClient AddHook(IHook hook)
        {
            hooks.Add(hook);
            return this;
        }

        public ISiConfigClient SetCommunicationContext(CommunicationContext communicationContext)
        {
            this.communicationContext = communicationContext;
            return this;
        }

        public ISiConfigClient SetTerminalId(string terminalId)
        {
            this.terminalId = terminalId;
            return this;
        }

        /// <summary>
        /// Any single hook of the type turns the flag on.
        /// </summary>
        private bool IsIgnoreSecurity()
        {
            return hooks.OfType<IgnoreEp2SecurityHook>().Any();
        }

        private bool IsTerminalErrorNotification()
        {
            return hooks.OfType<RespondInSessionWithErrorNotificationHook>().Any();
        }
    }
}
