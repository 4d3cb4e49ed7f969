using CyvoNo.Common;

namespace CyvoNo.CustomerService
{
    /// <summary>
    /// The customer service through the shared Connector: the delegates the Connector calls (login, logout,
    /// isAlive, isFinished, interoperability test) and the data operations, on the endpoint
    /// "CustomerService.CustomerPort" of the configuration with the Connector's host and port.
    /// </summary>
    public class CustomerProxy : ServiceProxy, IServiceProxy
    {
        private readonly CustomerPortClient client;

        public CustomerProxy(Connector connector)
            : base(EndpointType.Customer, connector)
        {
            this.client = new CustomerPortClient();
            this.client.Endpoint.Address = connector.UpdateEndpoint(this.client.Endpoint.Address);
            this.parameters = new Parameters
            {
                EndpointType = EndpointType.Customer,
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
        private CustomerRequestType WithToken(IRequestType request)
        {
            CustomerRequestType typed = (CustomerRequestType)request;
            typed.LoginToken = this.connector.CurrentLoginToken;
            return typed;
        }

        private CustomerComType[] Send(RequestDelegate operation, CustomerRequestType request)
        {
            return ((CustomerResponseType)this.connector.Send(this.parameters, operation, request)).Customer;
        }

        /// <summary>The customer with this number, or null if the service has none.</summary>
        public CustomerComType GetCustomerInfo(long customerNumber)
        {
            CustomerComType[] found = this.Send(this.Find, new CustomerRequestType
            {
                Operation = OperationType.EQUAL,
                OperationSpecified = true,
                Customer = new CustomerComType { CustomerNumber = customerNumber }
            });
            return found != null && found.Length > 0 ? found[0] : null;
        }
    }
}
