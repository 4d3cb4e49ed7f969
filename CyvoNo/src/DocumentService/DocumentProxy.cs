using CyvoNo.Common;

namespace CyvoNo.DocumentService
{
    /// <summary>
    /// The document service through the shared Connector: the delegates the Connector calls (login, logout,
    /// isAlive, isFinished, interoperability test) and the data operations, on the endpoint
    /// "DocumentService.DocumentPort" of the configuration with the Connector's host and port.
    /// </summary>
    public class DocumentProxy : ServiceProxy, IServiceProxy
    {
        private readonly DocumentPortClient client;

        public DocumentProxy(Connector connector)
            : base(EndpointType.Document, connector)
        {
            this.client = new DocumentPortClient();
            this.client.Endpoint.Address = connector.UpdateEndpoint(this.client.Endpoint.Address);
            this.parameters = new Parameters
            {
                EndpointType = EndpointType.Document,
                IsAliveDelegate = this.IsAlive,
                LoginDelegate = this.Login,
                LogoutDelegate = this.Logout,
                RequestFinishedDelegate = this.IsFinished,
                InteroperabilityTestDelegate = this.InteroperabilityTestDelegate
            };
        }

        public ICheckInteroperabilityResponseType InteroperabilityTestDelegate(ICheckInteroperabilityType checkInteroperabilityType)
        {
            return this.client.interoperabilityTest(new interoperabilityTestRequest { CheckInteroperability = (CheckInteroperabilityType)checkInteroperabilityType }).CheckInteroperabilityResponse;
        }

        public IIsSessionAliveResponseType IsAlive(IIsSessionAliveType isSessionAliveType)
        {
            return this.client.isAlive(new isAliveRequest { IsSessionAlive = (IsSessionAliveType)isSessionAliveType }).IsSessionAliveResponse;
        }

        public ILoginLogoutResponseType Login(ILoginType loginType)
        {
            return this.client.login(new loginRequest { Login = (LoginType)loginType }).LoginResponse;
        }

        public ILoginLogoutResponseType Logout(ILoginType loginType)
        {
            return this.client.logout(new logoutRequest { Logout = (LoginType)loginType }).LogoutResponse;
        }

        public IResponseType IsFinished(IRequestFinishedType isFinishedRequest)
        {
            return this.client.isFinished(new isFinishedRequest { IsFinished = (RequestFinishedType)isFinishedRequest }).IsFinishedResponse;
        }

        public IResponseType Find(IRequestType request)
        {
            return this.client.find(new findRequest { Find = this.WithToken(request) }).FindResponse;
        }

        public IResponseType Insert(IRequestType request)
        {
            return this.client.insert(new insertRequest { Insert = this.WithToken(request) }).InsertResponse;
        }

        public IResponseType DefaultValues(IRequestType request)
        {
            return this.client.defaultValues(new defaultValuesRequest { DefaultValues = this.WithToken(request) }).DefaultValuesResponse;
        }

        // The Connector logs in before it sends, so the token is taken when the request goes out.
        private DocumentRequestType WithToken(IRequestType request)
        {
            DocumentRequestType typed = (DocumentRequestType)request;
            typed.LoginToken = this.connector.CurrentLoginToken;
            return typed;
        }

        private DocumentComType[] Send(RequestDelegate operation, DocumentRequestType request)
        {
            return ((DocumentResponseType)this.connector.Send(this.parameters, operation, request)).Document;
        }

        /// <summary>The document with this number, or null if the service has none.</summary>
        public DocumentComType GetDocumentInfo(long documentNumber)
        {
            DocumentComType[] found = this.Send(this.Find, new DocumentRequestType
            {
                Operation = OperationType.EQUAL,
                OperationSpecified = true,
                Document = new DocumentComType { Number = documentNumber }
            });
            return found != null && found.Length > 0 ? found[0] : null;
        }
    }
}
