using CyvoNo.Common;

namespace CyvoNo.PaymentService
{
    /// <summary>
    /// The payment service through the shared Connector: the delegates the Connector calls (login, logout,
    /// isAlive, isFinished, interoperability test) and the data operations, on the endpoint
    /// "PaymentService.PaymentPort" of the configuration with the Connector's host and port.
    /// </summary>
    public class PaymentProxy : ServiceProxy, IServiceProxy
    {
        private readonly PaymentPortClient client;

        public PaymentProxy(Connector connector)
            : base(EndpointType.Payment, connector)
        {
            this.client = new PaymentPortClient();
            this.client.Endpoint.Address = connector.UpdateEndpoint(this.client.Endpoint.Address);
            this.parameters = new Parameters
            {
                EndpointType = EndpointType.Payment,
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
        private PaymentRequestType WithToken(IRequestType request)
        {
            PaymentRequestType typed = (PaymentRequestType)request;
            typed.LoginToken = this.connector.CurrentLoginToken;
            return typed;
        }

        private PaymentComType[] Send(RequestDelegate operation, PaymentRequestType request)
        {
            return ((PaymentResponseType)this.connector.Send(this.parameters, operation, request)).Payment;
        }

        /// <summary>Books a payment of the customer against the document; returns the payment as booked.</summary>
        public PaymentComType Insert(long documentNumber, decimal amount, string currency, System.DateTime paymentDate, string text, int customerNumber)
        {
            PaymentComType[] booked = this.Send(this.Insert, new PaymentRequestType
            {
                Payment = new PaymentComType
                {
                    DocumentNumber = documentNumber,
                    CustomerNumber = customerNumber,
                    Amount = amount,
                    Currency = currency,
                    PaymentDate = paymentDate,
                    Text = text
                }
            });
            return booked != null && booked.Length > 0 ? booked[0] : null;
        }
    }
}
