/*
 * Fluent client for the two COI exchanges: an acquirer-initiated send of configuration data and a
 * request to receive it. A factory creates the instance and sets its communication context;
 * setters then store admin data, terminal data and hooks on the instance, and SendCoi or
 * ReceiveCoi read that state at call time. Each call picks the serializer for the context's EP2
 * version, builds a fresh CoiBuilder and records the request message and XML in a Conversation. It
 * then sends through the XML message sender, parses the reply into the conversation and hands it
 * to HandleResponse with the Deserialize overload for that exchange.
 */
using System.Xml.Linq;
using Raldatec.EP2.Client.GenericClientInterface.Exceptions;
using Raldatec.EP2.Client.GenericClientInterface.Hooks;
using Raldatec.EP2.Client.GenericClientInterface.Types;
using Raldatec.EP2.Client.XmlMessageSender.Coi;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;

namespace Raldatec.EP2.Client.GenericClientInterface.Coi
{
    public class CoiClient : ClientBase, ICoiClient
    {
        /// <summary>
        /// Transport for serialized requests; it returns the raw reply text that the send methods
        /// parse into an XDocument.
        /// </summary>
        private readonly ICoiXmlMessageSender xmlMessageSender;

        /// <summary>
        /// Null until set. Changing it after a call affects only later calls, because each call
        /// builds a new CoiBuilder from the current value.
        /// </summary>
        private AdminData adminData;

        private TerminalConfigData terminalConfigData;

        /// <summary>
        /// Private, so instances come only from CreateInstance, which always sets the communication
        /// context that the send methods read.
        /// </summary>
        private CoiClient(
            IEp2ModelRepositoryClientSide ep2ModelRepository,
            ICoiXmlMessageSender xmlMessageSender) : base(ep2ModelRepository)
        {
            this.xmlMessageSender = xmlMessageSender;
        }

        /// <summary>
        /// Overloads without a repository take the client-side repository from the global factory
        /// provider, and overloads without a sender create a new CoiXmlMessageSender. Every
        /// overload ends in the four-argument one.
        /// </summary>
        public static ICanPrepareOrExecute CreateInstance(CommunicationContext communicationContext)
        {
            return CreateInstance(Ep2ModelRepositoryFactoryProvider.Instance.Ep2ModelRepositoryFactory.GetEp2ModelRepositoryClientSide(), communicationContext);
        }
        
        public static ICanPrepareOrExecute CreateInstance(
            CommunicationContext communicationContext,
            ICoiXmlMessageSender xmlMessageSender)
        {
            return CreateInstance(Ep2ModelRepositoryFactoryProvider.Instance.Ep2ModelRepositoryFactory.GetEp2ModelRepositoryClientSide(), communicationContext, xmlMessageSender);
        }

        public static ICanPrepareOrExecute CreateInstance(
            IEp2ModelRepositoryClientSide ep2ModelRepository, 
            CommunicationContext communicationContext)
        {
            return CreateInstance(ep2ModelRepository, communicationContext, new CoiXmlMessageSender());
        }
        
        public static ICanPrepareOrExecute CreateInstance(
            IEp2ModelRepositoryClientSide ep2ModelRepository, 
            CommunicationContext communicationContext,
            ICoiXmlMessageSender xmlMessageSender)
        {
            var coiClient = new CoiClient(ep2ModelRepository, xmlMessageSender);

            return coiClient.SetCommunicationContext(communicationContext);
        }

        /// <exception cref="Ep2ValidationException">Thrown if a validation error is detected on the server.</exception>
        /// <exception cref="Ep2ErrorException">Thrown if EP2 specific errors are detected after sending the request.</exception>
        /// <exception cref="CommunicationException">Thrown when there are communication problems.</exception>
        public Conversation<ConfigDataNotification, ConfigDataAck> SendCoi(
            long acquirerId, long scId, DataProcessingCommand dataProcessingCommand, ConfigDataObject configDataObject)
        {
            var conversation = new Conversation<ConfigDataNotification, ConfigDataAck>();

            // The serializer is resolved per call from the context's Ep2Version, so a later
            // SetCommunicationContext with another version switches serializers on the next call.
            var coiSerializer = ep2ModelRepository.GetCoiSerializer(communicationContext.Ep2Version);

            var coiBuilder = new CoiBuilder(coiSerializer, communicationContext, adminData, terminalConfigData, hooks);

            ConfigDataNotification configDataNotification = coiBuilder.GetConfigDataNotification(acquirerId, scId, dataProcessingCommand, configDataObject);

            conversation.RequestMessage = configDataNotification;

            SendCoiRequest request = coiBuilder.GetSendCoiRequest(configDataNotification);

            conversation.RequestXml = request.ConfigDataNotificationMessage;

            // XDocument.Parse throws if the reply text is not well-formed XML, before the
            // conversation receives a response.
            XDocument response = XDocument.Parse(xmlMessageSender.SendCoi(request));

            conversation.ResponseXml = response;

            // The Deserialize for this conversation type casts its second argument to
            // ICoiSerializerClientSide, so the serializer, not the builder, must be passed here.
            HandleResponse(conversation, Deserialize, coiSerializer);

            return conversation;
        }

        /// <exception cref="Ep2ValidationException">Thrown if a validation error is detected on the server.</exception>
        /// <exception cref="Ep2ErrorException">Thrown if EP2 specific errors are detected after sending the request.</exception>
        /// <exception cref="CommunicationException">Thrown when there are communication problems.</exception>
        public Conversation<ConfigDataRequest, ConfigDataResponse> ReceiveCoi(
            long acquirerId, 
            long scId,
            ConfigDataObject configDataObject,
            DataRequestType dataRequestType = DataRequestType.Full, 
            CommunicationType? communicationType = null)
        {
            var coiSerializer = ep2ModelRepository.GetCoiSerializer(communicationContext.Ep2Version);

            var coiBuilder = new CoiBuilder(coiSerializer, communicationContext, adminData, terminalConfigData, hooks);

            ConfigDataRequest configDataRequest = coiBuilder.GetConfigDataRequest(
                acquirerId, 
                scId, 
                configDataObject, 
                dataRequestType, 
                communicationType);

            ReceiveCoiRequest request = coiBuilder.GetReceiveCoiRequest(configDataRequest);

            var conversation = new Conversation<ConfigDataRequest, ConfigDataResponse>
            {
                RequestMessage = configDataRequest,
                RequestXml = request.ConfigDataRequestMessage
            };

            XDocument response = XDocument.Parse(xmlMessageSender.ReceiveCoi(request));

            conversation.ResponseXml = response;

            // The ReceiveCoi Deserialize casts to CoiBuilder, so this path passes the builder.
            // Swapping the objects between the two calls would make the cast throw
            // InvalidCastException.
            HandleResponse(conversation, Deserialize, coiBuilder);

            return conversation;
        }

        /// <param name="communicationContext">Set the <see cref="CommunicationContext"/> to be used with this request.</param>
        public ICanPrepareOrExecute SetCommunicationContext(CommunicationContext communicationContext)
        {
            this.communicationContext = communicationContext;

            return this;
        }

        /// <param name="adminData">Set the AdminData to be sent within this request.</param>
        public ICanPrepareOrExecute SetAdminData(AdminData adminData)
        {
            this.adminData = adminData;

            return this;
        }

        /// <param name="terminalConfigData">Set the TerminalConfigData to be sent within this request.</param>
        public ICanPrepareOrExecute SetTerminalConfigData(TerminalConfigData terminalConfigData)
        {
            this.terminalConfigData = terminalConfigData;

            return this;
        }

        /// <summary>
        /// Only the nested TerminalConfigData is kept, and a null terminal clears any data set
        /// earlier.
        /// </summary>
        public ICanPrepareOrExecute SetTerminal(Terminal terminal)
        {
            terminalConfigData = terminal?.TerminalConfigData;

            return this;
        }

        /// <summary>
        /// Only the nested AdminData is kept, and a null merchant clears any admin data set
        /// earlier.
        /// </summary>
        public ICanPrepareOrExecute SetMerchant(Merchant merchant)
        {
            adminData = merchant?.AdminData;

            return this;
        }

        /// <param name="hook">Add a <see cref="IHook"/> to be executed. Hooks are executed in the order they were added. A hook has priority over another hook if it was added to this <see cref="CoiClient"/> first.</param>
        public ICanPrepareOrExecute AddHook(IHook hook)
        {
            // The list comes from the base class and is passed to every CoiBuilder created by
            // later calls.
            hooks.Add(hook);

            return this;
        }

        /// <summary>
        /// Stores the parsed ConfigDataAck as the response message, using the serializer SendCoi
        /// passed in.
        /// </summary>
        protected void Deserialize(
            Conversation<ConfigDataNotification, ConfigDataAck> conversation,
            object deserializer)
        {

            var coiSerializer = (ICoiSerializerClientSide) deserializer;

            conversation.ResponseMessage = coiSerializer.DeserializeConfigDataAck(conversation.ResponseXml);
        }

        protected void Deserialize(
            Conversation<ConfigDataRequest, ConfigDataResponse> conversation,
            object deserializer)
        {

            var coiBuilder = (CoiBuilder) deserializer;

            conversation.ResponseMessage = coiBuilder.GetConfigDataResponse(conversation.ResponseXml);
        }
    }
}
