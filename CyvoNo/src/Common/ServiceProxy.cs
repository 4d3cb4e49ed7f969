/*
 * Declares the endpoint, payment-type and status enums, and the Parameters bundle that carries the
 * endpoint choice and operation delegates into Connector. ServiceProxy pairs one Connector with
 * one endpoint and forwards Login and Logout, passing its protected parameters field unchanged.
 */
namespace CyvoNo.Common
{
    /// <summary>
    /// None is the default value and matches no case in Connector.SetEndpoint.
    /// </summary>
    public enum EndpointType : int { None = 0, Document, Customer, Payment };

    public enum PaymentType : int { Zahlung = 0, Vorauszahlungen = 2, Verrechnungen = 3, Minderungen = 4 };

    public enum StatusId : int { Offen = 1, Neutralisiert = 5, Storniert = 6, Erledigt = 7, Blockiert = 9 };

    /// <summary>
    /// Connector receives this struct by value. A delegate left null throws NullReferenceException
    /// when Connector invokes it.
    /// </summary>
    public struct Parameters
    {
        public EndpointType EndpointType;
        public IsAliveDelegate IsAliveDelegate;
        public LoginDelegate LoginDelegate;
        /// <summary>
        /// Logout shares the login signature because it sends the login object, which carries the
        /// token during a session.
        /// </summary>
        public LoginDelegate LogoutDelegate;
        public RequestFinishedDelegate RequestFinishedDelegate;
        public InteroperabilityTestDelegate InteroperabilityTestDelegate;
    }

    /// <summary>
    /// Each method here matches one of the delegate signatures that Connector invokes.
    /// </summary>
    internal interface IServiceProxy
    {
        EndpointType EndpointType { get; }
        ICheckInteroperabilityResponseType InteroperabilityTestDelegate(ICheckInteroperabilityType checkInteroperabilityType);
        IIsSessionAliveResponseType IsAlive(IIsSessionAliveType isSessionAliveType);
        bool Login();
        ILoginLogoutResponseType Login(ILoginType loginType);
        ILoginLogoutResponseType Logout(ILoginType loginType);
        void Logout();
        IResponseType Find(IRequestType request);
        IResponseType Insert(IRequestType request);
        IResponseType DefaultValues(IRequestType request);
        IResponseType IsFinished(IRequestFinishedType isFinishedRequest);
    }

    public class ServiceProxy
    {
        private EndpointType endpointType;
        protected Connector connector;
        protected Parameters parameters;

        public ServiceProxy(EndpointType endpoint, Connector connector)
        {
            this.endpointType = endpoint;
            this.connector = connector;
        }

        public EndpointType EndpointType
        {
            get { return this.endpointType; }
        }

        public bool Login()
        {
            return this.connector.Login(this.parameters);
        }

        public void Logout()
        {
            this.connector.Logout(this.parameters);
        }
    }
}
