/*
 * Runs an SiInit exchange for one acquirer and folds the returned configuration into an in-memory
 * Terminal. An instance is obtained through CreateInstance, which sets the communication context;
 * the caller may then set a terminal id or a whole Terminal and add hooks before calling
 * RunInitialisation. That method builds the request with SiInitBuilder, sends it through the XML
 * message sender with flags taken from the hooks, and keeps every response document on a
 * TypedResponse. An error notification in the last response is decoded; an IgnoreValidationHook
 * yields an empty result; otherwise the notifications are decoded, removal notices are applied to
 * the terminal, and new acquirer config and applications are stored on it.
 */
using System.Collections.Generic;
using System.Linq;
using Raldatec.EP2.Client.GenericClientInterface.Hooks;
using Raldatec.EP2.Client.GenericClientInterface.Hooks.ResponseValidation;
using Raldatec.EP2.Client.GenericClientInterface.Types;
using Raldatec.EP2.Client.XmlMessageSender.SiInit;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.ModelRepository;
using Raldatec.EP2.Model.ModelRepository.Contract;
using System;
using Raldatec.EP2.Client.GenericClientInterface.Helpers;

namespace Raldatec.EP2.Client.GenericClientInterface.SiInit
{
    public class SiInitClient : ClientBase, ISiInitClient, ICanPrepareOrExecute, ICanPrepare, ICanSetCommunicationContext<ICanPrepare>, ICanAddHooks<ICanPrepareOrExecute>
    {
        private readonly ISiInitXmlMessageSender xmlMessageSender;

        /// <summary>
        /// Starts as an empty Terminal; SetTerminal replaces it, and whatever Terminal is held here
        /// collects the changes of every RunInitialisation call on this client.
        /// </summary>
        private Terminal terminal = new Terminal();

        /// <summary>
        /// Private so that instances come only from CreateInstance, whose overloads all end in the
        /// four-argument one that assigns the communication context.
        /// </summary>
        private SiInitClient(IEp2ModelRepositoryClientSide ep2ModelRepository,
            ISiInitXmlMessageSender xmlMessageSender) : base(ep2ModelRepository)
        {
            this.xmlMessageSender = xmlMessageSender;
        }

        /// <summary>
        /// The shorter overloads fill in the repository from the global factory provider and/or a
        /// new SiInitXmlMessageSender before delegating.
        /// </summary>
        public static ICanPrepare CreateInstance(CommunicationContext communicationContext)
        {
            return CreateInstance(Ep2ModelRepositoryFactoryProvider.Instance.Ep2ModelRepositoryFactory.GetEp2ModelRepositoryClientSide(), communicationContext);
        }

        public static ICanPrepare CreateInstance(CommunicationContext communicationContext, ISiInitXmlMessageSender xmlMessageSender)
        {
            return CreateInstance(Ep2ModelRepositoryFactoryProvider.Instance.Ep2ModelRepositoryFactory.GetEp2ModelRepositoryClientSide(), communicationContext, xmlMessageSender);
        }

        public static ICanPrepare CreateInstance(IEp2ModelRepositoryClientSide ep2ModelRepositoryClientSide, CommunicationContext communicationContext)
        {
            return CreateInstance(ep2ModelRepositoryClientSide, communicationContext, new SiInitXmlMessageSender());
        }

        public static ICanPrepare CreateInstance(IEp2ModelRepositoryClientSide ep2ModelRepositoryClientSide, CommunicationContext communicationContext, ISiInitXmlMessageSender xmlMessageSender)
        {
            var instance = new SiInitClient(ep2ModelRepositoryClientSide, xmlMessageSender);
            return instance.SetCommunicationContext(communicationContext);
        }

        public TypedResponse<RunInitialisationResponse> RunInitialisation(long acquirerId, ConfigDownloadMode configDownloadMode = ConfigDownloadMode.ForcedDownload)
        {
            var response = new TypedResponse<RunInitialisationResponse>();

            //initialize builder
            var builder = new SiInitBuilder(ep2ModelRepository.GetSiInitSerializer(communicationContext.Ep2Version), communicationContext, terminal.TerminalId, hooks);

            // The builder made above takes its serializer from the context's EP2 version and reads
            // terminal.TerminalId when this method runs, so the terminal must be set before the
            // call; the four objects below all carry the same acquirerId.
            var sessionStart = builder.GetSessionStart(acquirerId, configDownloadMode);
            var configDataAck = builder.GetConfigDataAck(acquirerId);
            var activateConfigDataAck = builder.GetActivateConfigDataAck(acquirerId);
            var removeConfigDataAck = builder.GetRemoveConfigDataAck(acquirerId);

            // Remove comes before activate here because that is the parameter order of
            // GetSiInitRequest.
            SiInitRequest siInitRequest = builder.GetSiInitRequest(acquirerId, sessionStart, configDataAck, removeConfigDataAck, activateConfigDataAck);

            // Whether security is skipped and whether the terminal answers with an error
            // notification depend only on which hooks were added.
            var xmlResponses = xmlMessageSender.RunInitialisation(siInitRequest, IsIgnoreSecurity(), IsTerminalErrorNotification());
            response.Xmls.AddRange(xmlResponses);

            // Only the last response document is checked for an error notification; earlier
            // documents do not affect this choice.
            if (response.LastResponseXml != null && response.LastResponseXml.IsErrorNotification())
            {
                response.ErrorNotification = GetErrorNotification(response.LastResponseXml);
            }
            else if (hooks.OfType<IgnoreValidationHook>().Any())
            {
                // With this hook nothing is deserialized and the terminal is left unchanged; the
                // raw documents stay available in response.Xmls.
                response.Typed = new RunInitialisationResponse();
            }
            else
            {
                // Lazy sequence: every Where/Select/FirstOrDefault below, and every later
                // enumeration of the Typed collections, deserializes the matching documents again.
                var configDataNotifications = builder.GetConfigDataNotifications(response.Xmls);

                // The acquirer data comes from the first notification that has any, while each
                // other section collects every non-null value; for example, if documents 1 and 3
                // carry card profile data, CardProfileTableData yields two entries in document
                // order.
                response.Typed = new RunInitialisationResponse
                {
                    AcquirerConfigData = configDataNotifications.FirstOrDefault(cdn => cdn.AcquirerConfigData != null)?.AcquirerConfigData,
                    CardProfileTableData = configDataNotifications.Where(cdn => cdn.CardProfileTableData != null).Select(cdn => cdn.CardProfileTableData),
                    CertificationAuthData = configDataNotifications.Where(cdn => cdn.CertificationAuthData != null).Select(cdn => cdn.CertificationAuthData),
                    TerminalApplicationConfigData = configDataNotifications.Where(cdn => cdn.TerminalApplicationConfigData != null).Select(cdn => cdn.TerminalApplicationConfigData),
                    TerminalApplicationConfigDataECommerce = configDataNotifications.Where(cdn => cdn.TerminalApplicationConfigDataECommerce != null).Select(cdn => cdn.TerminalApplicationConfigDataECommerce),
                    TerminalContactlessApplicationConfigData = configDataNotifications.Where(cdn => cdn.TerminalContactlessApplicationConfigData != null).Select(cdn => cdn.TerminalContactlessApplicationConfigData),
                };

                response.Typed.ActivateConfigDataNotification = builder.GetActivateConfigDataNotification(response.Xmls);
                // Also lazy; the loop below is what deserializes the removal notices.
                response.Typed.RemoveConfigData = builder.GetRemoveConfigDataNotifications(response.Xmls).Select(rcdn => rcdn.RemoveConfigData);

                // Removals are applied before new data is stored, so a run that both removes and
                // resends data for this acquirer ends with the resent data.
                foreach (var remcfg in response.Typed.RemoveConfigData)
                {
                    if (remcfg.AcquirerId != null)
                    {
                        // A notice with an acquirer id drops both the stored config data and the
                        // whole application list for that id.
                        terminal.AcquirerConfigDatas.Remove(remcfg.AcquirerId.Value);
                        terminal.AcquirerApplications.Remove(remcfg.AcquirerId.Value);
                    }

                    if (remcfg.Aid != null)
                    {
                        // Works on the list stored under this run's acquirerId; when that acquirer
                        // has no list, FirstOrDefault yields a null Value and ?. skips the
                        // removal.
                        terminal.AcquirerApplications.FirstOrDefault(a => a.Key == acquirerId).Value?.RemoveAll(x => x.Aid == remcfg.Aid);
                    }

                    if (remcfg.Rid != null)
                    {
                        // Prefix match on the stored Aid, for example Rid "A0000001" removes Aid
                        // "A000000101"; the match is case-sensitive, and stored Aids are
                        // uppercase.
                        terminal.AcquirerApplications.FirstOrDefault(a => a.Key == acquirerId).Value?.RemoveAll(x => x.Aid.StartsWith(remcfg.Rid));
                    }
                }

                if (response.Typed.AcquirerConfigData != null)
                {
                    // Acquirer data already stored for this id and not removed above, for example
                    // on a second run without a removal notice, is replaced.
                    terminal.AcquirerConfigDatas[acquirerId] = response.Typed.AcquirerConfigData;
                }

                // New applications are appended after any entries kept from earlier runs; a list
                // is created first when this acquirer has none yet.
                if (!terminal.AcquirerApplications.TryGetValue(acquirerId, out List<IApplication> applications))
                {
                    applications = new List<IApplication>();
                    terminal.AcquirerApplications.Add(acquirerId, applications);
                }

                foreach (var application in response.Typed.TerminalApplicationConfigData)
                {
                    // ToUpper keeps the stored Aid uppercase whatever case the hex conversion
                    // gives, which the Rid prefix match relies on.
                    applications.Add(new Application
                    {
                        Aid = Conversion.ByteArrayToHexString(application.Aid).ToUpper(),
                        AcquirerTransactionCertificateDataObjectList = application.AcquirerTransactionCertificateDataObjectList,
                        ApplicationConfigurationVersion = application.ApplicationConfigurationVersion,
                        Brand = application.Brand,
                        BrandDomestic = application.BrandDomestic
                    });
                }

                // E-commerce entries are stored as plain Application objects, so in the list they
                // look the same as contact entries.
                foreach (var application in response.Typed.TerminalApplicationConfigDataECommerce)
                {
                    applications.Add(new Application
                    {
                        Aid = Conversion.ByteArrayToHexString(application.Aid).ToUpper(),
                        AcquirerTransactionCertificateDataObjectList = application.AcquirerTransactionCertificateDataObjectList,
                        ApplicationConfigurationVersion = application.ApplicationConfigurationVersion,
                        Brand = application.Brand,
                        BrandDomestic = application.BrandDomestic
                    });
                }

                foreach (var application in response.Typed.TerminalContactlessApplicationConfigData)
                {
                    // Contactless entries become ContactlessApplication objects with the same five
                    // fields copied.
                    applications.Add(new ContactlessApplication
                    {
                        Aid = Conversion.ByteArrayToHexString(application.Aid).ToUpper(),
                        AcquirerTransactionCertificateDataObjectList = application.AcquirerTransactionCertificateDataObjectList,
                        ApplicationConfigurationVersion = application.ApplicationConfigurationVersion,
                        Brand = application.Brand,
                        BrandDomestic = application.BrandDomestic
                    });
                }

                builder.GetSessionEnd(response.Xmls);
            }

            return response;
        }

        /// <summary>
        /// Also called by CreateInstance; returns this object through the ICanPrepare interface so
        /// setup can continue as a chain of calls.
        /// </summary>
        public ICanPrepare SetCommunicationContext(CommunicationContext communicationContext)
        {
            this.communicationContext = communicationContext;
            return this;
        }

        /// <summary>
        /// Writes into the current terminal's config data; a later SetTerminal call replaces that
        /// terminal and this value with it.
        /// </summary>
        public ICanPrepareOrExecute SetTerminalId(string terminalId)
        {
            terminal.TerminalConfigData.TerminalId = terminalId;
            return this;
        }

        public ICanPrepareOrExecute SetTerminal(Terminal terminal)
        {
            this.terminal = terminal;
            return this;
        }

        /// <summary>
        /// Hooks are read when RunInitialisation runs, so they must be added before that call to
        /// take effect.
        /// </summary>
        public ICanPrepareOrExecute AddHook(IHook hook)
        {
            hooks.Add(hook);
            return this;
        }

        /// <summary>
        /// True when at least one IgnoreEp2SecurityHook was added; the flag is passed to the
        /// message sender.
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
